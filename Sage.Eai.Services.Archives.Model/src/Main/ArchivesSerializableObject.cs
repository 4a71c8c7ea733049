/*
 * A serializable object type with a nested Factory. The shared FACTORY creates instances through
 * CreateObject, with a parent and an optional main manager. Instances built by the internal
 * constructors are always bound to FACTORY.
 */
using System;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Meta;


namespace Eai.Services.Archives.Model.Main
{
	/// <summary>
	/// Defines the meta model of type ArchivesSerializableObject.
	/// ArchivesSerializableObject are object types to implement for ubisurf GUI.
	/// </summary>
	[Serializable]
	public class ArchivesSerializableObject : UbiSerializableObject
	{	
		#region properties

		
		#endregion

		#region FACTORY
				
		/// <summary>
		/// The new keyword hides the base FACTORY. This static instance is the one the internal
		/// constructors pass to the base.
		/// </summary>
		public static readonly new Factory FACTORY = new Factory();
		[Serializable]
		public new class Factory : UbiSerializableObject.Factory
		{
			/// <summary>
			/// Lets derived factories register under their own name and type.
			/// </summary>
			protected Factory(string name, Type type)
				: base(name, type) 
			{
			}
			
			internal Factory()
				: base("ArchivesSerializableObject", typeof(ArchivesSerializableObject)) 
			{
			}
			
			public override UbiSerializableObject CreateObject(object parent)
			{
				return new ArchivesSerializableObject(parent);
			}
			
			/// <summary>
			/// The one-argument CreateObject gives the same result as this overload with a null
			/// manager, because its constructor chain passes null.
			/// </summary>
			public virtual UbiSerializableObject CreateObject(object parent, UbiMainManager mainManager)
			{
				return new ArchivesSerializableObject(parent, mainManager);
			}
		} //class Factory
		#endregion

		#region Class User Code
		#endregion

		#region Constructors
		
		protected ArchivesSerializableObject(Factory factory, object parent, UbiMainManager mainManager)
			: base(factory, parent, mainManager) 
		{
		}
		
		/// <summary>
		/// Chains to the three-argument constructor with no main manager.
		/// </summary>
		protected ArchivesSerializableObject(Factory factory, object parent)
			: this(factory, parent, null) 
		{
		}
		
		/// <summary>
		/// Always binds the object to the shared FACTORY, whatever factory called it.
		/// </summary>
		internal ArchivesSerializableObject(object parent, UbiMainManager mainManager)
			: base(FACTORY, parent, mainManager) 
		{
		}
		
		internal ArchivesSerializableObject(object parent)
			: this(parent, null) 
		{
		}
		
		#endregion

	} // class ArchivesSerializableObject
} //namespace Eai.Services.Archives.Model.Main
