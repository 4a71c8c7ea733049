/*
 * Lets the user create or edit one EBICS bank record in a modal dialog. The constructor loads the
 * bank when a non-empty id is given and hands it, possibly null, to four sub-panels for general
 * data, EBICS identifiers, security certificates and state; some panels receive references to the
 * others. The OK handler validates the panels, then updates the loaded bank or creates a new one,
 * resolves its certificates, syncs signatory links, decides whether signing is external from the
 * temporary certificate's key provider, and rewrites the H003 option parameters before closing.
 * The Advanced button exchanges the state panel's settings with an options dialog. _currentBank is
 * the state these handlers share: null means creation mode until OK creates the bank.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Bank;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Eai.Services.BankEbics.Bizlog.Bank;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop
{
    /// <summary>
    /// Visual of bank
    /// </summary>
    public class BkEBankVisuel : Form
    {
        /// <summary>
        /// Gateway for every read, create and delete the dialog performs on banks, certificates,
        /// signatories and H003 parameters.
        /// </summary>
        private IBkEBankManager _bankManager = null;
        /// <summary>
        /// Null while creating a bank; the OK handler assigns the created bank here, so the code
        /// after the create/update branch works on a bank in both modes.
        /// </summary>
        private BkEBankEbics _currentBank = null;
        /// <summary>
        /// Given to the options dialog and used to refresh the "Bank" data source once the bank is
        /// saved.
        /// </summary>
        private BkEManageDataBinding _binding;

        #region Methodes

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="manager">manager</param>
        /// <param name="id">id of bank</param>
        public BkEBankVisuel(IBkEBankManager manager, Guid id, BkEManageDataBinding binding, BkEBankEbicsPage page)
        {
            InitializeComponent();
            _binding = binding;
            _bankManager = manager;

            // Guid.Empty selects creation mode: _currentBank stays null, which picks the creation
            // title and the create branch of the OK handler.
            if (id != Guid.Empty)
            {
                _currentBank = manager.GetBankEbics(id);
            }

            this.Text = _currentBank == null ? BkEBankEbicsStringsBase.TitreCreationBanque : BkEBankEbicsStringsBase.TitreModificationBanque;
            // The state panel receives the bank, possibly null, along with the general, identifier
            // and security panels.
            _bkEBankVisuelEtat.LoadBankEbics(_currentBank, _bkEBankVisuelRensGeneral, _bkEBankVisuelRensIdEbics, _bkEBankVisuelSecurite);
            _bkEBankVisuelEtat.PageEbics = page;
            _bkEBankVisuelRensGeneral.LoadBankEbics(_bankManager, _currentBank, _bkEBankVisuelRensIdEbics);
            _bkEBankVisuelRensIdEbics.LoadBankEbics(_bankManager, _currentBank);
            // The security panel likewise receives the bank, two other panels and the manager; the
            // options handler reloads it through the same call.
            _bkEBankVisuelSecurite.LoadBankEbics(_currentBank, _bkEBankVisuelRensGeneral, _bkEBankVisuelRensIdEbics, _bankManager);
            _bkEBankVisuelEtat.BkEManager = manager;
        }

        /// <summary>
        /// create certificat for bank
        /// </summary>
        /// <param name="banque">banque</param>
        /// <param name="oldCertif">old certificat</param>
        /// <param name="newCertificat">new certificat</param>
        /// <returns></returns>
        private BkECertificatX509 _createCertificatBank(BkEBankEbics banque, BkECertificatX509 oldCertif, BkCertificatValue newCertificat)
        {
            X509Certificate2 x509 = new X509Certificate2();
            // A missing new value returns null before any certificate is parsed.
            if (newCertificat == null)
            {
                return null;
            }

            // Parses the raw certificate data carried by the value; its handle, as a string,
            // serves as the identity compared against the stored Id.
            x509 = new X509Certificate2(newCertificat.Certificat);

            if (oldCertif != null)
            {

                // If the handles match, nothing is updated and control falls through to return
                // null.
                if (x509.Handle.ToString() != oldCertif.Id)
                {
                    // An update keeps the old certificate's role, while a newly created one is
                    // always typed Local.
                    return oldCertif.UpdateCertificatX509(
                            ((IUbiInstanceIdHolder)banque).InstanceId,
                            x509.Handle.ToString(),
                            new UbiDate(newCertificat.NotAfter),
                            newCertificat.Issuer,
                            new UbiDate(newCertificat.NotBefore),
                            oldCertif.Role,
                            newCertificat.Store,
                            newCertificat.SerialNumber);
                }
            }
            else
            {
                return _bankManager.CreateCertificatX509(
                        banque,
                        x509.Handle.ToString(),
                        new UbiDate(newCertificat.NotAfter),
                        newCertificat.Issuer,
                        new UbiDate(newCertificat.NotBefore),
                        BkETypeCertificat.Local,
                        newCertificat.Store,
                        newCertificat.SerialNumber);
            }
            // Reached only when an old certificate exists and its handle equals the stored Id, so
            // null here means unchanged rather than failed.
            return null;
        }

        /// <summary>
        /// Ok button click event
        /// </summary>
        /// <param name="sender">Button ok</param>
        /// <param name="e">not use</param>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Five certificate slots: the X, E and A client certificates from the security panel
            // and the bank's E and X certificates; each ends up in UpdateBankData.
            BkECertificatX509 certificatx = null;
            BkECertificatX509 certificate = null;
            BkECertificatX509 certificata = null;
            BkECertificatX509 certificatBankE = null;
            BkECertificatX509 certificatBankX = null;


            // Panels are checked in this order and the first invalid one stops the handler; the OK
            // button has no DialogResult of its own, so the dialog stays open.
            if (!_bkEBankVisuelRensGeneral.IsVisuelValid()) return;
            if (!_bkEBankVisuelRensIdEbics.IsVisuelValid()) return;
            if (!_bkEBankVisuelSecurite.IsVisuelValid()) return;
            if (!_bkEBankVisuelEtat.IsVisuelValid()) return;


            // DialogResult is set before anything is persisted, so the caller sees OK unless a
            // later check resets it.
            this.DialogResult = DialogResult.OK;

            // Edit mode: settings and certificates are applied to the loaded bank in place.
            if (_currentBank != null)
            {
                _currentBank.SetOrderIdBank(
                        _bkEBankVisuelEtat.OrderIdINI,
                        _bkEBankVisuelEtat.OrderIdHIA,
                        _bkEBankVisuelEtat.OrderIdHPB,
                        _bkEBankVisuelEtat.OrderIdTransfert,
                        _bkEBankVisuelEtat.OrderPSR,
                        _bkEBankVisuelEtat.UseRSA,
                        null,
                        null,
                        _bkEBankVisuelEtat.CountryCode,
                        _bkEBankVisuelEtat.UseSSL3);
                //Modification de certificat existant
                certificatx = _updateDataCertificat(_currentBank.CertificatX509_X002, _bkEBankVisuelSecurite.CertValueX);
                // Each call keeps the stored certificate unless a value with a different serial
                // number is supplied; see _updateDataCertificat.
                certificate = _updateDataCertificat(_currentBank.CertificatX509_E002, _bkEBankVisuelSecurite.CertValueE);
                certificata = _updateDataCertificat(_currentBank.CertificatX509_A005, _bkEBankVisuelSecurite.CertValueA);

                // A bank E certificate held by the state panel takes precedence over the one
                // chosen in the security panel.
                if (_bkEBankVisuelEtat.CertBankE == null)
                {
                    certificatBankE = _updateDataCertificat(_currentBank.CertificatX509BankE002, _bkEBankVisuelSecurite.CertValueBankE002);
                }
                else
                {
                    certificatBankE = _updateDataCertificat(_currentBank.CertificatX509BankE002, _bkEBankVisuelEtat.CertBankE);
                }

                if (_bkEBankVisuelEtat.CertBankE == null)
                {
                    _updateDataCertificat(_currentBank.CertificatX509BankE002,_bkEBankVisuelSecurite.CertValueBankE002);
                   
                }
                else
                {
                    certificatBankE = _updateDataCertificat(_currentBank.CertificatX509BankE002, _bkEBankVisuelEtat.CertBankE);
                }

                // Same precedence for the bank X certificate: the state panel's value wins when it
                // is not null.
                if (_bkEBankVisuelEtat.CertBankX == null)
                {
                    certificatBankX = _updateDataCertificat(_currentBank.CertificatX509BankX002, _bkEBankVisuelSecurite.CertValueBankX002);
                }
                else
                {
                    certificatBankX = _updateDataCertificat(_currentBank.CertificatX509BankX002, _bkEBankVisuelEtat.CertBankX);
                }

                // Writes the panel fields and the five resolved certificates to the bank in one
                // call.
                _currentBank.UpdateBankData(
                    _bkEBankVisuelRensGeneral.Code,
                    _bkEBankVisuelRensGeneral.Contact,
                     _bkEBankVisuelRensIdEbics.HostID,
                    _bkEBankVisuelRensGeneral.Nom,
                     _bkEBankVisuelRensIdEbics.PartnerID,
                    _bkEBankVisuelRensIdEbics.Url,
                    _bkEBankVisuelRensIdEbics.UserID,
                    _bkEBankVisuelEtat.BankStatus,
                    certificate,
                    certificatx,
                     certificata,
                     certificatBankE,
                    certificatBankX,
                    null,
                    _bkEBankVisuelEtat.CountryCode);
                // Refreshes the bound "Bank" data source so lists showing banks reflect the saved
                // record.
                this._binding.UpdateDataSource("Bank", _currentBank, null, this._binding.BankDataSource, null);

            }
            else
            {
                //on verifi si l'utilisateur n'essaie pas de créer une banque avec le nom d'une banque deja existante
                if (_bankManager.GetBankEbicsByBankName(_bkEBankVisuelRensGeneral.Nom) != null)
                {
                    // The duplicate-name check runs only when creating; resetting DialogResult to
                    // None keeps the dialog open so the user can change the name.
                    UbiAlert.Error(BkEBankEbicsStringsBase.ErrorNameBankAlreadyExist);
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // The bank is created first with three null certificate arguments, because the
                // certificate creation below needs the bank instance.
                _currentBank = _bankManager.CreateBankEbics(                        
                    _bkEBankVisuelRensGeneral.Code,
                    _bkEBankVisuelRensGeneral.Contact,                    
                    _bkEBankVisuelRensIdEbics.HostID,
                    _bkEBankVisuelRensGeneral.Nom,                    
                    _bkEBankVisuelRensIdEbics.PartnerID,                 
                    _bkEBankVisuelRensIdEbics.Url,
                    _bkEBankVisuelRensIdEbics.UserID,
                    null,
                    null,                    
                    null,
                    _bkEBankVisuelEtat.BankStatus,
                    _bkEBankVisuelEtat.CountryCode);

                // The certificates just read from the new bank are passed as the old certificates,
                // with the security panel's values as the new ones.
                certificatx = BkEWizardLaunch.CreateCertificatBank(_bankManager, _currentBank, _currentBank.CertificatX509_X002, _bkEBankVisuelSecurite.CertValueX);                
                certificate = BkEWizardLaunch.CreateCertificatBank(_bankManager, _currentBank, _currentBank.CertificatX509_E002, _bkEBankVisuelSecurite.CertValueE);                
                certificata = BkEWizardLaunch.CreateCertificatBank(_bankManager, _currentBank, _currentBank.CertificatX509_A005, _bkEBankVisuelSecurite.CertValueA);

                // Client, Local and Temporaire receive the X, E and A certificates in that order.
                _currentBank.UpdateBankEbicsCertificat(BkETypeCertificat.Client, certificatx);
                _currentBank.UpdateBankEbicsCertificat(BkETypeCertificat.Local, certificate);
                _currentBank.UpdateBankEbicsCertificat(BkETypeCertificat.Temporaire, certificata);

                _currentBank.SetOrderIdBank(
                        _bkEBankVisuelEtat.OrderIdINI,
                        _bkEBankVisuelEtat.OrderIdHIA,
                        _bkEBankVisuelEtat.OrderIdHPB,
                        _bkEBankVisuelEtat.OrderIdTransfert,
                        _bkEBankVisuelEtat.OrderPSR, 
                        _bkEBankVisuelEtat.UseRSA,
                        null,
                        null,
                        _bkEBankVisuelEtat.CountryCode,
                        _bkEBankVisuelEtat.UseSSL3);

                // In creation mode the bank E and X certificates go through the same precedence
                // rule as in edit mode.
                if (_bkEBankVisuelEtat.CertBankE == null)
                {
                    certificatBankE = _updateDataCertificat(_currentBank.CertificatX509BankE002, _bkEBankVisuelSecurite.CertValueBankE002);
                }
                else
                {
                    certificatBankE = _updateDataCertificat(_currentBank.CertificatX509BankE002, _bkEBankVisuelEtat.CertBankE);
                }

                if (_bkEBankVisuelEtat.CertBankX == null)
               {
               
               certificatBankX = _updateDataCertificat(_currentBank.CertificatX509BankX002, _bkEBankVisuelSecurite.CertValueBankX002);
               }
               else
               {
               certificatBankX = _updateDataCertificat(_currentBank.CertificatX509BankX002, _bkEBankVisuelEtat.CertBankX);
               }

                // Writes the panel fields again together with all five certificates, as the edit
                // branch does.
                _currentBank.UpdateBankData(
                    _bkEBankVisuelRensGeneral.Code, 
                    _bkEBankVisuelRensGeneral.Contact,
                    _bkEBankVisuelRensIdEbics.HostID, 
                    _bkEBankVisuelRensGeneral.Nom,
                     _bkEBankVisuelRensIdEbics.PartnerID, 
                    _bkEBankVisuelRensIdEbics.Url,
                    _bkEBankVisuelRensIdEbics.UserID,
                     _bkEBankVisuelEtat.BankStatus,
                    certificate,
                    certificatx,
                    certificata,
                    certificatBankE,
                    certificatBankX,
                    null,
                    _bkEBankVisuelEtat.CountryCode);

                this._binding.UpdateDataSource("Bank", _currentBank, null, this._binding.BankDataSource, null);
            }

            bool signataireTrouve;
            // Removes each existing signatory link whose InstanceId is missing from the panel's
            // list. A null list deletes nothing; an empty but non-null list deletes every link.
            foreach (BkEBankEbicsToSignataireLink signataireLink in _currentBank.Links)
            {
                signataireTrouve = false;
                // The deletion pass runs before creation, so links added below are not compared
                // against panel elements whose InstanceId is still Guid.Empty.
                if (_bkEBankVisuelRensIdEbics.Signataires != null)
                {
                    foreach (BkEBankSignataireElement tmp in _bkEBankVisuelRensIdEbics.Signataires)
                    {
                        if (tmp.InstanceId == ((IUbiInstanceIdHolder)signataireLink).InstanceId)
                        {
                            signataireTrouve = true;
                            break;
                        }
                    }

                    if (!signataireTrouve)
                    {
                        _bankManager.DeleteBankSignataire(signataireLink);
                    }
                }

            }

            // Panel elements with Guid.Empty as InstanceId are new and get created with state New;
            // the others modify the existing link found by that id.
            if (_bkEBankVisuelRensIdEbics.Signataires != null && _bkEBankVisuelRensIdEbics.Signataires.Count > 0)
            {
                foreach (BkEBankSignataireElement element in _bkEBankVisuelRensIdEbics.Signataires)
                {
                    if (element.InstanceId == Guid.Empty)
                    {
                        //Création d'un signataire de banque
                        _bankManager.CreateBankSignataire(
                            _currentBank, 
                            element.Signataire, 
                            element.UserId, 
                            BkEBankState.New,
                            element.OrderINI,
                            element.OrderHIA,
                            element.OrderHPB,
                            element.OrderTransfert,
                            element.CertX002,
                            element.CertE002);                        
                    }
                    else
                    {
                        BkEBankEbicsToSignataireLink signataire = _bankManager.GetBankEbicsToSignataireLink(element.InstanceId);
                        // Modify updates the user id, state, order flags and the two certificates;
                        // the signatory itself is not changed.
                        signataire.Modify(
                            element.UserId, 
                            element.State, 
                            element.OrderINI,
                            element.OrderHIA,
                            element.OrderHPB,
                            element.OrderTransfert,
                            element.CertX002,
                            element.CertE002);
                    }
                }
            }

            //Creation de mesure local pour la signature en external
            BkCertificatValue manageCertificatValue = ManageCertificatLocal.GetCertificatValue(certificata.SerialNumber, certificata.Store);

            // A private key in an RSA CSP whose provider name does not contain "MICROSOFT"
            // (compared in upper case) is treated as an external signing device. Only in that case
            // is the certificate exported and the bank flagged for external signature. Without a
            // private key, or with a non-CSP key, the flag is left unchanged. A key with no provider
            // name (Mono's) is a local one.
            if (manageCertificatValue != null)
            {
                // Loads the certificate from the store named by the A certificate, using its
                // serial number, to inspect its private key.
                X509Certificate2 certif = (X509Certificate2)ManageCertificatLocal.GetX509Certificat(certificata.SerialNumber, certificata.Store);

                if (certif.HasPrivateKey)
                {
                    // Only RSA keys backed by a CryptoAPI service provider expose
                    // CspKeyContainerInfo; any other key type yields null and skips the check.
                    RSACryptoServiceProvider rsaCertif = certif.PrivateKey as RSACryptoServiceProvider;

                    if (rsaCertif != null)
                    {
                        // Example: provider "Microsoft Enhanced RSA and AES Cryptographic
                        // Provider" upper-cases to contain MICROSOFT, so the bank is set to local
                        // signing with an empty path.
                        if (rsaCertif.CspKeyContainerInfo.ProviderName != null && rsaCertif.CspKeyContainerInfo.ProviderName.ToUpper().IndexOf("MICROSOFT") < 0)
                        {
                            // Path is CommonFolder\Banques\certificat\ followed by the serial
                            // number, the provider name and ".bin"; serial "01AB" with provider
                            // "XYZ CSP" gives "01ABXYZ CSP.bin".
                            String path = UbiApplicationData.CommonFolder + "\\Banques\\certificat\\" + certif.SerialNumber + rsaCertif.CspKeyContainerInfo.ProviderName + ".bin";
                            // X509ContentType.Cert exports the public certificate only, without
                            // the private key.
                            UbiFile.SaveBinary(path, certif.Export(X509ContentType.Cert));

                            // The saved path is recorded on the bank with the external signature
                            // flag.
                            _currentBank.UpdateBankSignatureExterne(true, path);
                        }
                        else
                        {
                            _currentBank.UpdateBankSignatureExterne(false, "");
                        }
                    }
                }
            }


            // A null table leaves the bank's H003 parameters as they are; a non-null table
            // replaces them all.
            if (_bkEBankVisuelEtat.TableOptionParamH003 != null)
            {
                // Every existing parameter is deleted before recreation, so rows removed in the
                // options dialog disappear and none are duplicated.
                foreach (BkEParamOptionH003 tmp in _currentBank.ParamOptionH003)
                {
                    _bankManager.DeleteParamOptionH003(tmp);
                }

                // i records each row's position; with two rows the parameters get 0 and 1, keeping
                // the table's order.
                int i = 0;
                foreach (DataRow p in _bkEBankVisuelEtat.TableOptionParamH003.Rows)
                {
                    // Column 2 selects the value type: exactly "String" gives String and anything
                    // else gives Date. Example: "String" gives String, "Date" or "" gives Date.
                    BkETypeParamOptionH003Valeur type = BkETypeParamOptionH003Valeur.String;

                    if (p[2].ToString() != "String")
                    {
                        type = BkETypeParamOptionH003Valeur.Date;
                    }


                    // Column 1 and column 3 are passed as text together with the row's position;
                    // column 0 is not read.
                    _bankManager.CreateParamOptionH003Bank(
                        _currentBank,
                        p[1].ToString(),
                        type,
                        p[3].ToString(),
                                  i);

                    i++;
                }
            }

            // Closing with DialogResult still OK tells the caller the bank was saved.
            this.Close();
        }

        /// <summary>
        /// Picks the certificate to store: a null stored certificate is always passed to
        /// CreateCertificatBank, even when the value is null.
        /// </summary>
        private BkECertificatX509 _updateDataCertificat(BkECertificatX509 cert, BkCertificatValue value)
        {
            if (cert == null)
            {
                return BkEWizardLaunch.CreateCertificatBank(_bankManager, _currentBank, cert, value);
            }
            else if (value != null && cert.SerialNumber != value.SerialNumber)
            {
                return BkEWizardLaunch.CreateCertificatBank(_bankManager, _currentBank, cert, value);
            }
            else
            {
                return cert;
            }
        }

        private void _btnOption_Click(object sender, EventArgs e)
        {
            // The options dialog edits copies of the state panel's settings; nothing reaches the
            // panel unless the dialog returns OK.
            BkEBankOptionAvance optionAvanceForm = new BkEBankOptionAvance(_binding);
            optionAvanceForm.OrderIdINI = _bkEBankVisuelEtat.OrderIdINI;
            optionAvanceForm.OrderIdHIA = _bkEBankVisuelEtat.OrderIdHIA;
            optionAvanceForm.OrderIdHPB = _bkEBankVisuelEtat.OrderIdHPB;
            optionAvanceForm.BankEbics = _currentBank;
            optionAvanceForm.CountryCode = _bkEBankVisuelEtat.CountryCode;
            optionAvanceForm.OrderIdTransfert = _bkEBankVisuelEtat.OrderIdTransfert;
            optionAvanceForm.OrderPsr = _bkEBankVisuelEtat.OrderPSR;
            optionAvanceForm.UseRSA = _bkEBankVisuelEtat.UseRSA;
            optionAvanceForm.UseSSL3 = _bkEBankVisuelEtat.UseSSL3;
            optionAvanceForm.Manager = _bankManager;
            optionAvanceForm.ParamOptionH003List= _bkEBankVisuelEtat.TableOptionParamH003;
            optionAvanceForm.CertValueA = _bkEBankVisuelSecurite.CertValueA;
            optionAvanceForm.CertValueE = _bkEBankVisuelSecurite.CertValueE;
            optionAvanceForm.CertValueX = _bkEBankVisuelSecurite.CertValueX;

            // The state the panels will show afterwards; creation mode starts from New and edit
            // mode from the bank's current status.
            BkEBankState state = BkEBankState.New;
            if (_currentBank == null)
            {
                optionAvanceForm.BankState = BkEBankState.New;
            }
            else
            {
                state = _currentBank.StatusBank;
                optionAvanceForm.BankState = _currentBank.StatusBank;
                // The last error is shown only for an existing bank.
                optionAvanceForm.LastError = _currentBank.LastError;

            }

            if (optionAvanceForm.ShowDialog(this) == DialogResult.OK)
            {
                _bkEBankVisuelEtat.OrderIdINI = optionAvanceForm.OrderIdINI;
                _bkEBankVisuelEtat.OrderIdHIA = optionAvanceForm.OrderIdHIA;
                _bkEBankVisuelEtat.OrderIdHPB = optionAvanceForm.OrderIdHPB;
                _bkEBankVisuelEtat.OrderIdTransfert = optionAvanceForm.OrderIdTransfert;
                _bkEBankVisuelEtat.OrderPSR = optionAvanceForm.OrderPsr;
                _bkEBankVisuelEtat.UseRSA = optionAvanceForm.UseRSA;
                _bkEBankVisuelEtat.UseSSL3 = optionAvanceForm.UseSSL3;
                _bkEBankVisuelEtat.CountryCode = optionAvanceForm.CountryCode;
                _bkEBankVisuelEtat.TableOptionParamH003 = optionAvanceForm.ParamOptionH003List;

                // With CheckHIA set, only New or ErrorHIA move to HIANotSend; any other status
                // stays as it was. Without it, the dialog's chosen state is taken as it stands.
                if (optionAvanceForm.CheckHIA)
                {
                    if (state == BkEBankState.New || state == BkEBankState.ErrorHIA)
                    {
                        state = BkEBankState.HIANotSend;
                    }
                }
                else
                {
                    state = optionAvanceForm.BankState;
                }
                // The state panel is reloaded with the computed state only for an existing bank;
                // in creation mode that state is not applied.
                if(_currentBank != null)
                {
                    _bkEBankVisuelEtat.LoadBankEbics(_currentBank, state);
                }
                // The security panel is reloaded in both modes so it reflects any certificate
                // changes made in the options dialog.
                _bkEBankVisuelSecurite.LoadBankEbics(_currentBank, _bkEBankVisuelRensGeneral, _bkEBankVisuelRensIdEbics, _bankManager);
            }
        }

        /// <summary>
        /// Dispose components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Visual *****************
        /// <summary>
        /// The four sub-panels read by the OK handler; their values are only applied to the bank
        /// when OK succeeds.
        /// </summary>
        private BkEBankVisuelRensGeneral _bkEBankVisuelRensGeneral;
        private BkEBankVisuelRensIdEbics _bkEBankVisuelRensIdEbics;
        private BkEBankVisuelSecurite _bkEBankVisuelSecurite;
        private BkEBankVisuelEtat _bkEBankVisuelEtat;
        #endregion
        /// <summary>
        /// Unlike the cancel button, OK has no DialogResult of its own, so only the handler decides
        /// whether the dialog closes.
        /// </summary>
        private System.Windows.Forms.Button _btnOk;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so it closes the dialog
        /// without saving anything.
        /// </summary>
        private System.Windows.Forms.Button _btnAnnuler;
        private System.Windows.Forms.Button _btnOption;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// Code généré par le Concepteur Windows Form
        /// </summary>
        private void InitializeComponent()
        {
            this._btnOk = new System.Windows.Forms.Button();
            this._btnAnnuler = new System.Windows.Forms.Button();
            this._btnOption = new System.Windows.Forms.Button();
            this._bkEBankVisuelEtat = new Eai.Services.BankEbics.Desktop.BkEBankVisuelEtat();
            this._bkEBankVisuelSecurite = new Eai.Services.BankEbics.Desktop.BkEBankVisuelSecurite();
            this._bkEBankVisuelRensIdEbics = new Eai.Services.BankEbics.Desktop.BkEBankVisuelRensIdEbics();
            this._bkEBankVisuelRensGeneral = new Eai.Services.BankEbics.Desktop.BkEBankVisuelRensGeneral();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(369, 443);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 4;
            this._btnOk.Text = "OK";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
            // 
            // _btnAnnuler
            // 
            this._btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnAnnuler.Location = new System.Drawing.Point(450, 443);
            this._btnAnnuler.Name = "_btnAnnuler";
            this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this._btnAnnuler.TabIndex = 5;
            this._btnAnnuler.Text = "Annuler";
            this._btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // _btnOption
            // 
            this._btnOption.Location = new System.Drawing.Point(12, 443);
            this._btnOption.Name = "_btnOption";
            this._btnOption.Size = new System.Drawing.Size(82, 23);
            this._btnOption.TabIndex = 6;
            this._btnOption.Text = "Avancé";
            this._btnOption.UseVisualStyleBackColor = true;
            this._btnOption.Click += new System.EventHandler(this._btnOption_Click);
            // 
            // _bkEBankVisuelEtat
            // 
            this._bkEBankVisuelEtat.CountryCode = null;
            this._bkEBankVisuelEtat.Location = new System.Drawing.Point(4, 333);
            this._bkEBankVisuelEtat.Name = "_bkEBankVisuelEtat";
            this._bkEBankVisuelEtat.OrderIdHIA = null;
            this._bkEBankVisuelEtat.OrderIdHPB = null;
            this._bkEBankVisuelEtat.OrderIdINI = null;
            this._bkEBankVisuelEtat.OrderIdTransfert = null;
            this._bkEBankVisuelEtat.OrderPSR = null;
            this._bkEBankVisuelEtat.Size = new System.Drawing.Size(521, 89);
            this._bkEBankVisuelEtat.TabIndex = 3;
            this._bkEBankVisuelEtat.TableOptionParamH003 = null;
            this._bkEBankVisuelEtat.UseRSA = false;
            this._bkEBankVisuelEtat.UseSSL3 = false;
            // 
            // _bkEBankVisuelSecurite
            // 
            this._bkEBankVisuelSecurite.CertValueA = null;
            this._bkEBankVisuelSecurite.CertValueBankE002 = null;
            this._bkEBankVisuelSecurite.CertValueBankX002 = null;
            this._bkEBankVisuelSecurite.CertValueE = null;
            this._bkEBankVisuelSecurite.CertValueX = null;
            this._bkEBankVisuelSecurite.Location = new System.Drawing.Point(4, 153);
            this._bkEBankVisuelSecurite.Name = "_bkEBankVisuelSecurite";
            this._bkEBankVisuelSecurite.Size = new System.Drawing.Size(513, 184);
            this._bkEBankVisuelSecurite.TabIndex = 2;
            // 
            // _bkEBankVisuelRensIdEbics
            // 
            this._bkEBankVisuelRensIdEbics.HostID = "";
            this._bkEBankVisuelRensIdEbics.Location = new System.Drawing.Point(4, 73);
            this._bkEBankVisuelRensIdEbics.Name = "_bkEBankVisuelRensIdEbics";
            this._bkEBankVisuelRensIdEbics.Size = new System.Drawing.Size(521, 94);
            this._bkEBankVisuelRensIdEbics.TabIndex = 1;
            this._bkEBankVisuelRensIdEbics.Url = "";
            // 
            // _bkEBankVisuelRensGeneral
            // 
            this._bkEBankVisuelRensGeneral.Code = "";
            this._bkEBankVisuelRensGeneral.Location = new System.Drawing.Point(4, -4);
            this._bkEBankVisuelRensGeneral.Name = "_bkEBankVisuelRensGeneral";
            this._bkEBankVisuelRensGeneral.Nom = "";
            this._bkEBankVisuelRensGeneral.Size = new System.Drawing.Size(525, 76);
            this._bkEBankVisuelRensGeneral.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(4, 426);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(521, 8);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // BkEBankVisuel
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnAnnuler;
            this.ClientSize = new System.Drawing.Size(533, 477);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._btnOption);
            this.Controls.Add(this._bkEBankVisuelEtat);
            this.Controls.Add(this._bkEBankVisuelSecurite);
            this.Controls.Add(this._bkEBankVisuelRensIdEbics);
            this.Controls.Add(this._bkEBankVisuelRensGeneral);
            this.Controls.Add(this._btnAnnuler);
            this.Controls.Add(this._btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BkEBankVisuel";
            this.ShowInTaskbar = false;
            this.Text = "Création de banque";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
