/*
 * Represents a stored X.509 certificate record for a bank. Each property reads or writes its value
 * through a property descriptor on the model. UpdateCertificatX509 rewrites all of these values
 * together inside a transaction scope. The nested Factory serves as the model for this type: it
 * creates instances through the private constructor and builds the FactoryContext that the
 * FactoryContext accessor returns.
 */
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using System;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Reflection;
using Eai.Services.BankEbics.Bizlog.Main;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Sql;

namespace Eai.Services.BankEbics.Bizlog.Bank {
	[Serializable()]
	public sealed class BkECertificatX509Object : BkEEbicsObject, BkECertificatX509 {

		// Constructeur
		BkECertificatX509Object(BkECertificatX509Model model, UbiMainManager mainManager)
			:base (model, mainManager) {
			// C# constructor order runs the base constructor first, so this hook can already use
			// the model and the main manager.
			ConstructorUserCode();
		}


        // IMPLEMENTATION ACCESSORS

        // Propriété Store
        public string Store {
            get {
                // The base object holds the value, keyed by the descriptor Model.StoreProperty,
                // and this class keeps no field for it; every accessor below works the same way
                // with its own descriptor and typed helper.
                return StringPropertyValue(Model.StoreProperty);
            }
            set {
                SetStringPropertyValue(Model.StoreProperty, value);
            }
        }

        // Propriété Issuer
        public string Issuer {
            get {
                return StringPropertyValue(Model.IssuerProperty);
            }
            set {
                SetStringPropertyValue(Model.IssuerProperty, value);
            }
        }

        // Propriété ExpireDate
        public UbiDate ExpireDate {
            get {
                return DatePropertyValue(Model.ExpireDateProperty);
            }
            set {
                SetDatePropertyValue(Model.ExpireDateProperty, value);
            }
        }

        // Propriété NotBeforeDate
        public UbiDate NotBeforeDate {
            get {
                return DatePropertyValue(Model.NotBeforeDateProperty);
            }
            set {
                SetDatePropertyValue(Model.NotBeforeDateProperty, value);
            }
        }

        // Propriété Id
        public string Id {
            get {
                return StringPropertyValue(Model.IdProperty);
            }
            set {
                SetStringPropertyValue(Model.IdProperty, value);
            }
        }

        // Propriété Role
        public BkETypeCertificat Role {
            get {
                // The enum helper returns an untyped value, so it is cast to BkETypeCertificat
                // here.
                return (BkETypeCertificat)EnumPropertyValue(Model.RoleProperty);
            }
            set {
                SetEnumPropertyValue(Model.RoleProperty, value);
            }
        }

        // Propriété IdBank
        public Guid IdBank {
            get {
                return GuidPropertyValue(Model.IdBankProperty);
            }
            set {
                SetGuidPropertyValue(Model.IdBankProperty, value);
            }
        }

        // Propriété SerialNumber
        public string SerialNumber {
            get {
                return StringPropertyValue(Model.SerialNumberProperty);
            }
            set {
                SetStringPropertyValue(Model.SerialNumberProperty, value);
            }
        }

        // Propriété IsAccesPrivateKey
        public bool IsAccesPrivateKey {
            get {
                // UpdateCertificatX509 does not assign this flag, so it keeps its value across
                // updates.
                return BooleanPropertyValue(Model.IsAccesPrivateKeyProperty);
            }
            set {
                SetBooleanPropertyValue(Model.IsAccesPrivateKeyProperty, value);
            }
        }

		// ACTIONS
		public BkECertificatX509 UpdateCertificatX509(Guid idBank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber) {
			// Delegates to the implementation, which returns this when validation succeeds and
			// null when it fails.
			return UpdateCertificatX509Implementation(idBank, idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber);
		}

		#region accesseurs
		
		// Model access property
		BkECertificatX509Model Model {
			get { 
				// GetFactory returns the Factory that created this object; the cast holds because
				// Factory derives from BkECertificatX509Model.
				return (BkECertificatX509Model)GetFactory();
			}
		}

		// Context access property
		Factory.FactoryContext FactoryContext {
			get { 
				return (Factory.FactoryContext)GetFactory().Context;
			}
		}

		#endregion

		void ConstructorUserCode() {
		}

		BkECertificatX509 UpdateCertificatX509Implementation(Guid idBank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber) {
			// All eight assignments share one transaction scope, which the bank manager then
			// validates; the using block disposes the scope on both the early return and the
			// normal exit.
			using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
				IdBank = idBank;
				Id = idCertificat;
				ExpireDate = expireDate;
				Issuer = issuer;
				NotBeforeDate = notBeforeDate;
				Role = role;
				Store = store;
				SerialNumber = serialNumber;
				// A rejected scope gives the caller null instead of this, so callers must test the
				// result before using it.
				if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(scope)) {
					return null;
				}
			}
			return this;
		}

		[Serializable()]
		public sealed class Factory : BkECertificatX509Model {

			/// <summary>
			/// Passes the concrete object type and its name to the base model, then creates the
			/// context, which takes this finished factory as its model.
			/// </summary>
			internal Factory(BkEModel model)
				: base(model, typeof(BkECertificatX509Object), "BkECertificatX509") {
				Context = new FactoryContext(this);
			}

			public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
				// This is the only way to build an instance, because the object's constructor is
				// private and only the nested Factory can reach it.
				return new BkECertificatX509Object(this, mainManager);
			}

			public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {

				internal FactoryContext(BkECertificatX509Model model)
					: base(model) {
					FactoryContextConstructorUserCode();
				}

				/// <summary>
				/// Hides the base Model with a typed view; the cast holds because the constructor
				/// accepts only a BkECertificatX509Model.
				/// </summary>
				public new BkECertificatX509Model Model {
					get {
						return (BkECertificatX509Model)base.Model;
					}
				}

				void FactoryContextConstructorUserCode() {
				}
			}
		}

	}
}
