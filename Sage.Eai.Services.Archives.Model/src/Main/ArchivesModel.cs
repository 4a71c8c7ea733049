/*
 * Defines the abstract "Archives" world, version "1". Its constructor registers enum domains,
 * imports the Main and Archive packages and the shared EaiModel world, then enables automatic
 * sub-object creation and scope mode. Subclasses supply the main manager and archive models and
 * set Instance.
 */
using Ubiquis.Kernel;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Core;
using Eai.Shell.Model.Main;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;


namespace Eai.Services.Archives.Model.Main
{
	/// <summary>
	/// Defines the world object of its world.
	/// </summary>
	public abstract class ArchivesModel : UbiBaseWorld
	{	
		#region properties
		/// <summary>
		/// Field initializers run before the constructor body, so this world is available when
		/// AddImportedWorld uses it.
		/// </summary>
		public readonly EaiModel ImportedEaiModel = EaiModel.Instance;
		public abstract ArchivesMainManagerModel MainManagerModel
		{
			get;
		}
		public abstract Eai.Services.Archives.Model.Archive.ArchiveManagerModel ArchiveModel
		{
			get;
		}

		#endregion

		
		#region Class User Code

		#endregion
		
		#region Static
		/// <summary>
		/// The setter is protected, so only this class or a subclass assigns it. It stays null
		/// until one does.
		/// </summary>
		public static ArchivesModel Instance
		{
			get;
			protected set;
		}

		#endregion

		#region Constructors
		protected ArchivesModel()
			: base("Archives", "1")
		{
			// ArchiveModel builds its Status and TypePeriod domains from ArchiveState and
			// TypePeriode in the same way.
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Archives.Model.Archive.ArchiveState ), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Archives.Model.Archive.TypePeriode), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Archives.Model.Archive.ArchiveItem ), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Archives.Model.Archive.TypeEmail), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Archives.Model.Archive.SummaryHeaderType), false));

			AddImportedPackage("Eai.Services.Archives.Model.Main");
			AddImportedPackage("Eai.Services.Archives.Model.Archive");
			AddImportedWorld(ImportedEaiModel);

			AutoCreateSubObjects = true;
			UseScopeMode = true;
		}
		
		#endregion
		
	} // class ArchivesModel
} //namespace Eai.Services.Archives.Model.Main
