/*
 * Ordered list of grid conditions; its indexer shadows the base one with only a getter.
 */
using System;
using System.Collections.ObjectModel;

namespace Eai.Shell.Desktop.Main.Serialization
{
	[Serializable]
	public class EaiConditionCollection : Collection<EaiConditionConfig>
	{
		new public EaiConditionConfig this[int index]
		{
			get	{ return base[index];	}
		}
	}
}
