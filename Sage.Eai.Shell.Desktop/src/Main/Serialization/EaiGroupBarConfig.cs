using System;
using System.Collections.Generic;

namespace Eai.Shell.Desktop.Main.Serialization
{
	/// <summary>
	/// Saved state of the navigation bar: its groups.
	/// </summary>
	[Serializable]
	public class EaiGroupBarConfig
	{
		public List<EaiGroupBarItemConfig> GroupBarItems { get; set; } = new List<EaiGroupBarItemConfig>();
	}

	/// <summary>
	/// Saved state of one group: its name, type, visibility and custom shortcuts.
	/// </summary>
	[Serializable]
	public class EaiGroupBarItemConfig
	{
		public string GroupName { get; set; }
		public bool View { get; set; } = true;
		public TagTypeEnum Type { get; set; }
		public List<EaiGroupViewItemConfig> Items { get; set; } = new List<EaiGroupViewItemConfig>();
	}

	/// <summary>
	/// Saved custom shortcut: its label, target and image files.
	/// </summary>
	[Serializable]
	public class EaiGroupViewItemConfig
	{
		public string ItemText { get; set; }
		public string Target { get; set; }
		public string LargeImage { get; set; }
		public string SmallImage { get; set; }
	}
}
