/*
 * Wraps one link record between a BkEBankEbics entry and a BkESignataire as a business object
 * whose public properties read and write values through the property descriptors of its model. The
 * nested Factory is itself that model. It creates instances through NewInstance and builds its
 * FactoryContext in its constructor, and the object's private Model and FactoryContext properties
 * cast GetFactory() back to those types. Modify and ChangeStatus assign fields inside a
 * UbiTransactionScope and then pass that scope to the bank manager for validation. The bank name
 * and code are read through the linked bank entry.
 */
namespace Eai.Services.BankEbics.Bizlog.Bank
{
    #region class BkEBankEbicsToSignataireLinkObject *** USER CODE PROTECTED AREA 
	using System;	using System.Data;	using System.Data.SqlClient;	using Ubiquis.Kernel;
	using Ubiquis.Kernel.Core;	using Ubiquis.Kernel.Meta;	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.IO;	
	using Model = Eai.Services.BankEbics.Model.Bank;
	using Eai.Services.BankEbics.Bizlog.Main;

	using DateTime = System.DateTime;

	[Serializable]
	public sealed partial class BkEBankEbicsToSignataireLinkObject : BkEEbicsObject, Model.BkEBankEbicsToSignataireLink
	{	
		#region Constructor / Factory / Context
		/// <summary>
		/// The constructor is private, so code outside the class gets instances from
		/// Factory.NewInstance, which passes the factory itself as the model.
		/// </summary>
		private BkEBankEbicsToSignataireLinkObject(Model.BkEBankEbicsToSignataireLinkModel model, UbiMainManager mainManager) : base (model, mainManager) 
		{
			ConstructorUserCode();
		}
		
		[Serializable]
		public sealed new class Factory: Model.BkEBankEbicsToSignataireLinkModel, IUbiExtendedIndirectionFactory
		{
			/// <summary>
			/// The concrete object type and the name string go to the model base. The context is
			/// created here so that the object's FactoryContext property, which reads
			/// GetFactory().Context, finds it.
			/// </summary>
			internal Factory(Eai.Services.BankEbics.Model.Main.BkEModel model) : base(model, typeof(BkEBankEbicsToSignataireLinkObject), "BkEBankEbicsToSignataireLink") 
			{	
				Context = new FactoryContext(this);
			}
			
			/// <summary>
			/// Passing this works because Factory derives from BkEBankEbicsToSignataireLinkModel,
			/// so the factory is also the model the object reads its descriptors from.
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) { return new BkEBankEbicsToSignataireLinkObject(this, mainManager); }
			
			#region FactoryContext
			public sealed new class FactoryContext: BkEEbicsObject.Factory.FactoryContext
			{
				internal FactoryContext(Model.BkEBankEbicsToSignataireLinkModel model) : base(model) { FactoryContextConstructorUserCode(); }
				
				/// <summary>
				/// Hides the base Model with the same instance cast to the concrete model type, so
				/// callers don't need to cast.
				/// </summary>
				public new Model.BkEBankEbicsToSignataireLinkModel Model { get { return (Model.BkEBankEbicsToSignataireLinkModel)base.Model; } }
				
				// *** USER CODE PROTECTED AREA *** factory context
				#region User Code
				private void FactoryContextConstructorUserCode()
				{
				}
				#endregion User Code
			}
			#endregion FactoryContext
		}
		#endregion Constructor/Factory/Context
		
		#region Model Property Access
		/// <summary>
		/// The class has no field behind this property: the get and set go through base helpers
		/// keyed by the model's descriptor, as every value property below does.
		/// </summary>
		public System.Guid SourceBankEbicsInstanceId 
		{
			get { return GuidPropertyValue(Model.SourceBankEbicsInstanceIdProperty); }
			
			set
			{
				SetGuidPropertyValue(Model.SourceBankEbicsInstanceIdProperty, value);
			}
		}
		
		public System.Guid TargetSignataireInstanceId 
		{
			get { return GuidPropertyValue(Model.TargetSignataireInstanceIdProperty); }
			
			set
			{
				SetGuidPropertyValue(Model.TargetSignataireInstanceIdProperty, value);
			}
		}
		
		public string UserID 
		{
			get { return StringPropertyValue(Model.UserIDProperty); }
			
			set
			{
				SetStringPropertyValue(Model.UserIDProperty, value);
			}
		}
		
		/// <summary>
		/// The enum is read through the untyped helper and cast back to BkEBankState.
		/// </summary>
		public Model.BkEBankState StatusSignataire 
		{
			get { return (Model.BkEBankState)EnumPropertyValue(Model.StatusSignataireProperty); }
			
			set
			{
				SetEnumPropertyValue(Model.StatusSignataireProperty, value);
			}
		}
		
		public string OrderINI 
		{
			get { return StringPropertyValue(Model.OrderINIProperty); }
			
			set
			{
				SetStringPropertyValue(Model.OrderINIProperty, value);
			}
		}
		
		public string OrderHIA 
		{
			get { return StringPropertyValue(Model.OrderHIAProperty); }
			
			set
			{
				SetStringPropertyValue(Model.OrderHIAProperty, value);
			}
		}
		
