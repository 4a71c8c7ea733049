/*
 * Runs the modal wizards that create or edit EBICS banks, their services and their certificates,
 * and writes the results back through the bank manager and the data binding. Each launcher builds
 * a wizard dialog over a handler and an ordered page list, then shows it over the main form. The
 * bank and service launchers read values back from the page objects they kept, and only after an
 * OK result. The two bank flows share one sequence: save the bank and its certificates through
 * CreateCertificatBank, set order identifiers, set the external-signature flag from the A005 key
 * provider, then rebuild services and H003 option parameters. FindFromList chooses a file type
 * when creating one by code yields nothing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;

using System.Windows.Forms;

using Eai.Services.BankEbics.Desktop;
using Eai.Services.BankEbics.Desktop.Wizard.Bank;
using Eai.Services.BankEbics.Desktop.Wizard.Certificate;
using Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac;
using Eai.Services.BankEbics.Desktop.Wizard.Services;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Model.Services;
using System.Security.Cryptography.X509Certificates;

using Ubiquis.Desktop.Wizard;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Eai.Services.BankEbics.Bizlog.Bank;
using System.Security.Cryptography;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Holds no fields, so no state survives between calls; every launcher receives the manager and
	/// binding it writes through.
	/// </summary>
	public static class BkEWizardLaunch
	{
        #region Création des Services à partir d'un HDT
		
        /// <summary>
        /// Shows a three-page service wizard for a bank and a file. On OK it creates one service
        /// per configuration-table row whose column 6 holds a non-empty string, then adds that
        /// service's H003 option parameters from the DataTable stored in column 12.
        /// </summary>
        public static void CreateServiceFromHDT(IBkEBankManager manager , BkEBankEbics bank , string fileName , RequeteTypeEnum requete , BkEManageDataBinding binding )
		{
			ServicesCreationHandler servicesCreationHandler = new ServicesCreationHandler();
			UbiWizardDialog ubiWizardDialog = null;
			UbiArrayList listOfPage = new UbiArrayList();
			ubiWizardDialog = new UbiWizardDialog( servicesCreationHandler );
			ubiWizardDialog.Text = BkEBankEbicsStringsBase.TitreAssistantGetService;
			ubiWizardDialog.Icon =  (Icon)ServiceCapabilities.Instance.ApplicationIcon;
			ubiWizardDialog.ShowInTaskbar = false;

			ServiceBeginPage servicesBeginPage = new ServiceBeginPage();
			// The configuration page keeps the manager, bank, file name and request type. Its
			// TableService is read after the dialog closes, so this local reference is what the
			// result comes from.
			ServiceConfigurationPage wizarServicesConfigPage = new ServiceConfigurationPage( manager , bank , fileName , requete);
            ServiceEndPage servicesEndPage = new ServiceEndPage();
			
			listOfPage.Add(servicesBeginPage);
			listOfPage.Add(wizarServicesConfigPage);
			listOfPage.Add(servicesEndPage);
			
			ubiWizardDialog.Pages = listOfPage;
			
			// Nothing is saved unless the user finishes with OK; cancelling leaves the bank
			// untouched.
			if(ubiWizardDialog.ShowDialog(EaiMainForm.MainForm) == DialogResult.OK)
			{
				DataTable table = wizarServicesConfigPage.TableService;
				foreach(DataRow row in table.Rows)
				{
					BkEServiceBank servicebank = null;
					// The empty catch means an exception in one row, for example text that
					// bool.Parse rejects, drops the rest of that row's work while later rows are
					// still processed. A service created before the failure is kept.
					try
					{
						// Rows with DBNull or an empty string in column 6 are skipped, and the
						// (string) cast requires that column to hold a string.
						if (row[6] != DBNull.Value && !string.IsNullOrEmpty((string)row[6]))
						{
							// Column 4 equal to Emission gives BkETypeSens.Emission, and any other
							// text gives Reception. Columns 7, 9, 10 and 11 must read as true or
							// false in any case for bool.Parse.
							servicebank = bank.CreateServiceBank( 
								row[3].ToString() ,
                                row[2].ToString(),
								row[6].ToString() , 
								row[0].ToString() , 
								bool.Parse( row[7].ToString() ) , 
								row[4].ToString() == "Emission" ? BkETypeSens.Emission : BkETypeSens.Reception  ,
								row[8].ToString() , 
                                bool.Parse( row[9].ToString()), 
                                null, 
                                bool.Parse( row[10].ToString() ) ,
								bool.Parse( row[11].ToString() ), 
                                2, false );
							if ( servicebank != null )
							{
								binding.UpdateDataSource( "ServiceBank" , servicebank , bank , binding.ServiceDataSource , binding.BankDataSource);
							}
							// A DBNull in column 12 makes this cast throw, and the catch then
							// skips the parameters for this row.
							DataTable tableparamopt = (DataTable) row[12];
							if ( tableparamopt != null)
							{
								// nopt numbers the parameters in row order from 0, so a three-row
								// table gives positions 0, 1 and 2.
								int nopt = 0;
								foreach ( DataRow r in tableparamopt.Rows)
								{
									// Column 2 equal to "0" keeps NonModifiable; any other text,
									// including an empty one, gives Modifiable.
									BkETypeParamOptionH003Valeur value = BkETypeParamOptionH003Valeur.NonModifiable ;
									if ( r[2].ToString() != "0" )
									{
										value = BkETypeParamOptionH003Valeur.Modifiable ;
									}
									manager.CreateParamOptionH003Service( servicebank , row[1].ToString() , value , r[3].ToString() , nopt );
									nopt ++ ;
								}
								tableparamopt.Dispose() ;
							}
						}
					}
					catch 
					{
					}
				}
				// The configuration table is disposed only after every row and its nested column
				// 12 table have been processed.
				table.Dispose() ;
			}
		}
		#endregion 
		#region Création de la banque
		
        /// <summary>
        /// Entry point from bank information. If a bank with the same CodeBank already exists, it
        /// hands over to the modification overload. Otherwise it runs a six-page creation wizard
        /// and, on OK, creates the bank, its certificates, its services and its bank-level H003
        /// parameters.
        /// </summary>
        public static void LaunchWizardBank(IBkEBankManager manager , Eai.Services.BankEbics.Protocol.BankEbicsInfo info , BkEManageDataBinding binding )
		{
            string loggerId = "DEF BK EB";
			UbiLog.Info(loggerId , "Nom bk" + info.NomBanque + "Code Bank : " + info.CodeBanque + " Code BIC : " + info.CodeBic );
			// The filter is built as text with the code quoted by UbiString.Quote. When several
			// banks match, only the first is used.
			UbiList<BkEBankEbics> banks = manager.GetAllBankEbics().SuchThat("CodeBank = " + UbiString.Quote(info.CodeBanque ));
			BkEBankEbics modifiedBank = null;
			if ( banks.Count > 0 )
			{
				modifiedBank = banks[0];
			}
			if ( modifiedBank != null )
			{
				UbiLog.Info(loggerId , "Modification de banque" );
				LaunchWizardBank(manager ,  modifiedBank , binding );
			}
			else
			{
				UbiLog.Info(loggerId , "Création de banque" );
				
				// modifiedBank is always null in this branch, so the handler starts with no
				// existing bank.
				BkEWizardCreationBankHandler wizardBankHandler = new BkEWizardCreationBankHandler( manager , modifiedBank );
				
				UbiWizardDialog  wizarDialog = new UbiWizardDialog(wizardBankHandler);
				wizarDialog.Icon = (Icon)ServiceCapabilities.Instance.ApplicationIcon;
				wizarDialog.Text = BkEBankEbicsStringsBase.TitreAssistantCreateBankService;
				wizarDialog.ShowInTaskbar = false;
				UbiArrayList listOfPage = new UbiArrayList();
                BkEWizardBankEbcisBegin wzBegin = new BkEWizardBankEbcisBegin( wizardBankHandler );
				// The information page is prefilled with the name, bank code and BIC from info. It
				// is passed to the security and service-list pages so they can read what the user
				// entered earlier.
				BkEWizardBankRens wzRens = new BkEWizardBankRens( wizardBankHandler, info.NomBanque , info.CodeBanque , info.CodeBic );
                CertificateInformationPage wzCertif = new CertificateInformationPage(wizardBankHandler);
				BkEWizardBankSecu wzSecu = new BkEWizardBankSecu(wizardBankHandler , wzRens );
				BkEWizardBankListService WzList = new BkEWizardBankListService(manager , wzRens , wzSecu );
                BkEWizardBankEbicsEnd wzEnd = new BkEWizardBankEbicsEnd();
				
					listOfPage.Add(wzBegin);
					listOfPage.Add(wzRens);
					listOfPage.Add(wzCertif);
					listOfPage.Add(wzSecu);
					listOfPage.Add(WzList);
					listOfPage.Add(wzEnd);

					wizarDialog.Pages = listOfPage;
					
				// Everything below reads from wzRens, wzSecu and WzList, which is why these pages
				// are kept in locals as well as in the page list.
				if(wizarDialog.ShowDialog(EaiMainForm.MainForm) == DialogResult.OK)
				{
					BkECertificatX509 certX002 = null;
					BkECertificatX509 certE002 = null;
					BkECertificatX509 certA005 = null;
					// The three certificate arguments are null at creation. Certificates are
					// attached afterwards, one at a time, and only for the values the security
					// page supplied.
					modifiedBank = manager.CreateBankEbics( 
						wzRens.BankVisuelRensGeneral.Code ,
						wzRens.BankVisuelRensGeneral.Contact ,
						wzRens.BankVisuelRensIdEbics.HostID , 
						wzRens.BankVisuelRensGeneral.Nom , 
						wzRens.BankVisuelRensIdEbics.PartnerID ,
						wzRens.BankVisuelRensIdEbics.Url , 
						wzRens.BankVisuelRensIdEbics.UserID , 
						null , null , null , 
						wzSecu.BankVisuelEtat.BankStatus ,
						wzSecu.BankVisuelEtat.CountryCode
						 );
					if ( wzSecu.BankVisuelSecurite.CertValueX != null )
					{
						certX002 = CreateCertificatBank( manager ,  modifiedBank , modifiedBank.CertificatX509_X002 , wzSecu.BankVisuelSecurite.CertValueX );
						modifiedBank.UpdateBankEbicsCertificat( BkETypeCertificat.X002 , certX002 );
					}
					if ( wzSecu.BankVisuelSecurite.CertValueE != null )
					{
						certE002 = CreateCertificatBank( manager ,  modifiedBank , modifiedBank.CertificatX509_E002 , wzSecu.BankVisuelSecurite.CertValueE );
						modifiedBank.UpdateBankEbicsCertificat( BkETypeCertificat.E002 , certE002 );
					}
					if ( wzSecu.BankVisuelSecurite.CertValueA != null )
					{
						certA005 = CreateCertificatBank( manager ,  modifiedBank , modifiedBank.CertificatX509_A005 , wzSecu.BankVisuelSecurite.CertValueA );
						modifiedBank.UpdateBankEbicsCertificat( BkETypeCertificat.A005 , certA005 );
					}
					// Order identifiers are written only when at least one order id, the PSR or
					// the country code is non-empty, or when UseRSA or UseSSL3 is set.
					// OrderIdTransfert is passed before OrderPSR, which differs from the order of
					// the test.
					if ( !string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdINI)
						||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdHIA)
						||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdHPB)
						||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderPSR)
                        || wzSecu.BankVisuelEtat.UseRSA  ||  wzSecu.BankVisuelEtat.UseSSL3 || !string.IsNullOrEmpty( wzSecu.BankVisuelEtat.CountryCode ) 
						||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdTransfert))
					{
						modifiedBank.SetOrderIdBank(wzSecu.BankVisuelEtat.OrderIdINI,
							wzSecu.BankVisuelEtat.OrderIdHIA,
							wzSecu.BankVisuelEtat.OrderIdHPB , 
							wzSecu.BankVisuelEtat.OrderIdTransfert ,
							wzSecu.BankVisuelEtat.OrderPSR, 
							wzSecu.BankVisuelEtat.UseRSA,null, null ,wzSecu.BankVisuelEtat.CountryCode, wzSecu.BankVisuelEtat.UseSSL3 );
					}
	                

					// The A005 certificate value is looked up by serial number and store. When
					// none is found, the external-signature flag is left as it is.
					BkCertificatValue certValue = ManageCertificatLocal.GetCertificatValue( certA005.SerialNumber , certA005.Store ) ;
					if (certValue != null)
					{
						X509Certificate2 certif = ( X509Certificate2 ) ManageCertificatLocal.GetX509Certificat(certA005.SerialNumber , certA005.Store ) ;
						// Only a certificate with a private key held by an
						// RSACryptoServiceProvider is examined. Any other key type makes the
						// as-cast yield null and skips the update.
						if (certif.HasPrivateKey)
						{
							RSACryptoServiceProvider rsaProvidere = certif.PrivateKey as RSACryptoServiceProvider;
							if ( rsaProvidere != null )
							{
								// A private key whose provider name does not contain "MICROSOFT"
								// (any case) is treated as an external signature device: the
								// public certificate alone is exported to a .bin file named from
								// the serial number plus the provider name, and the bank records
								// that path. A key with no provider name (Mono's) is a local one.
								if (rsaProvidere.CspKeyContainerInfo.ProviderName != null && rsaProvidere.CspKeyContainerInfo.ProviderName.ToUpper().IndexOf("MICROSOFT") < 0)
								{
									// For serial 0A1B and provider name ProvX, the path ends in
									// Banques\certificat\0A1BProvX.bin under the common
									// application folder.
									string fileExport = UbiApplicationData.CommonFolder + @"\" + @"Banques\certificat\" + certif.SerialNumber + rsaProvidere.CspKeyContainerInfo.ProviderName + ".bin";
									UbiFile.SaveBinary(fileExport,certif.Export(X509ContentType.Cert));
									modifiedBank.UpdateBankSignatureExterne( true , fileExport ) ;
								}
								else
								{
									modifiedBank.UpdateBankSignatureExterne( false , "" ) ;
								}
							}							
						}
					}
					if ( modifiedBank != null )
					{
						// The bank is added to the bank data source with no parent; each service
						// added next passes it as its parent.
						binding.UpdateDataSource("Bank" , modifiedBank , null , binding.BankDataSource , null );
					}
					// Each list item describes one service by sub-item index: 1 is the request
					// number, 2 the label, and 0 and 3 are further text arguments. Sub-items 4, 5,
					// 9 and 10 are booleans, and the Tag of 12 holds the service's H003 option
					// table.
					foreach ( ListViewItem item in WzList.ListService )
					{
						// The label lookup must return at least one file type, because
						// list[0].NomMdp is read when the service is created.
						UbiList<BkETypeFichier> list = manager.GetTypeFichierByLabelCFonb((string) item.SubItems[2].Text);
						bool etat = bool.Parse((string) item.SubItems[4].Text);
						bool transfert = bool.Parse((string) item.SubItems[5].Text);
						bool CaractereSpeciaux = bool.Parse((string) item.SubItems[9].Text);
						string nourequete = (string) item.SubItems[1].Text ;
						string libelle = (string) item.SubItems[2].Text;
						bool Pool = bool.Parse((string) item.SubItems[10].Text);
						// A file type is first created from the request number, HostID and label.
						// When that returns null, FindFromList chooses one of the label matches,
						// using HostID as the code to compare.
						BkETypeFichier typeFichier = manager.CreateTypeFichierByCodeBy( nourequete , modifiedBank.HostID , libelle  );
						if ( typeFichier == null )
						{
							typeFichier = FindFromList( list , modifiedBank.HostID );
						}
						// Every service from this wizard is created with direction Reception.
						BkEServiceBank servicebank = modifiedBank.CreateServiceBank( 
							(string) item.SubItems[0].Text , 
							libelle , 
							(string) item.SubItems[3].Text , 
							nourequete , 
							etat ,
							 BkETypeSens.Reception  ,
							list[0].NomMdp , 
							transfert , 
							typeFichier, 
							CaractereSpeciaux, Pool, 
                            2, false );
						if ( servicebank != null )
						{
							binding.UpdateDataSource( "ServiceBank" , servicebank , modifiedBank , binding.ServiceDataSource , binding.BankDataSource);
						}
						DataTable tableparamopt = (DataTable) item.SubItems[12].Tag;
						if ( tableparamopt != null)
						{
							int nopt = 0;
							foreach ( DataRow r in tableparamopt.Rows)
							{
								BkETypeParamOptionH003Valeur value = BkETypeParamOptionH003Valeur.NonModifiable ;
								if ( r[2].ToString() != "0" )
								{
									value = BkETypeParamOptionH003Valeur.Modifiable ;
								}
								// Parameters use the same rule as the file-based services: rows
								// take positions 0, 1, 2 and so on, and column 2 equal to "0"
								// means NonModifiable.
								manager.CreateParamOptionH003Service( servicebank , r[1].ToString() , value , r[3].ToString() , nopt );
								nopt ++ ;
							}
							tableparamopt.Dispose() ;
						}
					}
					// When the security page produced a bank-level table, all existing bank H003
					// parameters are deleted before its rows are added, so the table replaces them
					// rather than extending them.
					if ( wzSecu.BankVisuelEtat.TableOptionParamH003 != null)
					{
						//Suppression des param des Hdr
						foreach ( BkEParamOptionH003 param in modifiedBank.ParamOptionH003 )
						{
							manager.DeleteParamOptionH003( param ) ;
						}

						//Ajout des nouveau param Hdr
						int nopt = 0;
						foreach ( DataRow r in wzSecu.BankVisuelEtat.TableOptionParamH003.Rows)
						{
							BkETypeParamOptionH003Valeur value = BkETypeParamOptionH003Valeur.NonModifiable ;
							if ( r[2].ToString() != "0" )
							{
								value = BkETypeParamOptionH003Valeur.Modifiable ;
							}
							manager.CreateParamOptionH003Bank( modifiedBank , r[1].ToString() , value , r[3].ToString() , nopt );
							nopt ++ ;
						}
						wzSecu.BankVisuelEtat.TableOptionParamH003.Dispose() ;
					}
				}				
			}

		}
		
		#endregion
		#region Modification d'une Banque
		
        /// <summary>
        /// Edit overload, also reached with a null bank. It shows the same six pages with the
        /// handler built on that bank. On OK it updates or creates the bank, brings its services in
        /// line with the list page, and rewrites the H003 parameters.
        /// </summary>
        public static void LaunchWizardBank(IBkEBankManager manager , BkEBankEbics bank , BkEManageDataBinding binding)
		{
			BkEWizardCreationBankHandler wizardBankHandler = new BkEWizardCreationBankHandler( manager , bank );

			UbiWizardDialog  wizarDialog = new UbiWizardDialog(wizardBankHandler);
			wizarDialog.Icon = (Icon)ServiceCapabilities.Instance.ApplicationIcon;
			wizarDialog.Text = BkEBankEbicsStringsBase.TitreAssistantCreateBankService;
			wizarDialog.ShowInTaskbar = false;
			UbiArrayList listOfPage = new UbiArrayList();

			listOfPage.Add(new BkEWizardBankEbcisBegin( wizardBankHandler ));
			BkEWizardBankRens wzRens= new BkEWizardBankRens( wizardBankHandler );
			listOfPage.Add( wzRens ) ;
			listOfPage.Add(new CertificateInformationPage(wizardBankHandler));
            BkEWizardBankSecu wzSecu = null;
			wzSecu = new BkEWizardBankSecu(  wizardBankHandler , wzRens );
            BkEWizardBankListService WzList = new BkEWizardBankListService( manager , wzRens , wzSecu );
            BkEWizardBankEbicsEnd wzEnd = new BkEWizardBankEbicsEnd();
			// Preloading happens only for an existing bank, and before the dialog is shown.
			if (bank != null)
			{
				// Chargement de l'ancien file type 
				WzList.LoadOldFileType(bank);			
			}
			
			listOfPage.Add(wzSecu);
			listOfPage.Add(WzList);
			listOfPage.Add(wzEnd);

			wizarDialog.Pages = listOfPage;

			BkECertificatX509 oldCertX002 = null;
			BkECertificatX509 oldCertE002 = null;
			BkECertificatX509 oldCertA005 = null;
            

			if(wizarDialog.ShowDialog(EaiMainForm.MainForm) == DialogResult.OK)
			{
				if ( bank != null )
				{
					// All three certificates go through CreateCertificatBank. It returns null when
					// the page gave no value or when the handle text equals the stored Id, and
					// that result is what UpdateBankData receives.
					oldCertX002 = CreateCertificatBank( manager , bank , bank.CertificatX509_X002 , wzSecu.BankVisuelSecurite.CertValueX ) ;
					oldCertE002 = CreateCertificatBank( manager , bank , bank.CertificatX509_E002 , wzSecu.BankVisuelSecurite.CertValueE ) ;
					oldCertA005 = CreateCertificatBank( manager , bank , bank.CertificatX509_A005 , wzSecu.BankVisuelSecurite.CertValueA ) ;
                    bank.UpdateBankData(wzRens.BankVisuelRensGeneral.Code , 
						wzRens.BankVisuelRensGeneral.Contact , 
						wzRens.BankVisuelRensIdEbics.HostID , 
						wzRens.BankVisuelRensGeneral.Nom , 
						wzRens.BankVisuelRensIdEbics.PartnerID , 
						wzRens.BankVisuelRensIdEbics.Url , 
						wzRens.BankVisuelRensIdEbics.UserID , 
						wzSecu.BankVisuelEtat.BankStatus , 
						oldCertE002 , oldCertX002 , oldCertA005 , null , null , 
						null , wzSecu.BankVisuelEtat.CountryCode	);					
				}
				else
				{
					 // Without a bank, this mirrors the creation overload, except that the bank is
					 // bound here, before any service is handled.
					 bank = manager.CreateBankEbics( 
						wzRens.BankVisuelRensGeneral.Code ,
						wzRens.BankVisuelRensGeneral.Contact ,
						wzRens.BankVisuelRensIdEbics.HostID , 
						wzRens.BankVisuelRensGeneral.Nom , 
						wzRens.BankVisuelRensIdEbics.PartnerID ,
						wzRens.BankVisuelRensIdEbics.Url , 
						wzRens.BankVisuelRensIdEbics.UserID , 
						null , null , null , 
						wzSecu.BankVisuelEtat.BankStatus  ,
						wzSecu.BankVisuelEtat.CountryCode
						 );
					if ( wzSecu.BankVisuelSecurite.CertValueX != null )
					{
						oldCertX002 = CreateCertificatBank( manager ,  bank , bank.CertificatX509_X002 , wzSecu.BankVisuelSecurite.CertValueX );
						bank.UpdateBankEbicsCertificat( BkETypeCertificat.X002 , oldCertX002 );
					}
					if ( wzSecu.BankVisuelSecurite.CertValueE != null )
					{
						oldCertE002 = CreateCertificatBank( manager ,  bank , bank.CertificatX509_E002 , wzSecu.BankVisuelSecurite.CertValueE );
						bank.UpdateBankEbicsCertificat( BkETypeCertificat.E002 , oldCertE002 );
					}
					if ( wzSecu.BankVisuelSecurite.CertValueA != null )
					{
						oldCertA005 = CreateCertificatBank( manager ,  bank , bank.CertificatX509_A005 , wzSecu.BankVisuelSecurite.CertValueA );
						bank.UpdateBankEbicsCertificat( BkETypeCertificat.A005 , oldCertA005 );
					}
					if ( bank != null )
					{
						binding.UpdateDataSource("Bank" , bank , null , binding.BankDataSource , null );
					}
				}
				if ( !string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdINI)
					||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdHIA)
					||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdHPB)
					||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderPSR)
                    || wzSecu.BankVisuelEtat.UseRSA  ||  wzSecu.BankVisuelEtat.UseSSL3 || !string.IsNullOrEmpty( wzSecu.BankVisuelEtat.CountryCode ) 
					||!string.IsNullOrEmpty(wzSecu.BankVisuelEtat.OrderIdTransfert))
				{
					bank.SetOrderIdBank(wzSecu.BankVisuelEtat.OrderIdINI,
						wzSecu.BankVisuelEtat.OrderIdHIA,
						wzSecu.BankVisuelEtat.OrderIdHPB , 
						wzSecu.BankVisuelEtat.OrderIdTransfert ,
						wzSecu.BankVisuelEtat.OrderPSR, 
						wzSecu.BankVisuelEtat.UseRSA,null, null ,wzSecu.BankVisuelEtat.CountryCode , wzSecu.BankVisuelEtat.UseSSL3 );
				}
                // oldCertA005 holds whatever CreateCertificatBank returned for A005 in this call.
                BkCertificatValue certValue = ManageCertificatLocal.GetCertificatValue( oldCertA005.SerialNumber , oldCertA005.Store ) ;
				if (certValue != null)
				{
					X509Certificate2 certif = ( X509Certificate2 ) ManageCertificatLocal.GetX509Certificat(oldCertA005.SerialNumber , oldCertA005.Store ) ;
					if (certif.HasPrivateKey)
					{
						RSACryptoServiceProvider rsaProvidere = certif.PrivateKey as RSACryptoServiceProvider;
						if ( rsaProvidere != null )
						{
							// Applies the same provider-name test and export path as the creation
							// overload.
							if (rsaProvidere.CspKeyContainerInfo.ProviderName != null && rsaProvidere.CspKeyContainerInfo.ProviderName.ToUpper().IndexOf("MICROSOFT") < 0)
							{
								string fileExport = UbiApplicationData.CommonFolder + @"\" + @"Banques\certificat\" + certif.SerialNumber + rsaProvidere.CspKeyContainerInfo.ProviderName + ".bin";
								UbiFile.SaveBinary(fileExport,certif.Export(X509ContentType.Cert));
								bank.UpdateBankSignatureExterne( true , fileExport ) ;
							}
							else
							{
								bank.UpdateBankSignatureExterne( false , "" ) ;
							}
						}							
					}
				}
                // Suppression des services supprimé
				ArrayList services = new ArrayList() ;
				// A current service is kept when some list item's sub-item 8 equals its InstanceId
				// text, which sets supprime to true. Services with no match are collected for
				// deletion and removed from the binding.
				foreach (BkEServiceBank serviceCur in bank.ServiceBank ) 
				{
					bool supprime = false ;
					foreach ( ListViewItem item in WzList.ListService )
					{
						if ( !string.IsNullOrEmpty((string) item.SubItems[8].Text) )
						{
							if ( ((string) item.SubItems[8].Text) == serviceCur.InstanceId.ToString() )
							{
								supprime = true ;
								break;
							}
						}
					}
					if ( !supprime )
					{
						services.Add( serviceCur ) ;
						binding.DeleteElementDataSource("ServiceBank", serviceCur , serviceCur.BankEbics , binding.ServiceDataSource , binding.BankDataSource);
					}
				}

				// Services are deleted in one call. Every session then left with no SessionService
				// entry is deleted, and it is removed from the binding only when DeleteSession
				// returns true.
				if (services.Count > 0 )
				{
					manager.DeleteServiceBank(services) ;

					UbiList<BkESession> listSession = manager.GetAllSessions() ;
					foreach (BkESession sessionCur in listSession )
					{
						if ( ( sessionCur.SessionService.Count == 0 ) && (manager.DeleteSession( sessionCur ) ) )
						{
							binding.DeleteElementDataSource("Session", sessionCur , null , binding.SessionDataSource , null );
						}
					}
				}

				// This loop runs after the deletions, so the services it creates are never
				// considered for removal. Sub-item 7 selects the action: Add creates a service,
				// Modify updates the service whose Guid is in sub-item 8, and any other text
				// leaves servicebank null.
				foreach ( ListViewItem item in WzList.ListService )
				{
					UbiList<BkETypeFichier> list = manager.GetTypeFichierByLabelCFonb((string) item.SubItems[2].Text);
					bool etat = bool.Parse((string) item.SubItems[4].Text);
					bool transfert = bool.Parse((string) item.SubItems[5].Text);
					string nourequete = (string) item.SubItems[1].Text ;
					string libelle = (string) item.SubItems[2].Text;
					bool CaractereSpeciaux = false ;
					bool Pool = false ;
					CaractereSpeciaux = bool.Parse((string) item.SubItems[9].Text);
					Pool = bool.Parse((string) item.SubItems[10].Text);
					BkETypeFichier typeFichier = manager.CreateTypeFichierByCodeBy( nourequete , bank.HostID , libelle  );
					if ( typeFichier == null )
					{
						typeFichier = FindFromList( list , bank.HostID );
					}
					BkEServiceBank servicebank = null;
					if (item.SubItems[7].Text.Equals("Add"))
					{
						// Sub-item 6 equal to Reception gives Reception; any other text gives
						// Emission.
						servicebank = bank.CreateServiceBank( 
							(string) item.SubItems[0].Text , 
							libelle , 
							(string) item.SubItems[3].Text , 
							nourequete , 
							etat ,
							(((string) item.SubItems[6].Text) == "Reception") ? BkETypeSens.Reception : BkETypeSens.Emission  ,
							list[0].NomMdp , 
							transfert , 
							typeFichier, 
							CaractereSpeciaux, Pool, 2, false);
						if ( servicebank != null )
						{
							binding.UpdateDataSource( "ServiceBank" , servicebank , bank , binding.ServiceDataSource , binding.BankDataSource);
						}
					}
					else if (item.SubItems[7].Text.Equals("Modify"))
					{
						// new Guid throws on text that is not a Guid, so a Modify item must carry
						// a valid id in sub-item 8.
						servicebank = manager.GetServiceBank(new Guid((string) item.SubItems[8].Text));
						// An update passes null as the file type and keeps the service's current
						// AddCrLfCFonb value.
						servicebank = servicebank.UpdateServiceBank(
							(string) item.SubItems[0].Text , 
							libelle , 
							(string) item.SubItems[3].Text , 
							nourequete , 
							etat ,
							(((string) item.SubItems[6].Text) == "Reception") ? BkETypeSens.Reception : BkETypeSens.Emission  ,
							list[0].NomMdp , 
							transfert , 
							null,CaractereSpeciaux, Pool, servicebank.AddCrLfCFonb);
						if ( servicebank != null )
						{
							binding.UpdateDataSource( "ServiceBank" , servicebank , servicebank.BankEbics , binding.ServiceDataSource , binding.BankDataSource);
						}
					}
					// The service's existing H003 parameters are deleted before the table rows are
					// added again from position 0, so the table replaces them.
					DataTable tableparamopt = (DataTable) item.SubItems[12].Tag;
					if ( tableparamopt != null)
					{
						foreach ( BkEParamOptionH003 param in servicebank.ParamOptionH003 )
						{
							manager.DeleteParamOptionH003( param ) ;
						}
						int nopt = 0;
						foreach ( DataRow r in tableparamopt.Rows)
						{
							BkETypeParamOptionH003Valeur value = BkETypeParamOptionH003Valeur.NonModifiable ;
							if ( r[2].ToString() != "0" )
							{
								value = BkETypeParamOptionH003Valeur.Modifiable ;
							}
							manager.CreateParamOptionH003Service( servicebank , r[1].ToString() , value , r[3].ToString() , nopt );
							nopt ++ ;
						}
						tableparamopt.Dispose() ;
					}
				}
				// The bank-level parameter table is handled the same way: existing entries are
				// deleted, then rows are added from position 0.
				if ( wzSecu.BankVisuelEtat.TableOptionParamH003 != null)
				{
					//Suppression des param des Hdr
					foreach ( BkEParamOptionH003 param in bank.ParamOptionH003 )
					{
						manager.DeleteParamOptionH003( param ) ;
					}

					//Ajout des nouveau param Hdr
					int nopt = 0;
					foreach ( DataRow r in wzSecu.BankVisuelEtat.TableOptionParamH003.Rows)
					{
						BkETypeParamOptionH003Valeur value = BkETypeParamOptionH003Valeur.NonModifiable ;
						if ( r[2].ToString() != "0" )
						{
							value = BkETypeParamOptionH003Valeur.Modifiable ;
						}
						manager.CreateParamOptionH003Bank( bank , r[1].ToString() , value , r[3].ToString() , nopt );
						nopt ++ ;
					}
					wzSecu.BankVisuelEtat.TableOptionParamH003.Dispose() ;
				}
				
			}
		}
		/// <summary>
		/// Chooses a file type for a code. An empty list gives null, and a single entry is returned
		/// whatever its CodeBic. Otherwise the first entry whose CodeBic equals the code, ignoring
		/// case, wins. Failing that, the last entry with CodeBic ZZZZZZZZ is returned, or null if
		/// there is none. For entries AAAA and ZZZZZZZZ, code aaaa returns AAAA and code XYZ
		/// returns the ZZZZZZZZ entry.
		/// </summary>
		public static BkETypeFichier FindFromList(UbiList<BkETypeFichier> list , string codebic )
		{
			if ( list.Count == 0 )
			{
				return null ;
			}
			if ( list.Count == 1 )
			{
				return list[0];
			}
			BkETypeFichier fichierall = null ;
			foreach( BkETypeFichier elem in list)
			{
				if (elem.CodeBic.Equals(codebic,StringComparison.InvariantCultureIgnoreCase) )
				{
					return elem;
				}
				// The fallback comparison is exact and case-sensitive, unlike the match above.
				if ( elem.CodeBic == "ZZZZZZZZ" )
				{
					fichierall = elem ;
				}
			}
			return fichierall ;
		}

		#endregion
		#region Creation des session
		
        /// <summary>
        /// Shows a wizard over a services handler with an empty page list and no title. Setup
        /// exceptions are printed to the console, the dialog is shown afterwards in either case,
        /// and its result is not used.
        /// </summary>
        public static void LaunchWizardSession()
		{
			ServicesCreationHandler servicesCreationHandler = new ServicesCreationHandler();
			UbiWizardDialog ubiWizardDialog = null;
			try
			{
				UbiArrayList listOfPage = new UbiArrayList();
				ubiWizardDialog = new UbiWizardDialog( servicesCreationHandler );
				ubiWizardDialog.Icon =  (Icon)ServiceCapabilities.Instance.ApplicationIcon;
				ubiWizardDialog.ShowInTaskbar = false;
				ubiWizardDialog.Pages = listOfPage;
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex);
			}
			ubiWizardDialog.ShowDialog(EaiMainForm.MainForm);
		}
		#endregion 
        #region Création des certificats
		
        /// <summary>
        /// Turns a certificate value into a stored BkECertificatX509 and returns null when there is
        /// no new value. With an old record, it updates that record, keeping its role, only when
        /// the new handle text differs from oldCertif.Id. Without an old record, it creates one
        /// with role E002.
        /// </summary>
        public static BkECertificatX509 CreateCertificatBank(IBkEBankManager manager , BkEBankEbics banque  , BkECertificatX509 oldCertif, BkCertificatValue newCertificat )
		{
			if ( newCertificat == null )
			{
				return null ;
			}
            // Handle is the native context pointer of this instance, not a value derived from the
            // certificate content.
            X509Certificate2 certVisu = new X509Certificate2(newCertificat.Certificat );
			if ( oldCertif != null )
			{
			    // When the handle text matches, control falls through to the final return and
			    // gives null, not the old record.
			    if(certVisu.Handle.ToString()!= oldCertif.Id)
				{
					return oldCertif.UpdateCertificatX509(
						banque.InstanceId, 
						certVisu.Handle.ToString() , 
						new UbiDate( certVisu.NotAfter ), 
						certVisu.Issuer , 
						new UbiDate( certVisu.NotBefore ) , 
						oldCertif.Role , 
						newCertificat.Store ,
						newCertificat.SerialNumber ) ; 
				}				 
			}
			else
			{
				// Here the dates and issuer come from newCertificat, while the update branch takes
				// them from the parsed certificate.
				return manager.CreateCertificatX509(
					banque , 
					certVisu.Handle.ToString() , 
					new UbiDate( newCertificat.NotAfter ), 
					newCertificat.Issuer , 
					new UbiDate( newCertificat.NotBefore ) , 
					BkETypeCertificat.E002 , 
					newCertificat.Store ,
					newCertificat.SerialNumber ) ; 
			}
			return null ;
		}		
		#endregion
        #region Telbac
		
        /// <summary>
        /// Runs a four-page wizard over a Telbac data handler built from the manager and binding.
        /// Nothing is written here after the dialog closes, and the dialog result is ignored.
        /// </summary>
        public static void CreateFromTelbac( IBkEBankManager manager , BkEManageDataBinding binding )
		{
			// The using block disposes the handler once the dialog closes. It also disposes it at
			// once when OnDataBaseError is set, in which case no dialog is shown.
			using ( BkEWizardGetDataTelbacHandler wizardBankHandler = new BkEWizardGetDataTelbacHandler( manager , binding ) )
			{
				if (wizardBankHandler.OnDataBaseError  ) 
				{
					return ;
				}
				UbiWizardDialog  wizarDialog = null;
				UbiArrayList listOfPage = new UbiArrayList();
            
				wizarDialog = new UbiWizardDialog(wizardBankHandler);
				wizarDialog.Text = BkEBankEbicsStringsBase.TitreAssistantFromTelbac ;
				wizarDialog.Icon = (Icon)ServiceCapabilities.Instance.ApplicationIcon;
				wizarDialog.ShowInTaskbar = false;

				BkEWizardGetDataTelbacBegin wzBegin = new BkEWizardGetDataTelbacBegin();
				BkEWizardGetDataTelbacPageBankService wzRens = new BkEWizardGetDataTelbacPageBankService( wizardBankHandler );
				BkEWizardGetDataTelbacPageEbics wzSecu = new BkEWizardGetDataTelbacPageEbics( wizardBankHandler );
				BkEWizardGetDataTelbacEnd wzEnd = new BkEWizardGetDataTelbacEnd();
			
				listOfPage.Add(wzBegin);
				listOfPage.Add(wzRens);
				listOfPage.Add(wzSecu);
            
				listOfPage.Add(wzEnd);

				wizarDialog.Pages = listOfPage;
            
				wizarDialog.ShowDialog(EaiMainForm.MainForm);
			}
		}
		#endregion 
    
    }
}
