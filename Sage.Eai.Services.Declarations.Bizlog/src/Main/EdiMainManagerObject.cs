/*
 * Defines the root main manager of the declarations world, along with the nested factory that the
 * world model uses to create it. The factory marks itself as root and creates the manager through
 * the private constructor. InitMainManager registers the shell's main manager as a sub main
 * manager and creates the declaration manager from the world's declaration model, then runs the
 * base initialization. ReleaseMemory releases the base first and then the declaration manager.
 */
using System;

using Ubiquis.Kernel.Meta;


using Eai.Services.Declarations.Model.Main;

namespace Eai.Services.Declarations.Bizlog.Main
{
	[Serializable]
	public sealed class EdiMainManagerObject : SbfBaseMainManager, IEdiMainManager
	{
		private Eai.Shell.Bizlog.Main.EaiMainManagerObject _importedEaiMainManagerObject;
		private Declaration.EdiDeclarationManagerObject _declarationManager;
		
		#region MainManagerModel nested class
		
		[Serializable]
		public sealed class Factory : EdiMainManagerModel
		{
			 
			private void ConstructorUserCode()
			{
			}
			
			public Factory(EdiModel model)
				: base(model, typeof(EdiMainManagerObject), "IEdiMainManager")
			{
				SetIsRoot();
				ConstructorUserCode();
			}		
			
			public override UbiBaseObject NewInstance(UbiMainManager mainManager)
			{
				return new EdiMainManagerObject(this, mainManager);
			}
		}
		#endregion MainManagerModel nested class

		private void ConstructorUserCode()
		{
		}
		
		private EdiMainManagerObject(Factory factory, UbiMainManager mainManager)
			: base(factory, mainManager)
		{
		}

		public override void InitMainManager()
		{
			// The shell main manager is built through a delegate that passes this object as its
			// owner. Both fields are assigned before base.InitMainManager runs, so they are
			// already set during the base initialization.
			_importedEaiMainManagerObject = RegisterSubMainManager<Eai.Shell.Bizlog.Main.EaiMainManagerObject>(delegate { return (Eai.Shell.Bizlog.Main.EaiMainManagerObject)((Eai.Shell.Model.Main.EaiModel)World.EaiWorld).MainManagerModel.NewInstance(this); });
			_declarationManager = (Declaration.EdiDeclarationManagerObject)World.DeclarationModel.NewInstance(this);
			ConstructorUserCode();
			base.InitMainManager();
		}

		#region Public properties

		/// <summary>
		/// Hides the base World with a cast to EdiWorld, which gives access to EaiWorld and
		/// DeclarationModel.
		/// </summary>
		internal new EdiWorld World
		{
			get { return (EdiWorld)base.World; }
		}

		public Eai.Services.Declarations.Model.Declaration.IEdiDeclarationManager DeclarationManager
		{
			get { return _declarationManager; }
		}

		public Declaration.EdiDeclarationManagerObject DeclarationManagerObject
		{
			get { return _declarationManager; }
		}
        
		public Eai.Shell.Model.Main.IEaiMainManager EaiMainManager
		{
			get { return _importedEaiMainManagerObject; }
		}

		#endregion

		public override void ReleaseMemory()
		{
			base.ReleaseMemory();
			// Depends on InitMainManager having run, because that method is the only place
			// _declarationManager is assigned.
			_declarationManager.ReleaseMemory();
		}
	}
}