		public string OrderHPB 
		{
			get { return StringPropertyValue(Model.OrderHPBProperty); }
			
			set
			{
				SetStringPropertyValue(Model.OrderHPBProperty, value);
			}
		}
		
		public string OrderTransfert 
		{
			get { return StringPropertyValue(Model.OrderTransfertProperty); }
			
			set
			{
				SetStringPropertyValue(Model.OrderTransfertProperty, value);
			}
		}
		
		/// <summary>
		/// This property is read-only, and through ClefPrimaireImplementation it returns the
		/// object's own InstanceId.
		/// </summary>
		public System.Guid ClefPrimaire 
		{
			get { return ClefPrimaireImplementation; }
		}
		
		public string NomBanque 
		{
			get { return NomBanqueImplementation; }
		}
		
		public string CodeBanque 
		{
			get { return CodeBanqueImplementation; }
		}
		
		/// <summary>
		/// The link properties are get-only here, and each casts the untyped GetPropertyValue
		/// result to the interface type.
		/// </summary>
		public Model.BkESignataire LinkToSignataire 
		{
			get { return (Model.BkESignataire)GetPropertyValue(Model.LinkToSignataireProperty); }
		}
		
		public Model.BkEBankEbics LinkToBankEbics 
		{
			get { return (Model.BkEBankEbics)GetPropertyValue(Model.LinkToBankEbicsProperty); }
		}
		
		#endregion Model Property Access

		#region operation
		/// <summary>
		/// Sets the user ID, the status and the four order strings in one transaction scope; the
		/// work is done in ModifyImplementation.
		/// </summary>
		public void Modify(string userId, Model.BkEBankState state, string orderIni, string orderHia, string orderHpb, string orderTransfert, Model.BkECertificatX509 certificatX002, Model.BkECertificatX509 certificatE002)
		{
			ModifyImplementation(userId, state,  orderIni,  orderHia,  orderHpb,  orderTransfert,  certificatX002,  certificatE002);
		}
		
		/// <summary>
		/// Works like Modify but leaves UserID unchanged.
		/// </summary>
		public void ChangeStatus(Model.BkEBankState status, string orderINI, string orderHIA, string orderHPB, string orderTransfert)
		{
			ChangeStatusImplementation(status,  orderINI,  orderHIA,  orderHPB,  orderTransfert);
		}
		#endregion operation
	
		#region Internal
		/// <summary>
		/// Because the factory is the model, GetFactory() can be cast straight to the model type to
		/// reach the property descriptors.
		/// </summary>
		private Model.BkEBankEbicsToSignataireLinkModel Model { get { return (Model.BkEBankEbicsToSignataireLinkModel)GetFactory(); } }
		private BkEBankEbicsToSignataireLinkObject.Factory.FactoryContext FactoryContext { get { return (BkEBankEbicsToSignataireLinkObject.Factory.FactoryContext)GetFactory().Context; } }
		// *** USER CODE PROTECTED AREA *** protected
		#endregion Internal
		
		#region User Code
		private void ConstructorUserCode()
		{
		}
		private void ModifyImplementation(string userId, Model.BkEBankState state, string orderIni, string orderHia, string orderHpb, string orderTransfert, Model.BkECertificatX509 certificatX002, Model.BkECertificatX509 certificatE002)
		{
			// The scope is opened before any assignment, so all six setter calls run inside it.
			using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
			{
				this.UserID= userId;
				this.StatusSignataire= state;
				this.OrderHIA=orderHia;
				this.OrderHPB=orderHpb;
				this.OrderINI=orderIni;
				this.OrderTransfert=orderTransfert;
				// Validation is the last step, so the scope it receives already holds every
				// assignment above.
				this.MainManagerObject.BankManagerObject.ValidateTransactionScope(scope);
			}
		}
		
		/// <summary>
		/// Apart from the status, only the four order strings are written here; the user ID keeps
		/// its current value.
		/// </summary>
		private void ChangeStatusImplementation(Model.BkEBankState status, string orderINI, string orderHIA, string orderHPB, string orderTransfert)
		{
            using (UbiTransactionScope _scope = new UbiTransactionScope(MainManager))
            {
                this.StatusSignataire = status;
                this.OrderHIA = orderHIA;
                this.OrderHPB = orderHPB;
                this.OrderINI = orderINI;
                this.OrderTransfert = orderTransfert;
                
             	this.MainManagerObject.BankManagerObject.ValidateTransactionScope(_scope);
            }
		}

		private System.Guid ClefPrimaireImplementation
		{
			get { return this.InstanceId;}
		}
	
		/// <summary>
		/// This needs LinkToBankEbics to return an object, because a null link would throw
		/// NullReferenceException on the .Nom access. CodeBanqueImplementation has the same
		/// precondition.
		/// </summary>
		private  string NomBanqueImplementation
		{
			get { return  this.LinkToBankEbics.Nom; }
		}

		private  string CodeBanqueImplementation
		{
			get { return this.LinkToBankEbics.CodeBank; }
		}
		#endregion User Code
	}
	#endregion class BkEBankEbicsToSignataireLinkObject
}
