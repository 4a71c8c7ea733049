/*
 * Bundles a grid configuration and a group bar configuration into one serializable object.
 */
using System;

namespace Eai.Shell.Desktop.Main.Serialization
{
	[Serializable]
	public class EaiSerializedConfig
	{
		#region Attributes
		private EaiGridConfig _grid;
		private EaiGroupBarConfig _groupBarConfig;

		#endregion
		#region Properties
		public EaiGridConfig Grid
		{
			get { return _grid; }
			set { _grid = value; }
		}
		public EaiGroupBarConfig GroupBarConfig
		{
			get { return _groupBarConfig; }
			set { _groupBarConfig = value; }
		}
		#endregion
	}
}
