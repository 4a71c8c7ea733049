/*
 * Table configurations reachable by position, read-only, or by their key.
 */
using System;
using System.Collections.ObjectModel;

namespace Eai.Shell.Desktop.Main.Serialization
{
	[Serializable]
	public class EaiTableCollection : Collection<EaiTableConfig>
	{
		new public EaiTableConfig this[int index]
		{
			get	{ return base[index];	}
		}
		/// <summary>
		/// Scans in order and compares keys ignoring case under the current culture. Returns the
		/// first match, or null when none matches.
		/// </summary>
		public EaiTableConfig this[string key]
		{
			get
			{
				for (int i = 0; i < this.Count; i++)
					if (string.Equals(this[i].Key, key, StringComparison.CurrentCultureIgnoreCase))
						return this[i];
				return null;
			}
		}
	}
}
