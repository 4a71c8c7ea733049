/*
 * Ordered list of tree nodes; its indexer hides the base setter.
 */
using System.Collections.ObjectModel;

namespace Eai.Shell.Desktop.Main.Serialization
{
	public class EaiTreeNodeCollection : Collection<EaiTreeNodeConfig>
	{
		new public EaiTreeNodeConfig this[int index]
		{
			get	{ return base[index];	}
		}
	}
}
