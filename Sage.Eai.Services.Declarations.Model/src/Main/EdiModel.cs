using Ubiquis.Kernel.Meta;
using Eai.Shell.Model.Main;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

namespace Eai.Services.Declarations.Model.Main
{
	/// <summary>
	/// Defines the world object of the declarations world; it imports the shell world.
	/// </summary>
	public abstract class EdiModel : UbiBaseWorld
	{
		#region properties
		/// <summary>
		/// Bound when the instance is created, so EaiModel.Instance must already exist before any EdiModel is built.
		/// </summary>
		public readonly EaiModel ImportedEaiModel = EaiModel.Instance;
		public abstract EdiMainManagerModel MainManagerModel
		{
			get;
		}
		public abstract Eai.Services.Declarations.Model.Declaration.EdiDeclarationManagerModel DeclarationModel
		{
			get;
		}
		#endregion

		#region Static
		/// <summary>
		/// Assigned by the concrete subclass; it stays null until a subclass sets it.
		/// </summary>
		public static EdiModel Instance
		{
			get;
			protected set;
		}
		#endregion

		#region Constructors
		protected EdiModel()
			: base("Declarations", "1")
		{
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Declarations.Protocol.DeclarationBizlogStatusEnum), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Declarations.Model.Declaration.EdiDeclarationNatureEnum), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Declarations.Model.Declaration.EdiDeclarationTypeEnum), false));

			AddImportedPackage("Eai.Services.Declarations.Model.Main");
			AddImportedPackage("Eai.Services.Declarations.Model.Declaration");
			// Makes the types of the imported shell world reachable from this world.
			AddImportedWorld(ImportedEaiModel);

			AutoCreateSubObjects = true;
			UseScopeMode = true;
		}
		#endregion
	}
}
