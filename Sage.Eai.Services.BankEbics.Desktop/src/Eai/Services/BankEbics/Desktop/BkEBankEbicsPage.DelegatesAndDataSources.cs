/*
 * Gives the EBICS bank page its callback delegate signatures and its page-index enum, and defines
 * the grid data sources the page binds to. Each data source passes its model type and an
 * IBkEBankManager to the base class. Each one declares "ClefPrimaire" as its only index name and
 * finds a row's object by casting key[0] to Guid and calling the matching manager lookup. Some
 * sources add computed columns: an icon index, a test-or-real label, a bank state label and a
 * transfer state label. Only the bank and session sources build a child grid; the others return
 * null from CreateSubList.
 */
using System.Reflection;
using System;
using Ubiquis.Kernel.Meta;
using Eai.Shell.Desktop.Main;

using Ubiquis.Kernel.Collections;
using Eai.Shell.Model.SagePortal;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Summary description for BkEBankEbicsPage.
	/// </summary>
	public partial class BkEBankEbicsPage : EaiGridPage, EaiIPage
	{
       private delegate void AfficheErreurDoTransfertDelegate(string str, string url);

		public delegate void CloseApplicationDelegate();
		
		private delegate void AfficheToSignDelegate(BkEServiceBank service, BkEHistoriqueConnexion historique, ProductInfo productInfo, BkESession session, DateTime? deb, DateTime? fin,  string message, string fileName, bool isTest, Guid idCmd);

		private delegate void ChangeItemTreeDelegate(string domaine, string noeud);
        
		public delegate void DelegateExecuteTransfertWithDlg(UbiList<BkEServiceBank> list,  ProductInfo productInfo,bool onlyOne, bool Paie, 
			string message,	string fileName, bool test, String codeBic, bool presel , Guid idCmd);

		private delegate void ErrorCmdDelegate(string message);
       
		private delegate void LanceThreadWizardDelegate();

		public delegate void ManageOrderComDelegate(BkEServiceBank service, ProductInfo productInfo, BkESession session, 
            DateTime? deb, DateTime? fin, string message, string fileName, bool isTest, Guid idCmd);

		public delegate void ManageOrderComSignatureDelegate(BkEHistoriqueConnexion connexion);

		/// <summary>
		/// Each member has an explicit integer, so reordering or inserting members does not change
		/// the value stored or compared for an existing page; none is the highest value, 9.
		/// </summary>
		public enum EbicsPageName : int
		{
			banque = 0,
			service = 1,
			session = 2,
			communication = 3,
            historique = 4,
            sauvegarde = 5,
            signataire = 6,
            signatairetobank = 7,
		    preparertosigne = 8,
		    none = 9,
		}

		private delegate void SleepDelegate(int valeur);

	}

	/// <summary>
	/// Grid source for BkEBankEbics rows; its child rows are the bank's services, shown through
	/// BkEServiceBankGridDataSource.
	/// </summary>
	public class BkEBankEbicsGridDataSource:EaiGridDataSource
	{
		public BkEBankEbicsGridDataSource(IBkEBankManager manager):base(typeof(BkEBankEbics),manager)
		{
			// Adds an int column named IconIndex that is not a property of the model; the grid
			// fills it for each row through GetIconIndex.
			AddComputedField("IconIndex",typeof(int),new ComputeEaiGridPropertyValueDelegate(GetIconIndex));
		}

		/// <summary>
		/// Maps the bank status to an icon slot. The four Demande/Commande Init and Tele states and
		/// Commande_Test give 2, Demande gives 1 and Ready gives 3. A null bank or any other state
		/// keeps the default 1, so Commande_Tele gives 2 and an unlisted state gives 1.
		/// </summary>
		private object GetIconIndex(EaiGridRow r, string name)
		{
			int retour=1;
			BkEBankEbics bank=(BkEBankEbics)r.UnderlyingObject;

			if (bank!=null)
			{
				BkEBankState state=bank.StatusBank;
				switch (state)
				{
					case BkEBankState.Demande_Init: 
					case BkEBankState.Commande_Init: 
					case BkEBankState.Demande_Tele: 
					case BkEBankState.Commande_Tele: 
					case BkEBankState.Commande_Test: retour= 2;break;
					case BkEBankState.Demande : retour= 1;break;
					case BkEBankState.Ready :retour= 3;break;
				}
			}
			return retour;
		}

        

		/// <summary>
		/// The child source is returned even when it is empty; the bank's service list is attached
		/// only when its first element is non-null.
		/// </summary>
		public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		{
			BkEServiceBankGridDataSource subDsrc=new BkEServiceBankGridDataSource((IBkEBankManager)_manager);
			BkEBankEbics bank=(BkEBankEbics)row.UnderlyingObject;
			if(bank.ServiceBank.FirstElement!=null)
			{
				subDsrc.SetDataSource(bank.ServiceBank);
			}
			return subDsrc;
		}

		

		/// <summary>
		/// A single index name means FindObject receives a one-element key whose value is the
		/// primary key Guid.
		/// </summary>
		public override string[] GetIndexNames()
		{
			return new string[]{"ClefPrimaire"};
		}

		/// <summary>
		/// key[0] must be a boxed Guid; any other type makes the cast throw InvalidCastException.
		/// </summary>
		public override object FindObject(object[] key)
		{
			return ((IBkEBankManager)_manager).GetBankEbics((Guid)key[0]);
		}
	}

	 /// <summary>
	 /// Grid source for BkEServiceBank rows, with three computed columns and no child grid.
	 /// </summary>
	 public class BkEServiceBankGridDataSource:EaiGridDataSource
	 {
		 public BkEServiceBankGridDataSource(IBkEBankManager manager):base(typeof(BkEServiceBank),manager)
		 {
			 AddComputedField("IconIndex",typeof(int),new ComputeEaiGridPropertyValueDelegate(GetIconIndex));
			 AddComputedField("IsTest",typeof(string),new ComputeEaiGridPropertyValueDelegate(GetIsTest));
			 AddComputedField("BankStateLabel",typeof(string),new ComputeEaiGridPropertyValueDelegate(GetBankStateLabel));
		 }

		 /// <summary>
		 /// The label comes from the service's owning bank, so every service of one bank shows that
		 /// bank's status text.
		 /// </summary>
		 private object GetBankStateLabel(EaiGridRow r, string name)
		 {
			 BkEServiceBank serviceBank=(BkEServiceBank)r.UnderlyingObject;
			 return serviceBank.BankEbics.StatusLabelBank;
		 }

		 /// <summary>
		 /// A service is shown as "Réel" only when it is non-null and its Test flag is false; a
		 /// null row or a test service both give "Test".
		 /// </summary>
		 private object GetIsTest(EaiGridRow r, string name)
		 {
			 BkEServiceBank serviceBank=(BkEServiceBank)r.UnderlyingObject;
			 if (serviceBank!=null && !serviceBank.Test) 
				 return "Réel";
			 else
				 return "Test";
		 }

		 /// <summary>
		 /// Same mapping as the bank source, but it reads the service's own BankState, and a null
		 /// row gives null instead of the default 1.
		 /// </summary>
		 private object GetIconIndex(EaiGridRow r, string name)
		 {
			 BkEServiceBank serviceBank=(BkEServiceBank)r.UnderlyingObject;

			 if (serviceBank==null)
				 return null;

			 BkEBankState state=serviceBank.BankState;
			 int retour=1;
			 switch (state)
			   {
			    case BkEBankState.Demande_Init: 
			    case BkEBankState.Commande_Init: 
			    case BkEBankState.Demande_Tele: 
			    case BkEBankState.Commande_Tele: 
				case BkEBankState.Commande_Test: retour= 2;break;
			    case BkEBankState.Demande : retour= 1;break;
			    case BkEBankState.Ready :retour= 3;break;
			   }
			 return retour;
		 }

		 public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		 {
			 return null;
		 }

		 public override string[] GetIndexNames()
		 {
			 return new string[]{"ClefPrimaire"};
		 }

		 public override object FindObject(object[] key)
		 {
			 return ((IBkEBankManager)_manager).GetServiceBank((Guid)key[0]);
		 }
	 }

	 /// <summary>
	 /// Grid source for BkESession rows; each session row opens a child grid of its session
	 /// services.
	 /// </summary>
	 public class BkESessionEbicsGridDataSource:EaiGridDataSource
	 {
		 public BkESessionEbicsGridDataSource(IBkEBankManager manager):base(typeof(BkESession),manager)
		 { }

		 public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		 {
			 // The session's SessionService list is attached without checking whether it has
			 // elements, unlike the bank source.
			 BkESessionServiceGridDataSource subDsrc=new BkESessionServiceGridDataSource((IBkEBankManager)_manager);
			 BkESession session=(BkESession)row.UnderlyingObject;
				subDsrc.SetDataSource(session.SessionService);
			 return subDsrc;
		 }

		 public override string[] GetIndexNames()
		 {
			 return new string[]{"ClefPrimaire"};
		 }

		 public override object FindObject(object[] key)
		 {
			 return ((IBkEBankManager)_manager).GetSession((Guid)key[0]);
		 }
	 }

	 public class BkEBankSignataireGridDataSource:EaiGridDataSource
	 {
		 public BkEBankSignataireGridDataSource(IBkEBankManager manager):base(typeof(BkEBankEbicsToSignataireLink),manager)
		 { }

		 public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		 {
             return null;
		 }

		 public override string[] GetIndexNames()
		 {
			 return new string[] { "ClefPrimaire" };
		 }

		 public override object FindObject(object[] key)
		 {
			 return ((IBkEBankManager)_manager).GetBankEbicsToSignataireLink((Guid)key[0]);
		 }
	 }

     /// <summary>
     /// Binds BkEHistoriqueConnexion rows and finds them with the same GetHistoriqueConnexion
     /// lookup as BkEHistoriqueGridDataSource.
     /// </summary>
     public class BkEPrepareToSignatureGridDataSource : EaiGridDataSource
     {
         public BkEPrepareToSignatureGridDataSource(IBkEBankManager manager)
             : base(typeof(BkEHistoriqueConnexion), manager)
         { }

         public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
         {
             return null;
         }

         public override string[] GetIndexNames()
         {
             return new string[] { "ClefPrimaire" };
         }

         public override object FindObject(object[] key)
         {
             return ((IBkEBankManager)_manager).GetHistoriqueConnexion((Guid)key[0]);
         }
     }

	 public class BkESessionServiceGridDataSource:EaiGridDataSource
	 {
		 public BkESessionServiceGridDataSource(IBkEBankManager manager):base(typeof(BkESessionService),manager)
		 { }

		 public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		 {
			 return null;
		 }

		 public override string[] GetIndexNames()
		 {
			 return new string[]{"ClefPrimaire"};
		 }

		 public override object FindObject(object[] key)
		 {
			 return ((IBkEBankManager)_manager).GetSessionService((Guid)key[0]);
		 }
	 }

	 /// <summary>
	 /// Grid source for connection history rows; it adds a text column describing the transfer
	 /// state.
	 /// </summary>
	 public class BkEHistoriqueGridDataSource:EaiGridDataSource
	 {
		 public BkEHistoriqueGridDataSource(IBkEBankManager manager):base(typeof(BkEHistoriqueConnexionObject),manager)
		{
			
            AddComputedField("LabelEtatTransfert",typeof(string),new ComputeEaiGridPropertyValueDelegate(GetLabelEtatTransfert));
		}

        /// <summary>
        /// Turns EtatTransfert into a French label. AFaire gives "A faire" and Effectue gives
        /// "Effectué". A null row or a state not listed gives an empty string.
        /// </summary>
        private object GetLabelEtatTransfert(EaiGridRow r, string name)
        {
            BkEHistoriqueConnexion historique = (BkEHistoriqueConnexion)r.UnderlyingObject;
           string retour = "";
           if (historique == null)
               return retour;


           switch (historique.EtatTransfert)
           {
               case BkEEtatTransfert.AFaire:
                   retour = "A faire";
                   break;
               case BkEEtatTransfert.EnCours:
                   retour = "En cours";
                   break;
               case BkEEtatTransfert.Reprise:
                   retour = "Reprise";
                   break;
               case BkEEtatTransfert.Erreur:
                   retour = "Erreur";
                   break;
               case BkEEtatTransfert.Effectue:
                   retour = "Effectué";
                   break;
           }
           return retour;
        }

		 public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		 {
			 return null;
		 }

		 public override string[] GetIndexNames()
		 {
			 return new string[]{"ClefPrimaire"};
		 }

		 public override object FindObject(object[] key)
		 {
			 return ((IBkEBankManager)_manager).GetHistoriqueConnexion((Guid)key[0]);
		 }
	 }

	 public class BkESignataireGridDataSource:EaiGridDataSource
	 {
		 public BkESignataireGridDataSource(IBkEBankManager manager):base(typeof(BkESignataireObject),manager)
		 { }

		 public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		 {
			 return null;
		 }

		 public override string[] GetIndexNames()
		 {
			 return new string[]{"ClefPrimaire"};
		 }

		 /// <summary>
		 /// A null key yields null without calling the manager, so the Guid cast is reached only
		 /// for a non-null key.
		 /// </summary>
		 public override object FindObject(object[] key)
		 {
			 if (key[0] != null)
			 return ((IBkEBankManager)_manager).GetSignataire((Guid)key[0]);

			 return null;
		 }
	 }

	 public class BkESauvegardeGridDataSource:EaiGridDataSource
	 {
		 public BkESauvegardeGridDataSource(IBkEBankManager manager):base(typeof(BkESauvegardeObject),manager)
		 { }

		 public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
		 {
			 return null;
		 }

		 public override string[] GetIndexNames()
		 {
			 return new string[]{"ClefPrimaire"};
		 }

		 public override object FindObject(object[] key)
		 {
			 return ((IBkEBankManager)_manager).GetSauvegarde((Guid)key[0]);
		 }
	 }

	 /// <summary>
	 /// Grid source for BkEParamOptionH003 rows, looked up by primary key through
	 /// GetParamOptionH003; it has no child grid.
	 /// </summary>
	 public class BkEParamOptionH003GridDataSource : EaiGridDataSource
	 {
	     public BkEParamOptionH003GridDataSource(IBkEBankManager manager)
	         : base(typeof (BkEParamOptionH003), manager)
	     {
	     }

	     public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
	     {
	         return null;
	     }

	     public override string[] GetIndexNames()
	     {
	         return new string[] {"ClefPrimaire"};
	     }

	     public override object FindObject(object[] key)
	     {
	         return ((IBkEBankManager) _manager).GetParamOptionH003((Guid) key[0]);
	     }
	 }
}
