using System;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Core;


namespace Eai.Services.Archives.Model.Main
{
	/// <summary>
	/// Defines the meta model of type ArchivesTransactableModel.
	/// ArchivesTransactableModel are object types to implement for ubisurf GUI.
	/// </summary>
	[Serializable]
	public abstract class ArchivesTransactableModel : UbiBaseObject.Factory
	{	
		#region properties

		/// <summary>
		/// Primary key of every archive record; it is set as the sole member of IdxPrimaryKey in
		/// the constructor, so it must never be null.
		/// </summary>
		public readonly UbiProperty	InstanceIdProperty;

		#endregion



		#region Class User Code
		#endregion

		#region Constructors
		private void ConstructorUserCode()
		{
		}
		
		/// <summary>
		/// Subclasses pass the external name used by the world to refer to this type, for example
		/// "Archive" from ArchiveModel.
		/// </summary>
		protected ArchivesTransactableModel(UbiBaseWorld world, Type type, string name, string externalName)
			: base(world, type, name) 
		{
			ExternalName = externalName;
			
			InstanceIdProperty = new UbiProperty(this, "InstanceId", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL | UbiProperty.Flags.IS_HIERARCHICAL);
			
			// The key is built after InstanceIdProperty exists, since MakePrimaryKey receives that
			// property instance.
			MakePrimaryKey("IdxPrimaryKey", new UbiProperty[] {InstanceIdProperty}, "");

			// With this set, the InstanceId key values are GUIDs.
			UseGuidAsPK = true;//to have UUID
			ConstructorUserCode();
		}
		
		#endregion
		
	} // class ArchivesTransactableModel
} //namespace Eai.Services.Archives.Model.Main
