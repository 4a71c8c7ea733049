using System;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Meta;


namespace Eai.Services.Archives.Model.Main
{
	/// <summary>
	/// Defines the meta model of type ArchivesMainManagerModel.
	/// ArchivesMainManagerModel are object types to implement for ubisurf GUI.
	/// </summary>
	[Serializable]
	public abstract class ArchivesMainManagerModel : SbfBaseMainManager.Factory
	{	
		#region properties

		
		#endregion

		#region Class User Code

		#endregion

		#region Constructors
		/// <summary>
		/// Only forwards to the kernel main manager factory; the concrete subclass supplies the
		/// actual behaviour.
		/// </summary>
		protected ArchivesMainManagerModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name) 
		{
		}
		
		#endregion
		
	} // class ArchivesMainManagerModel
} //namespace Eai.Services.Archives.Model.Main
