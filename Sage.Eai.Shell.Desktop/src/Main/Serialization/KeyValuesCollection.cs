/*
 * Ordered list of key/value pairs whose indexer exposes only a getter.
 */
using System.Collections.ObjectModel;

namespace Eai.Shell.Desktop.Main.Serialization
{
	public class KeyValuesCollection :Collection<KeyValue>
	{
		new public KeyValue this[int index]
		{
			get	{ return base[index];	}
		}
	}
}
