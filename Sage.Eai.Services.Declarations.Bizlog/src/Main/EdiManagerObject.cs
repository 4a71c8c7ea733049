/*
 * Abstract base for the declaration module's managers, with a nested abstract factory that exposes
 * its world object as an EdiModel. The owning main manager is not taken from the constructor.
 * Instead, MainManager and ProtectedMainManager look it up on first access from the service
 * container's main manager provider and cache it in the shared _mainManager field.
 */
using System;

using Ubiquis.Kernel.Meta;
using Eai.Services.Declarations.Model.Main;

namespace Eai.Services.Declarations.Bizlog.Main
{
	[Serializable]
	public abstract class EdiManagerObject : UbiManagerObject
	{
		private IEdiMainManager _mainManager;

		#region ManagerModel nested class

		[Serializable]
		public abstract class Factory : UbiManagerObject.Factory
		{
			 
			private void ConstructorUserCode()
			{
			}
			
			protected Factory(EdiModel model,Type type,string name)
				: base(model, type, name)
			{
				ConstructorUserCode();
			}
			
			public EdiModel EdiModel
			{
				get	{ return (EdiModel)WorldObject; }
			}
		}
		#endregion

		private void ConstructorUserCode()
		{
		}
		
		protected EdiManagerObject(EdiDeclTransactableModel model, UbiMainManager mainManager)
			: base(model, mainManager)
		{
			ConstructorUserCode();
		}

		#region Public Properties

		public EdiMainManagerObject MainManagerObject
		{
			// Throws InvalidCastException if the provider returns an IEdiMainManager that is not
			// an EdiMainManagerObject.
			get { return (EdiMainManagerObject)MainManager; }
		}
	
		public IEdiMainManager MainManager
		{
			get
			{
				// The lookup runs only while the field is null, so every later call returns the
				// cached result.
				if (_mainManager == null)
				{
					_mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IEdiMainManager>(this);
				}

				return _mainManager;
			}
		}

		protected override UbiMainManager ProtectedMainManager
		{
			get
			{
				if (_mainManager == null)
				{
					// Same lookup as in MainManager, so whichever getter runs first fills the
					// cache for both.
					_mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IEdiMainManager>(this);
				}
				return _mainManager;
			}
		}
		#endregion
	}
}
