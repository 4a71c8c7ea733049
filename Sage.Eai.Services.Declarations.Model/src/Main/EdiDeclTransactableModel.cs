using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Declarations.Model.Main
{
	/// <summary>
	/// Defines the meta model shared by every stored object of the declarations world: a GUID primary key.
	/// </summary>
	[Serializable]
	public abstract class EdiDeclTransactableModel : UbiBaseObject.Factory
	{
		#region properties
		/// <summary>
		/// Primary key of every declarations record, the sole member of IdxPrimaryKey.
		/// </summary>
		public readonly UbiProperty InstanceIdProperty;
		#endregion

		#region Constructors
		protected EdiDeclTransactableModel(UbiBaseWorld world, Type type, string name, string externalName)
			: base(world, type, name)
		{
			ExternalName = externalName;
			InstanceIdProperty = new UbiProperty(this, "InstanceId", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL | UbiProperty.Flags.IS_HIERARCHICAL);
			MakePrimaryKey("IdxPrimaryKey", new UbiProperty[] { InstanceIdProperty }, "");
			// With this set, the InstanceId key values are GUIDs.
			UseGuidAsPK = true;
		}
		#endregion
	}
}
