/*
 * Named tree node whose children sit in ListNode, which the constructor creates empty so nodes can
 * be nested.
 */
namespace Eai.Shell.Desktop.Main.Serialization
{
	public class EaiTreeNodeConfig
	{
		public EaiTreeNodeConfig()
		{
			ListNode = new EaiTreeNodeCollection();
		}
		public string Name
		{
			get;
			set;
		}
		public EaiTreeNodeCollection ListNode
		{
			get;
			set;
		}
	}
}
