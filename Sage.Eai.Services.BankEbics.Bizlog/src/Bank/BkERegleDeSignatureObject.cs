/*
 * Represents a BkERegleDeSignature record holding a service id, a first signataire id, a nullable
 * second signataire id and a Montant string, together with links to the matching BkEServiceBank
 * and BkESignataire objects. As with the other business objects, the nested Factory is the model,
 * creates instances in NewInstance and builds its FactoryContext at construction. The object's
 * private Model property casts GetFactory() back to the model so the properties can reach their
 * descriptors.
 */
namespace Eai.Services.BankEbics.Bizlog.Bank
{
    #region class BkERegleDeSignatureObject *** USER CODE PROTECTED AREA 
	using System;	using System.Data;	using System.Data.SqlClient;	using Ubiquis.Kernel;
	using Ubiquis.Kernel.Core;	using Ubiquis.Kernel.Meta;	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.IO;	
	using Model = Eai.Services.BankEbics.Model.Bank;
	using Eai.Services.BankEbics.Bizlog.Main;

	using DateTime = System.DateTime;

	[Serializable]
	public sealed partial class BkERegleDeSignatureObject : BkEEbicsObject, Model.BkERegleDeSignature
	{	
		#region Constructor / Factory / Context
		/// <summary>
		/// The constructor is private, so code outside the class gets instances from
		/// Factory.NewInstance.
		/// </summary>
		private BkERegleDeSignatureObject(Model.BkERegleDeSignatureModel model, UbiMainManager mainManager) : base (model, mainManager) 
		{
			ConstructorUserCode();
		}
		
		[Serializable]
		public sealed new class Factory: Model.BkERegleDeSignatureModel, IUbiExtendedIndirectionFactory
		{
			internal Factory(Eai.Services.BankEbics.Model.Main.BkEModel model) : base(model, typeof(BkERegleDeSignatureObject), "BkERegleDeSignature") 
			{	
				Context = new FactoryContext(this);
			}
			
			/// <summary>
			/// Passes the factory as the model, which works because Factory derives from
			/// BkERegleDeSignatureModel.
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) { return new BkERegleDeSignatureObject(this, mainManager); }
			
			#region FactoryContext
			public sealed new class FactoryContext: BkEEbicsObject.Factory.FactoryContext
			{
				internal FactoryContext(Model.BkERegleDeSignatureModel model) : base(model) { FactoryContextConstructorUserCode(); }
				
				public new Model.BkERegleDeSignatureModel Model { get { return (Model.BkERegleDeSignatureModel)base.Model; } }
				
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
		/// Like every value property here, this has no field of its own and reads and writes
		/// through base helpers keyed by the model's descriptor.
		/// </summary>
		public System.Guid IdService 
		{
			get { return GuidPropertyValue(Model.IdServiceProperty); }
			
			set
			{
				SetGuidPropertyValue(Model.IdServiceProperty, value);
			}
		}
		
		public System.Guid IdSignataire1 
		{
			get { return GuidPropertyValue(Model.IdSignataire1Property); }
			
			set
			{
				SetGuidPropertyValue(Model.IdSignataire1Property, value);
			}
		}
		
		/// <summary>
		/// Montant is stored and returned as a plain string, and this class does no parsing or
		/// range check on it.
		/// </summary>
		public string Montant 
		{
			get { return StringPropertyValue(Model.MontantProperty); }
			
			set
			{
				SetStringPropertyValue(Model.MontantProperty, value);
			}
		}
		
		/// <summary>
		/// Unlike IdSignataire1, this property is nullable, so a rule can carry no second
		/// signataire id; the setter hands the Guid? straight to SetGuidPropertyValue.
		/// </summary>
		public System.Guid? IdSignataire2 
		{
			get { return NullableGuidPropertyValue(Model.IdSignataire2Property); }
			
			set
			{
				SetGuidPropertyValue(Model.IdSignataire2Property, value);
			}
		}
		
		public Model.BkESignataire Signataire1 
		{
			get { return (Model.BkESignataire)GetPropertyValue(Model.Signataire1Property); }
		}
		
		public Model.BkEServiceBank ServiceBank 
		{
			get { return (Model.BkEServiceBank)GetPropertyValue(Model.ServiceBankProperty); }
		}
		
		/// <summary>
		/// Signataire2 is the only link here with a setter; Signataire1 and ServiceBank cannot be
		/// assigned through this type.
		/// </summary>
		public Model.BkESignataire Signataire2 
		{
			get { return (Model.BkESignataire)GetPropertyValue(Model.Signataire2Property); }
			
			set
			{
				SetPropertyValue(Model.Signataire2Property, value);
			}
		}
		
		#endregion Model Property Access

		#region Internal
		/// <summary>
		/// The factory is the model, so this cast gives the descriptors used by every property
		/// above.
		/// </summary>
		private Model.BkERegleDeSignatureModel Model { get { return (Model.BkERegleDeSignatureModel)GetFactory(); } }
		private BkERegleDeSignatureObject.Factory.FactoryContext FactoryContext { get { return (BkERegleDeSignatureObject.Factory.FactoryContext)GetFactory().Context; } }
		// *** USER CODE PROTECTED AREA *** protected
		#endregion Internal
		
		#region User Code
		private void ConstructorUserCode()
		{
		}
		#endregion User Code
	}
	#endregion class BkERegleDeSignatureObject
}
