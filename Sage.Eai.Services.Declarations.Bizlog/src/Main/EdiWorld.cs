/*
 * Singleton world model for the declarations module. The static constructor creates the single
 * instance and stores it in the base EdiModel.Instance slot, which the static Instance property
 * reads back with a cast. The private constructor builds the declaration and main manager
 * factories, registers three enum domains, sets the meta model version and then calls Verify. The
 * main manager factory serves both as RootFactory and as MainManagerModel.
 */
using Ubiquis.Kernel.Meta;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Bizlog.Declaration;
using Eai.Services.Declarations.Protocol;

namespace Eai.Services.Declarations.Bizlog.Main
{
	public sealed class EdiWorld : EdiModel
	{
		#region Fields

		/// <summary>
		/// Field initializers run before the base constructor, so the shell world singleton is read
		/// as soon as this world is created.
		/// </summary>
		public readonly Eai.Shell.Bizlog.Main.EaiWorld EaiWorld = Eai.Shell.Bizlog.Main.EaiWorld.Instance;

		private readonly EdiDeclarationManagerObject.Factory _declarationModel;
		private readonly EdiMainManagerObject.Factory _mainManagerModel;

		#endregion

		#region Constructor

		private void ConstructorUserCode()
		{
			AddDomain(UbiDomain.ForType(typeof(Eai.Services.Declarations.Model.Declaration.EdiDeclarationDeclarationTypeEnum)));
			AddDomain(UbiDomain.ForType(typeof(DeclarationRightsCategoryEnum)));
			AddDomain(UbiDomain.ForType(typeof(Eai.Shell.Model.SagePortal.StatusEnum)));

			BizlogMetaModelVersion = 5;
		}

		/// <summary>
		/// Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
		/// </summary>
		static EdiWorld()
		{
			Instance = new EdiWorld();
		}
		
		private EdiWorld()
			: base()
		{
			// Both factories receive this world and are built before the domains are added and
			// before Verify runs.
			_declarationModel = new EdiDeclarationManagerObject.Factory(this);
			_mainManagerModel = new EdiMainManagerObject.Factory(this);
			ConstructorUserCode();
			
			Verify();
		}
		#endregion
		
		protected override Ubiquis.Kernel.Meta.SbfBaseMainManager.Factory RootFactory
		{
			get { return _mainManagerModel; }
		}

		public override Eai.Services.Declarations.Model.Declaration.EdiDeclarationManagerModel DeclarationModel
		{
			get { return _declarationModel; }
		}

		public override EdiMainManagerModel MainManagerModel
		{
			get { return _mainManagerModel; }
		}

		#region Public Properties

		public static new EdiWorld Instance
		{
			// Reading this property first runs the static constructor, so the base slot already
			// holds the new world when the cast happens.
			get { return (EdiWorld)Eai.Services.Declarations.Model.Main.EdiModel.Instance; }
			private set { Eai.Services.Declarations.Model.Main.EdiModel.Instance = value; }
		}

		#endregion
	}
}
