/*
 * A tree view name paired with its root node configuration.
 */
namespace Eai.Shell.Desktop.Main.Serialization
{
	public class EaiTreeViewConfig
	{
		public string Name
		{
			get;
			set;
		}
		public EaiTreeNodeConfig Node
		{
			get;
			set;
		}
	}
	
}
