/*
 * A string key and value, stored by KeyValuesCollection for groups and sort keys.
 */
namespace Eai.Shell.Desktop.Main.Serialization
{
	public class KeyValue
	{
		public KeyValue()
		{
		}
		public string Value
		{
			get;
			set;
		}
		public string Key
		{
			get;
			set;
		}
	}
}
