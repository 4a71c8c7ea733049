using System;

using Ubiquis.Kernel.Meta;

using Eai.Services.Declarations.Model.Main;

namespace Eai.Services.Declarations.Bizlog.Main
{
	/// <summary>
	/// Base for the declarations' stored objects; the main manager is resolved lazily and is never serialized.
	/// </summary>
	[Serializable]
	public abstract class EdiDeclObject : UbiBaseObject, IEdiDeclTransactable
	{
		/// <summary>
		/// Not serialized, so a deserialized object looks its manager up again through the local provider service.
		/// </summary>
		[NonSerialized]
		private IEdiMainManager _mainManager;

		protected EdiDeclObject(UbiBaseObject.Factory model, UbiMainManager mainManager)
			: base(model, mainManager)
		{
		}

		/// <summary>
		/// The first read asks the local provider service for the main manager and caches it.
		/// </summary>
		public IEdiMainManager MainManager
		{
			get
			{
				// It is important to only instantiate from the local object service
				if (_mainManager == null)
					_mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IEdiMainManager>(this);
				return _mainManager;
			}
		}

		protected override UbiMainManager ProtectedMainManager
		{
			get { return MainManager; }
		}

		/// <summary>
		/// The cast throws if the resolved manager is not an EdiMainManagerObject.
		/// </summary>
		internal EdiMainManagerObject MainManagerObject
		{
			get { return (EdiMainManagerObject)MainManager; }
		}

		internal EdiWorld World
		{
			get { return MainManagerObject.World; }
		}

		/// <summary>
		/// Returns the unique id for this object.
		/// </summary>
		public virtual Guid InstanceId
		{
			get { return GuidPropertyValue(((EdiDeclTransactableModel)GetFactory()).InstanceIdProperty); }
		}

		[Serializable]
		public new abstract class Factory : EdiDeclTransactableModel
		{
			protected Factory(UbiBaseWorld world, Type type, string name, string externalName)
				: base(world, type, name, externalName)
			{
			}

			/// <summary>
			/// allows passing of additional context to the constructor method.
			/// </summary>
			public new abstract class FactoryContext : UbiBaseObject.Factory.FactoryContext
			{
				protected FactoryContext(EdiDeclTransactableModel model) : base(model)
				{
				}

				/// <summary>
				/// Allows strongly typed access to the creating model
				/// </summary>
				public new EdiDeclTransactableModel Model
				{
					get { return (EdiDeclTransactableModel)base.Model; }
				}
			}
		}
	}
}
