/*
 * Handles the signature steps of an EBICS bank page: showing a document to sign, building a
 * signature-proof PDF, creating a local signature file, and starting transmissions for the rows
 * selected in the grid. _afficheToSignDialog and _afficheToSign both turn the service's file into
 * a viewable document through _createDocumentFileToSign. One puts it in a modal dialog and the
 * other in the "Signature" page. _afficheSignature builds the proof from up to two signer records,
 * and _btnSignature_Click feeds it from a backup row or a history row. ActionTransmettre picks
 * which services to send from the current page and calls _manageOrderCom or
 * _manageOrderFromHistorique for each one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;
using System.Xml;

using Microsoft.Reporting.WinForms;

using Sage.Ebics;
using Eai.Shell.Adaptor;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Eai.Services.BankEbics.Bizlog;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Protocol;
using Eai.Services.BankEbics.Desktop;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Core;


using Eai.Services.BankEbics.Desktop.Rdlc;


namespace Eai.Services.BankEbics.Desktop
{
	public partial class BkEBankEbicsPage : EaiGridPage, EaiIPage
	{

		#region _afficheToSignDialog (string fileName)

		/// <summary>
		/// Shows the document to sign in a modal dialog and, once the user confirms, passes the
		/// resulting connection to ManageOrderComSignature. The _autoCloseSignature counter is
		/// decremented when the dialog is cancelled or closed any other way.
		/// </summary>
		private void _afficheToSignDialog( 
			BkEServiceBank service, BkEHistoriqueConnexion historique,
			ProductInfo productInfo,
			BkESession session, Nullable<System.DateTime> deb , Nullable<System.DateTime>  fin, string message,
			string fileName, bool isTest, Guid idCmd)
		{
			// Calls from a worker thread are re-sent to the UI thread, because the dialog must be
			// created and shown there.
			if (InvokeRequired)
			{
				// The array is matched to the method's parameters by position, so its order must
				// follow the signature exactly: service, historique, productInfo, session, deb,
				// fin, message, fileName, isTest, idCmd.
				object[] args = new object[10] { service, historique, productInfo, session, deb, fin, message, fileName, isTest, idCmd };
				Invoke(new AfficheToSignDelegate(this._afficheToSignDialog), args);
			}
			else
			{
				// The dialog is set up with the service, manager, file and transfer id before the
				// TypeService check, but it is only shown when TypeService is set.
				BkESignaturePresentationDlg pres = new BkESignaturePresentationDlg(_dataBinding, this);

				pres.ServiceBank = service;
				pres.BkEManager = _bkEManager;
				pres.FileName = fileName;
				pres.GuidTransfert = idCmd;

				// Ajout du test sur le type_service car si le type_service == null, le lancement du signataire externe crash
				if (service.TypeService != null)
				{
					try
					{
						// With no explicit file, the service's configured path is used, and the
						// same name appears in the error message if anything fails.
						if (string.IsNullOrEmpty(fileName))
							fileName = service.CheminFichier;

						// Récupérer les informations de présentation :
						BkESignataire s = null;
						// Returns the path of the document to display and fills s with the signer
						// through the ref argument.
						String browserfile = _createDocumentFileToSign(service, historique, fileName, ref s);
						pres.UrlCmd = browserfile;

						DialogResult result = DialogResult.OK;
			
					 // A signer is given to the dialog only when the service has signature rules
					 // and multi-signature is enabled in the preferences.
					 if ( service.ReglesDeSignature.Count > 0 && EaiPreferences.IsWithMultiSignature)
					 {
						 if (historique != null )
						 {
							 if ( historique.Signature.Count > 0)
							 {
								 BkESignataire signataire = (BkESignataire)historique.Signature[0];
								 String s1 = signataire.Label;
							 }
						 }
						
						 pres.Signataire = s;
					 }

					 if ( result == DialogResult.OK)
					 {
						 DialogResult mres = pres.ShowDialog();
						 switch( mres )
						 {
							 case DialogResult.OK:
								 {
									 ManageOrderComSignature( pres.Connexion );
								 }
								 break;
							 default:
								 {
									 // Counts down the signatures still expected by the auto-close
									 // logic; CloseApplication resets this counter to 0.
									 _autoCloseSignature--;
								 }
								 break;
						 }
					 }
					}
					catch (Exception e)
					{
						// Any failure while preparing or showing the document is logged and
						// reported to the user with the file name, and is not rethrown.
						Ubiquis.Kernel.Core.UbiLog.Debug(e);
						UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, string.Format(BkEBankEbicsStringsBase.ServiceViewFileError, fileName));
					}
				}
			}
		}
		#endregion

		#region _afficheToSign( string message, ... )

		/// <summary>
		/// Loads the document into the embedded signature page instead of a dialog, then switches
		/// to that page.
		/// </summary>
		private void _afficheToSign( 
			BkEServiceBank service, 
			BkEHistoriqueConnexion connexionAEffectue,
			ProductInfo productInfo,
			BkESession session, Nullable<System.DateTime> deb , Nullable<System.DateTime>  fin, string message,
			string fileName, bool isTest, Guid idCmd)
		{
			// affiche la page Signature
			_signaturePage.ServiceBank = service ; 
			
			// Set only by an exception, so the page is not activated over a document that could
			// not be built.
			bool fileCorrupted = false;

			// Ajout du test sur le type_service car si le type_service == null, le lancement du signataire externe crash
			if (service.TypeService != null)
			{
				try
				{
					BkESignataire signature = null;

					   if (string.IsNullOrEmpty(fileName))
						   fileName = service.CheminFichier;

					String url2Show = this._createDocumentFileToSign(service, connexionAEffectue, fileName, ref signature);
					// An empty document path returns here without activating the page. A null
					// TypeService, by contrast, skips the whole block and still activates the
					// page, with only ServiceBank updated.
					if (string.IsNullOrEmpty(url2Show))
						return;

					_signaturePage.UrlCmd = url2Show; 
					_signaturePage.Signataire = signature;
					_signaturePage.HistoriqueConnexion = connexionAEffectue;
				}
				catch (Exception e)
				{
					fileCorrupted = true;
					Ubiquis.Kernel.Core.UbiLog.Debug(e);
					UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, string.Format(BkEBankEbicsStringsBase.ServiceViewFileError, fileName));
				}
			}

			if ( !fileCorrupted)
			    _desktopService.DesktopManager.MainForm.activatePage("Signature");
		}
		#endregion		

		#region _afficheSignature( string orderId, ... )

		/// <summary>
		/// Builds the signature-proof PDF for one sent file and sets it as the URL of the "Preuve"
		/// view. Signer 1 is required: an empty issuer1 returns before anything is built. Signer 2
		/// is added only when userId2 is non-empty.
		/// </summary>
		private void _afficheSignature( string hostID, string nomBanque, string codeBanque, UbiTimestamp dateEnvoi, 
			string fileName, string orderId, string partnerId, string nomService, string transactionId, string typeFichier, string nonce, string sauvegarde,
			string issuer1, string issuer2, string serialNumber1, string serialNumber2, string userId1, string userId2,
			string fileName1, string fileName2)
		{
			// Construction du rapport 
			if ( string.IsNullOrEmpty(issuer1) )
				return;

			SignatureFichier fileNode = new SignatureFichier();
			fileNode.HostId = hostID;
			fileNode.Banque = nomBanque;
			fileNode.CodeBanque = codeBanque;
			if (dateEnvoi != null)
				fileNode.DateEnvoi = dateEnvoi.ToString();
			fileNode.FichierSigne = fileName;
			String fserviceName = fileNode.FichierSigne;

			fileNode.OrderId = orderId;
			fileNode.PartnerId = partnerId;
			fileNode.Service = nomService;
			fileNode.TransactionId = transactionId;
			fileNode.TypeFile = typeFichier;
			fileNode.Nonce = nonce;
			fileNode.FichierSauvegarder = sauvegarde;

			// Holds one block per signer, in order: signer 1 first, then signer 2 if present.
			fileNode.Blocks = new List<SignataireFichier>();

			// les signataire
			if ( !string.IsNullOrEmpty( userId1 ) )
			{
				SignataireFichier block = new SignataireFichier();
				block.Issuer = issuer1;
				block.SerialNumber = serialNumber1;
				block.UserId = userId1;
				block.Parent = fileNode;

				// Charger le fichier :
				System.Xml.XmlDocument xml = UbiFile.LoadXmlDocument( UbiApplicationData.CommonFolder + "\\" + fileName1 );
		
				if ( xml != null )
				{
					XmlNamespaceManager mgr = new XmlNamespaceManager(xml.NameTable);
					mgr.AddNamespace("aa", xml.DocumentElement.NamespaceURI);
					// The "aa" prefix is bound to the root's own namespace URI, so the
					// SignatureValue child is found even when the file uses a default namespace.
					// An unprefixed XPath would not match it in that case.
					System.Xml.XmlNode node = xml.DocumentElement.SelectSingleNode("aa:SignatureValue", mgr);
					if ( node != null )
					{
						block.Signature = node.InnerXml;
					}
				}

				fileNode.Blocks.Add( block );
			}

			// Signer 2 follows the same steps as signer 1, reading its signature value from
			// fileName2 under the common data folder.
			if ( !string.IsNullOrEmpty( userId2) )
			{
				SignataireFichier block = new SignataireFichier();
				block.Issuer = issuer2;
				block.SerialNumber = serialNumber2;
				block.UserId = userId2;
				block.Parent  = fileNode;

				// Charger le fichier :
				System.Xml.XmlDocument xml = UbiFile.LoadXmlDocument( UbiApplicationData.CommonFolder + "\\" + fileName2 );
				
				if ( xml != null )
				{
					XmlNamespaceManager mgr = new XmlNamespaceManager(xml.NameTable);
					mgr.AddNamespace("aa", xml.DocumentElement.NamespaceURI);
					System.Xml.XmlNode node = xml.DocumentElement.SelectSingleNode("aa:SignatureValue", mgr);
					if ( node != null )
					{
						block.Signature = node.InnerXml;
					}
				}

				fileNode.Blocks.Add( block );
			}

			try
			{
				// Renders the report to PDF bytes. Failures here are logged and reported with the
				// signed file's name, and the preview URL is left as it was.
				SignaturePreuveHelper helper = new SignaturePreuveHelper(fileNode);
				byte[] result = helper.PrintToPdf();

				// Sauvegarde le fichier :
				String fileTemp = Path.GetTempFileName() + ".pdf";
				// Path.GetTempFileName creates a unique empty file, and the PDF is written to that
				// name with ".pdf" appended.
				UbiFile.SaveBinary(fileTemp, result );

				_signaturePreuve.UrlCmd = fileTemp;
			}
			catch (Exception e)
			{
				UbiLog.Debug(e);
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, string.Format(BkEBankEbicsStringsBase.ServiceViewFileError, fserviceName));
			}
		}
		#endregion

		#region _btnSignature_Click

		/// <summary>
		/// Opens the signature proof for exactly one selected row; selecting none or several rows
		/// does nothing.
		/// </summary>
		private void _btnSignature_Click(object sender, EventArgs e)
		{
			ArrayList arr = this._getSelectedItem();

			if (arr.Count == 1) // On pourrait en chaîner plusieurs...
			{
				BkEHistoriqueConnexion his = null;

				// On the backup page the row is a BkESauvegarde, which stores up to two signers in
				// flat fields.
				if ( this._currentPage == EbicsPageName.sauvegarde)
				{
					BkESauvegarde sauvegarde = (BkESauvegarde)arr[0];
					if ( sauvegarde != null)
					{
						this._afficheSignature( sauvegarde.HostId, sauvegarde.NomBanque, sauvegarde.NomBanque, sauvegarde.DateProtocole, sauvegarde.FileName,
							sauvegarde.OrderId, sauvegarde.PartnerId, sauvegarde.NomService, sauvegarde.TransactionId, sauvegarde.TypeFichier, sauvegarde.Nonce, null,
							sauvegarde.Issuer1, sauvegarde.Issuer2, sauvegarde.SerialNumber1, sauvegarde.SerialNumber2, sauvegarde.UserId1, sauvegarde.UserId2,
							sauvegarde.FileNameSignature1, sauvegarde.FileNameSignature2 );

						_signaturePreuve.FromPage = BkEBankEbicsStringsBase.NomGrpSauvegarde;
						_desktopService.DesktopManager.MainForm.activatePage("Preuve");
						return;
					}
				}
				else
				{
					// On other pages the row is treated as a connection history entry. Its
					// signatures list gives one or two signers, and only the first two are used.
					his = (BkEHistoriqueConnexion)arr[0];
					if ( his.Signature != null && his.Signature.Count > 0 )
					{
						if (his.Signature.Count == 1 )
						{
							this._afficheSignature(his.HostID, his.NomBanque, his.NomBanque, his.DateProtocole, his.FileName, 
								his.OrderId, his.PartnerID, his.NomService, his.TransactionId, his.TypeFichier, his.Nonce, null,
								his.Signature[0].Issuer, null, his.Signature[0].SerialNumber, null, his.Signature[0].UserID, null,
								his.Signature[0].FileSignature, null );
						}
						else
						{
							this._afficheSignature(his.HostID, his.NomBanque, his.NomBanque, his.DateProtocole, his.FileName, 
								his.OrderId, his.PartnerID, his.NomService, his.TransactionId, his.TypeFichier, his.Nonce, null,
								his.Signature[0].Issuer, his.Signature[1].Issuer, his.Signature[0].SerialNumber, his.Signature[1].SerialNumber, his.Signature[0].UserID, his.Signature[1].UserID,
								his.Signature[0].FileSignature, his.Signature[1].FileSignature );
						}
						_signaturePreuve.FromPage = BkEBankEbicsStringsBase.NomGrpJournal;
					}
					// The "Preuve" page is activated even when the entry has no signatures, in
					// which case the previous proof document stays loaded.
					_desktopService.DesktopManager.MainForm.activatePage("Preuve");
				}
			}
		}

		#endregion
		
		private void BkEBankEbicsPage_Enter(object sender, EventArgs e)
		{

		}

		#region CloseApplication

		/// <summary>
		/// Turns off auto-close and clears the pending-signature counter, then blocks the calling
		/// thread for 2 seconds.
		/// </summary>
		public override void CloseApplication()
		{
			_autoClose = false;
			_autoCloseSignature = 0;
			Thread.Sleep(2000);	// Attendre la fermeture des connexions.
		}
		#endregion

		#region PassWordNeed

		public override bool PassWordNeed()
		{
			return _serviceBank.NeedPassword;
		}
		#endregion


		#region _incrementBankOrder()
		
		/// <summary>
		/// Computes the next 4-character order id, working from the last character back and
		/// carrying left. Only the first four characters of order are read, so it must hold at
		/// least four. Example: "A001" becomes "A002". With "A009", the '9' becomes 'A' and
		/// carries, the '0' before it becomes '1' and stops the carry, giving "A01A". "ZZZZ" wraps
		/// to "0000".
		/// </summary>
		private string _incrementBankOrder(string order)
		{
			bool needNext = true;
			int cpt = 3;
			char[] cartab = new char[4];
			do
			{
				if (needNext)
					cartab[cpt] = _incrementCaractere(order[cpt], ref needNext);
				else
					cartab[cpt] = order[cpt];
				cpt--;
			}
			while (cpt >= 0);
			return new string(cartab);
		}

		/// <summary>
		/// '9' becomes 'A' and 'Z' becomes '0', and both ask for a carry. Any other character moves
		/// to the next code point without a carry.
		/// </summary>
		private char _incrementCaractere(char car, ref bool needNext)
		{
			char result = car;
			switch (result)
			{
				case '9':
					needNext = true;
					return 'A';
				case 'Z':
					needNext = true;
					return '0';
			}
			needNext = false;
			car = Convert.ToChar(Convert.ToInt16(car) + 1);
			return car;
		}

		#endregion		



		#region _hashAndSignData()

		/// <summary>
		/// Produces the signed data for the history entry's file and saves it under
		/// Banques\Signatures in the common data folder. It then records an A005 signature with the
		/// bank user's certificate issuer and serial number.
		/// </summary>
		private BkESignature _hashAndSignData(BkEServiceBank service, BkEHistoriqueConnexion his)
		{
			string filenameWithPath = "", localname = "", filenameExterne = "";

			byte[] _xmlrequest = Bizlog.Bank.ImplementObjectEbicsLocal.ImplementEbicsSigneData(service, his.FileName, null, ref filenameWithPath, ref localname, ref filenameExterne);

			// The name joins the history instance id, bank user id and order id. The record keeps
			// this relative path, which _afficheSignature later resolves against the common
			// folder.
			string fileNameSign = "Banques\\Signatures\\" + his.InstanceId.ToString() + "_" + service.BankEbics.UserID + "_" + his.OrderId + ".Sig";
			string newfilenameWithPath = UbiApplicationData.CommonFolder + "\\" + fileNameSign;

			UbiFile.SaveBinary(newfilenameWithPath, _xmlrequest);

			// Stores on the history entry the temporary file and local name returned by
			// ImplementEbicsSigneData.
			his.UpdateHistoriqueConnexionFileTemp(filenameWithPath, localname );

			BkESignature s = this._bkEManager.CreateSignature( his, service.BankEbics.UserID, fileNameSign, "A005", service.BankEbics.CertificatX509_A005.Issuer, service.BankEbics.CertificatX509_A005.SerialNumber, false, filenameExterne, null );

			return s;
		}

		#endregion

		#region _initialiseBanque()

		/// <summary>
		/// Runs the signer context initialisation for the bank's signer link and shows the returned
		/// message. Nothing happens when no link is found.
		/// </summary>
		private void _initialiseBanque()
		{
			BkEBankEbicsToSignataireLink t = _findBankSignataire();

			if (t != null)
			{
				string message = "";
				_bkEManager.ImplementEbicsContextInitialisationSignataire(t, null, ref message);
				UbiAlert.Information(message);
			}

		}
		#endregion

		#region _recupereNomFichierPresent
		/// <summary>
		/// Retourne une liste de fichier concordant avec la norme, le sens et le filtre.
		/// Si la norme correspond (*) ou le sens reception, le fichier donné est retourné
		/// </summary>
		/// <param name="service"></param>
		/// <param name="tabFileFound"></param>
		private void _recupereNomFichierPresent(BkEServiceBank service, ref string[] tabFileFound)
		{
			string fileName = service.CheminFichier;

			if (service.TypeFichier.TypeNorme == BkENormeTypeFichierEnum.All)
			{
				tabFileFound = new string[1];
				tabFileFound[0] = fileName;
			}
			else
			{
				// norme
				if (service.Mode == BkETypeSens.Emission)
				{
					// In emission mode with a file norm, CheminFichier is split into a directory
					// and a search pattern. For example, "C:\out\*.xml" returns the full path of
					// every .xml file in C:\out.
					string dir = Path.GetDirectoryName(fileName);
					string norme = Path.GetFileName(fileName);

					DirectoryInfo di = new DirectoryInfo(dir);
					FileInfo[] tabFiles = di.GetFiles(norme);

					// No match gives an empty array rather than null, so callers pass their null
					// check and send nothing.
					tabFileFound = new string[tabFiles.Length];
					int cpt = 0;
					foreach (FileInfo f in tabFiles)
					{
						tabFileFound[cpt] = f.FullName;
						cpt++;
					}
				}
				else
				{
					tabFileFound = new string[1];
					tabFileFound[0] = fileName;
				}
			}

		}
		
		#endregion


		#region ActionTransmettre

		/// <summary>
		/// Sends the selected rows, where the kind of rows depends on the page. Service rows are
		/// services, session rows are sessions or session services, and history and to-sign rows
		/// are connection history entries.
		/// </summary>
		public void ActionTransmettre(ArrayList arr, EbicsPageName currentPage, bool isCurrentGridSousGrid)
		{
			if (currentPage == EbicsPageName.service || (currentPage == EbicsPageName.none && isCurrentGridSousGrid == true))
			{
				int cpt = 0;
				foreach (BkEServiceBank t in arr)
				{
					bool isOk = true;

					if (t.Mode == BkETypeSens.Emission)
					{
						// A missing emission file is not sent. Instead a history entry is created
						// and marked as an error with code 999999.
						if (t.IsFileExist == false)
						{
							BkEHistoriqueConnexion his = null;
							his = _bkEManager.CreateHistoriqueConnexion(t, null, null, t.CheminFichier, t.Test, Guid.Empty);
							his.UpdateHistoriqueConnexion(t, BkEEtatTransfert.EnErreur, "999999 " + BkEBankEbicsStringsBase.ErrorCommunicationFileMissing, null, his.Test, his.TransactionId, null, null);
							isOk = false;
						}
						else if (t.IsEmptyFile == true)
						{
							// An empty emission file is sent only if the user confirms.
							if (UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, "Voulez-vous réellement télétransmettre un fichier vide à votre banque ?", true) == false)
								isOk = false;
						}
					}

					if (isOk)
					{
						string[] tabFileFound = null;
						this._recupereNomFichierPresent(t, ref tabFileFound);

						if (tabFileFound != null)
						{
							foreach (string FilesNames in tabFileFound)
							{
								// Waits 1.1 s before each file, so consecutive _manageOrderCom
								// calls start at least that far apart.
								Thread.Sleep(1100);
								this._manageOrderCom(t, null, null, null, FilesNames, t.Test, Guid.Empty);
							}
						}
					}
					cpt++;
				}

				// cpt counts every service in the loop, whether or not it was sent, so this
				// message appears only when arr is empty.
				if (cpt == 0)
				{
					UbiAlert.Information(ServiceCapabilities.Instance.FullApplicationName, "Une communication ne peut être lancée que sur des banques dont l'état est à HPB Response.");
					return;
				}
			}
			else if (currentPage == EbicsPageName.session)
			{
				if (isCurrentGridSousGrid == false)
				{
					// Holds the ids of services already handled, so a service shared by several
					// selected sessions is processed once.
					Hashtable ht = new Hashtable();
					foreach (BkESession t in arr)
					{
						foreach (BkESessionService sessionService in t.SessionService)
						{
							BkEServiceBank tService = sessionService.ServiceBank;

							if (ht.ContainsKey(tService.InstanceId) == false)
							{
								ht.Add(tService.InstanceId, null);
								// Emission services that use an external signer are not sent
								// inside a session; an error history entry with code 999996 is
								// recorded and added to the history grid.
								if (tService.Mode == BkETypeSens.Emission && tService.BankEbics.SignatureExterne == true)
								{
									BkEHistoriqueConnexion his = null;
									his = _bkEManager.CreateHistoriqueConnexion(tService, null, null, tService.CheminFichier, tService.Test, Guid.Empty);
									his.UpdateHistoriqueConnexion(tService, BkEEtatTransfert.EnErreur, "999996 " + BkEBankEbicsStringsBase.ErrorSignInSession, null, his.Test, his.TransactionId, null, null);
									_dataBinding.UpdateDataSource("Historique", his, null, _dataBinding.HistoriqueDataSource, null);
								}
								else
								{
									string[] tabFileFound = null;
									this._recupereNomFichierPresent(tService, ref tabFileFound);

									if (tabFileFound != null)
									{
										foreach (string FilesNames in tabFileFound)
										{
											Thread.Sleep(1100);
											this._manageOrderCom(tService, null, t, null, FilesNames, tService.Test, Guid.Empty);
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// In the session sub-grid the rows are session services and no duplicate check
					// is made, so each row is processed.
					foreach (BkESessionService sessionService in arr)
					{
						BkEServiceBank t = sessionService.ServiceBank;

						if (t.Mode == BkETypeSens.Emission && t.BankEbics.SignatureExterne == true)
						{
							BkEHistoriqueConnexion his = null;
							his = _bkEManager.CreateHistoriqueConnexion(t, null, null, t.CheminFichier, t.Test, Guid.Empty);
							his.UpdateHistoriqueConnexion(t, BkEEtatTransfert.EnErreur, "999996 " + BkEBankEbicsStringsBase.ErrorSignInSession, null, his.Test, his.TransactionId, null, null);
							_dataBinding.UpdateDataSource("Historique", his, null, _dataBinding.HistoriqueDataSource, null);
						}
						else
						{
							string[] tabFileFound = null;
							_recupereNomFichierPresent(t, ref tabFileFound);

							if (tabFileFound != null)
							{
								foreach (string FilesNames in tabFileFound)
								{
									Thread.Sleep(1100);
									this._manageOrderCom(t, null, sessionService.Session, null, FilesNames, t.Test, Guid.Empty);
								}
							}
						}
					}
				}
			}
			else if (currentPage == EbicsPageName.historique)
			{
				if (isCurrentGridSousGrid == false)
				{
					Hashtable ht = new Hashtable();
					foreach (BkEHistoriqueConnexion his in arr)
					{
						// Only entries that are neither accepted nor in progress are sent again,
						// and each service is sent at most once, with the entry's comment.
						if (his.EtatTransfert != BkEEtatTransfert.Accepte && his.EtatTransfert != BkEEtatTransfert.EnCours)
						{
							BkEServiceBank t = this._bkEManager.GetServiceBank(his.InstanceIdService);
							if (t != null)
							{
								if (ht.ContainsKey(t.InstanceId) == false)
								{
									ht.Add(t.InstanceId, null);
									string[] tabFileFound = null;
									this._recupereNomFichierPresent(t, ref tabFileFound);

									if (tabFileFound != null)
									{
										foreach (string FilesNames in tabFileFound)
										{
											Thread.Sleep(1100);
											this._manageOrderCom(t, null, null, his.Commentaire, FilesNames, t.Test, Guid.Empty);
										}
									}
								}
							}
						}
					}
				}
			}
			else if (currentPage == EbicsPageName.preparertosigne)
			{
				if (arr.Count > 0)
				{
					Hashtable ht = new Hashtable();
					foreach (BkEHistoriqueConnexion his in arr)
					{
						if (his.EtatTransfert != BkEEtatTransfert.Accepte && his.EtatTransfert != BkEEtatTransfert.EnCours)
						{
							BkEServiceBank t = this._bkEManager.GetServiceBank(his.InstanceIdService);
							if (t != null)
							{
								if (ht.ContainsKey(t.InstanceId) == false)
								{
									// Each eligible entry is handed to _manageOrderFromHistorique
									// together with its service, its comment and that service's
									// test flag.
									this._manageOrderFromHistorique(his, null, null, null, null, his.Commentaire, null, t.Test, Guid.Empty, t);
								}
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Disposes the designer components before calling the base dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
