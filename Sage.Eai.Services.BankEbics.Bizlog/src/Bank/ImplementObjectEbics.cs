/*
 * Builds and fills the EBICS context objects used to talk to a bank server, then drives key
 * changes, file uploads and file downloads through a shared protocol object. The context and
 * protocol classes are found by reflection, either already loaded or loaded from a library in the
 * installation folder. ImplementEbicsContextInitialisation sets the bank identity, proxy, trace
 * file and user certificates taken from the Windows certificate store.
 * ImplementEbicsContextTransfertOrder adds the bank's server keys and marks failures by setting
 * ResultCode, and InstantieEbicsOrder, ChangeKey, Transmit and Receive check that code before and
 * after calling SendFile or GetFile. Other helpers do XML serialization, wildcard file merging and
 * certificate lookup by serial number.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Eai.Services.BankEbics.InterfaceSignatureExterne;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Bizlog.Shared;
using Eai.Shell.Model.Services;
using Sage.Ebics;
using BankEbicsCapabilities = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Reflection;
using Ubiquis.Kernel.IO;
using System.Reflection;
namespace Eai.Services.BankEbics.Bizlog.Bank
{
    /// <summary>
    ///     Implement Object Ebics : ensemble de fonction pour un object Ebics conform au PSU
    /// </summary>
    internal class ImplementObjectEbics
    {
        #region Private Fields

        /// <summary>
        /// Holds the context most recently built by NewEbicsContext. Each read of that property
        /// replaces it, so callers keep their own reference and share no state through this field.
        /// </summary>
        private static IEbicsContext _ebicsContext;
        /// <summary>
        /// Cached protocol engine shared by every send and receive in the process. It stays null
        /// until InstanceEbicsProtocol manages to construct it.
        /// </summary>
        private static IEbicsProtocol _ebicsProtocol;

        #endregion

        #region Constructors

        /// <summary>
        /// </summary>
        public ImplementObjectEbics()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Récupère un objet contexte pour le protocole ebics
        /// </summary>
        /// <returns></returns>
        public static IEbicsContext NewEbicsContext
        {
            // Every read builds a fresh context instance, so two callers never share one.
            get
            {
                _ebicsContext = null;
                // The type is first looked up among what is already loaded. Only if that fails is
                // the internal library loaded by full path from the installation folder, and a
                // load error there is only logged.
                Type tt = UbiReflect.LookupType("Sage.Ebics.EbicsContext", false);
                if (tt == null)
                {
                    try
                    {
                        tt = Assembly.LoadFile(UbiApplicationData.InstallationFolder + "\\Sage.Ebics.Internal.dll").GetType("Sage.Ebics.EbicsContext");
                    }
                    catch (Exception ex) { UbiLog.Debug(ex); }
                }
                // The parameterless constructor is looked up with NonPublic included, so a
                // constructor that is internal or private is still used. If the type could not be
                // resolved, tt is null and this line throws.
                _ebicsContext = (IEbicsContext)tt.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { }, new ParameterModifier[] { }).Invoke(new object[] { }); 
                if (_ebicsContext != null)
                {
                    // Server certificates default to X509 mode.
                    // ImplementEbicsContextTransfertOrder turns this off only for banks using raw
                    // RSA keys.
                    _ebicsContext.X509ServerCertificat = true;
                }

                return _ebicsContext;
            }
        }

        /// <summary>
        /// Récupère une objet <code>Sage.Ebics.EbicsProtocol</code> 
        /// </summary>
        public static IEbicsProtocol InstanceEbicsProtocol
        {
            get
            {
                // Lazy creation: the engine is built on first use and reused afterwards. If
                // construction throws, the field stays null, and the next access tries again.
                if (_ebicsProtocol == null)
                {
                    Type tt = UbiReflect.LookupType("Sage.Ebics.Internal.EbicsProtocol", false);
                    if (tt == null)
                    {
                        try
                        {
                            // This fallback looks for the same type name as the lookup above.
                            tt = Assembly.LoadFile(UbiApplicationData.InstallationFolder + "\\Sage.Ebics.Internal.dll").GetType("Sage.Ebics.Internal.EbicsProtocol");
                        }
                        catch (Exception ex) { UbiLog.Debug(ex); }
                    }
                    // Same binding flags as the context: any parameterless instance constructor is
                    // accepted, public or not.
                    ConstructorInfo test = tt.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { }, new ParameterModifier[] { });
                    
                    try 
                    { 
                        // An exception from the constructor is logged and swallowed, so callers
                        // can get null back and fail on their next call.
                        _ebicsProtocol = (IEbicsProtocol) test.Invoke(new object[]{}); 
                    } 
                    catch (Exception ex) 
                    { 
                        UbiLog.Debug(ex);
                        
                    }
                }
                return _ebicsProtocol;
            }
        }

        #endregion

        #region Internal methods        

        /// <summary>
        /// Implementation du contexte d'initialisation ebics
        /// </summary>
        /// <param name="bank">bk banque</param>
        /// <param name="orderIds">order id associé à la banque</param>
        /// <param name="role">role associé à l'initialisation</param>
        /// <returns></returns>
        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, RoleEbics role)
        {
            // Delegates with a null security object, so the certificate class follows the
            // CryptoAPI/OpenSSL capability check in the full overload.
            return ImplementEbicsContextInitialisation(bank, orderIds, null, role);
        }

        /// <summary>
        /// Implementation du contexte d'initialisation ebics
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="orderIds"></param>
        /// <param name="objetSecurite"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, string objetSecurite, RoleEbics role)
        {
            // The context is filled in a fixed order: identity and trace, then product data and
            // passwords, then the certificate class, state, proxy and finally the user
            // certificates.
            IEbicsContext ebicsContext = NewEbicsContext;
            ebicsContext.HostId = bank.HostID;
            string path = EaiPreferences.BankEbicsPathTrace;
            if (!string.IsNullOrEmpty(path))
            {
                // The trace file name is TRACE, then the current date and time in yyyyMMdd HHmmss
                // form with a space between the two parts, then .txt. It sits in the configured
                // folder. When no folder is set, the empty value is passed on, so no trace file
                // name is given.
                path = path + "\\TRACE" + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".txt";
            }
            ebicsContext.HttpLogFile = path;
            if (orderIds != null)
            {
                // The array is cloned, so later changes to the caller's array do not reach the
                // context.
                ebicsContext.OrderIds = (string[])orderIds.Clone();
            }
            ebicsContext.PartnerId = bank.PartnerID;
            ebicsContext.ProductId = "TEST";
            ebicsContext.ProductLanguage = "fr";
            ebicsContext.ProductName = "Sage direct";
            ebicsContext.TimeStamp = DateTime.Now;
            ebicsContext.SystemId = "";
            // Test mode is always on here. ImplementEbicsContextTransfertOrder overwrites it with
            // its own test argument for real orders.
            ebicsContext.TestMode = true;
            ebicsContext.Url = bank.UrlBank;
            ebicsContext.UserId = bank.UserID;
            ebicsContext.X509AuthenticationPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509EncryptionPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509SignaturePassWord = ManageCertificat.Pkcs12Password;
            // Fixes the EBICS protocol version H003 for every context built here.
            ebicsContext.SetProtocolVersion("H003");
            // An explicit security class name wins. Without one, the OpenSSL certificate class is
            // forced only when CryptoAPI is not available, and otherwise the context keeps its own
            // default.
            if (string.IsNullOrEmpty(objetSecurite))
            {
                if (!BankEbicsCapabilities.Instance.IsCryptoApi)
                {
                    ebicsContext.X509CertificateAssemblyString = "Sage.X509.OpenSSL.X509V3Certificate,Sage.X509.OpenSSL.dll";
                }
            }
            else
            {
                ebicsContext.X509CertificateAssemblyString = objetSecurite;
            }

            // Maps the bank's key state to the next initialisation step: no key gives INI, INI
            // done gives HIA, and HIA done or active gives HPB, the download of the bank keys. Any
            // other state leaves Status and OrderType unset.
            switch (bank.StatusBank)
            {
                case BkEBankState.NoKey:
                    ebicsContext.Status = EbicsStatusEnum.INI;
                    ebicsContext.OrderType = "INI";
                    break;
                case BkEBankState.IniDone:
                    ebicsContext.Status = EbicsStatusEnum.HIA;
                    ebicsContext.OrderType = "HIA";
                    break;
                case BkEBankState.HiaDone:
                    ebicsContext.Status = EbicsStatusEnum.HPB;
                    ebicsContext.OrderType = "HPB";
                    break;
                case BkEBankState.Active:
                    ebicsContext.Status = EbicsStatusEnum.HPB;
                    ebicsContext.OrderType = "HPB";
                    break;
            }

            // r02020
            BkECertificatX509 A005 = bank.CertificatX509_A005;
            BkECertificatX509 E002 = bank.CertificatX509_E002;
            BkECertificatX509 X002 = bank.CertificatX509_X002;
            // Proxy settings come in three cases. DontUseProxy gives an empty URL, an unset proxy
            // URL gives the word Default, and a configured URL gives login, password, host and
            // port.
            if (!EaiPreferences.DontUseProxy)
            {
                if (string.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                {
                    ebicsContext.ProxyUrl = "Default";
                }
                else
                {
                    ebicsContext.ProxyLogin = EaiPreferences.ProxyLogin;
                    if (string.IsNullOrEmpty(EaiPreferences.ProxyChecksum))
                    {
                        ebicsContext.ProxyPwd = EaiPreferences.ProxyPwd;
                    }
                    else
                    {
                        // A non-empty checksum means the stored proxy password is encrypted, so it
                        // is decrypted before use. Otherwise the stored value is passed on as it
                        // is.
                        ebicsContext.ProxyPwd = EaiPortailSageObject.DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum);
                    }
                    ebicsContext.ProxyUrl = EaiPreferences.ProxyUrl;
                    // The port is whatever follows the last colon. For example, proxyhost:8080
                    // gives the URL proxyhost and the port 8080, while proxyhost with no colon
                    // keeps the whole URL and port 80.
                    int i = ebicsContext.ProxyUrl.LastIndexOf(':');
                    if (i != -1)
                    {
                        ebicsContext.ProxyUrl = ebicsContext.ProxyUrl.Substring(0, i);
                        ebicsContext.ProxyPort = EaiPreferences.ProxyUrl.Substring(i + 1);
                    }
                    else
                    {
                        ebicsContext.ProxyPort = "80";
                    }
                }
            }
            else
            {
                ebicsContext.ProxyUrl = "";
            }

            try
            {
                // The role decides which signature material goes into the context. Most roles
                // export the A005 certificate as PKCS#12, DonneeSignature puts only the issuer
                // name, InitialisationSignature may load an external certificate file, and any
                // other role, such as TransfertReception, sets nothing here.
                switch (role)
                {
                    case RoleEbics.DonneeSignature:
                        // Here the signature slot holds the UTF-8 bytes of the issuer name, not a
                        // certificate, and exporting the private key is turned off.
                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(A005.Issuer);
                        ebicsContext.ExportPrivateKeySignature = false;
                        break;
                    case RoleEbics.Initialisation:
                        ebicsContext.UserSignatureCertificate = GetX509CertificatPkcs12(A005.SerialNumber, A005.Store);
                        break;
                    case RoleEbics.ChangementClef:
                        ebicsContext.UserSignatureCertificate = GetX509CertificatPkcs12(A005.SerialNumber, A005.Store);
                        break;
                    case RoleEbics.InitialisationSignature:
                        ebicsContext.ExportPrivateKeySignature = false;
                        // External signing uses the certificate file stored on the bank record,
                        // not the store certificate, because the private key stays on the external
                        // device.
                        if (bank.SignatureExterne && !string.IsNullOrEmpty(bank.CertificatA005File))
                        {
                            ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(bank.CertificatA005File);
                        }
                        break;
                    case RoleEbics.TransfertEmission:
                        ebicsContext.UserSignatureCertificate = GetX509CertificatPkcs12(A005.SerialNumber, A005.Store);
                        break;
                }
            }
            catch (Exception ex)
            {
                // If getting the certificate throws, the signature slot falls back to the issuer's
                // common name. For example, the issuer CN=Root CA, O=Example gives Root CA. An
                // issuer with no CN= part is used whole.
                UbiLog.Debug(ex);
                int indice;
                if ((indice = A005.Issuer.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                {
                    string cnEmeteur = A005.Issuer.Substring(indice + 3);
                    if ((indice = cnEmeteur.IndexOf(",")) >= 0)
                    {
                        cnEmeteur = cnEmeteur.Substring(0, indice);
                    }
                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(cnEmeteur);
                }
                else
                {
                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(A005.Issuer);
                }
                ebicsContext.ExportPrivateKeySignature = false;
            }

            // When no signature certificate was obtained, private-key export is disabled. The
            // external A005 file is loaded for every role except TransfertReception, whose
            // download needs no user signature.
            if (ebicsContext.UserSignatureCertificate == null)
            {
                ebicsContext.ExportPrivateKeySignature = false;
                if (bank.SignatureExterne && !string.IsNullOrEmpty(bank.CertificatA005File) && role != RoleEbics.TransfertReception)
                {
                    ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(bank.CertificatA005File);
                }
            }
            // Encryption (E002) and authentication (X002) certificates are exported with their
            // private keys for every role. An entry missing from the store gives null.
            ebicsContext.UserEncryptionCertificate = GetX509CertificatPkcs12(E002.SerialNumber, E002.Store);
            ebicsContext.UserAuthenticationCertificate = GetX509CertificatPkcs12(X002.SerialNumber, X002.Store);

            return ebicsContext;
        }

        /// <summary>
        /// Implementation du contexte d'initialisation ebics
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="typeEbics"></param>
        /// <param name="test"></param>
        /// <param name="orderIds"></param>
        /// <param name="countryCode"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        internal static IEbicsContext ImplementEbicsContextTransfertOrder(BkEBankEbics bank, string typeEbics, bool test, string orderIds, string countryCode, RoleEbics role)
        {
            // The single order id is wrapped in a one-element array. The base context is built
            // with the given role before the bank's server keys are added.
            IEbicsContext ebicsContext = ImplementEbicsContextInitialisation(bank, new string[] { orderIds }, role);
            /*
             * r02021
             */
            if (!bank.RsaKey)
            {
                // In X509 mode the bank's encryption and authentication certificates come from the
                // certificate store. A missing record sets the fixed failure code 999998 and
                // returns at once, which InstantieEbicsOrder and ChangeKey read as failure.
                ebicsContext.X509ServerCertificat = true;
                BkECertificatX509 E002 = bank.CertificatX509BankE002;
                if (E002 == null)
                {
                    // The early return skips the country code, file type and test mode settings,
                    // so callers must check ResultCode before using the context.
                    ebicsContext.ResultCode = "999998";
                    return ebicsContext;
                }
                BkECertificatX509 X002 = bank.CertificatX509BankX002;
                if (X002 == null)
                {
                    ebicsContext.ResultCode = "999998";
                    return ebicsContext;
                }
                // Only the public certificates are exported for the bank's keys. A certificate not
                // found in the store sets the failure code, but the method goes on to the other
                // key.
                ebicsContext.ServerEncryptionCertificate = GetX509CertificatWithoutPrivateKey(E002.SerialNumber, E002.Store);
                if (ebicsContext.ServerEncryptionCertificate == null)
                {
                    ebicsContext.ResultCode = "999998";
                }

                ebicsContext.ServerAuthenticationCertificate = GetX509CertificatWithoutPrivateKey(X002.SerialNumber, X002.Store);
                if (ebicsContext.ServerAuthenticationCertificate == null)
                {
                    ebicsContext.ResultCode = "999998";
                }
            }
            else
            {
                // In RSA key mode the bank keys are read from raw files named after the host id.
                // For example, host BANK01 reads BANK01_X002.bin and BANK01_E002.bin under
                // Banques\Certificat in the common folder. FileMode.Open throws if a file is
                // absent.
                using (FileStream fileStream = new FileStream(EaiPreferences.CommonFolder + "\\Banques\\Certificat\\" + bank.HostID + "_X002.bin", FileMode.Open))
                {
                    ebicsContext.ServerAuthenticationCertificate = new Byte[fileStream.Length];
                    fileStream.Read(ebicsContext.ServerAuthenticationCertificate, 0, (int)fileStream.Length);
                    fileStream.Close();
                }
                if (ebicsContext.ServerAuthenticationCertificate == null)
                {
                    ebicsContext.ResultCode = "999998";
                }

                using (FileStream fileStream = new FileStream(EaiPreferences.CommonFolder + "\\Banques\\Certificat\\" + bank.HostID + "_E002.bin", FileMode.Open))
                {
                    ebicsContext.ServerEncryptionCertificate = new Byte[fileStream.Length];
                    fileStream.Read(ebicsContext.ServerEncryptionCertificate, 0, (int)fileStream.Length);
                    fileStream.Close();
                }
                if (ebicsContext.ServerEncryptionCertificate == null)
                {
                    ebicsContext.ResultCode = "999998";
                }

                // RsaKey is true in this branch, so this clears the X509 flag that NewEbicsContext
                // set.
                ebicsContext.X509ServerCertificat = !bank.RsaKey;
            }

            // The country code is only overwritten when one is supplied, so the context's own
            // default stays otherwise.
            if (!string.IsNullOrEmpty(countryCode))
            {
                ebicsContext.CountryCode = countryCode;
            }
            ebicsContext.FileType = typeEbics;
            // The caller's test flag replaces the test mode that was always set during
            // initialisation.
            ebicsContext.TestMode = test;
            return ebicsContext;
        }

        /// <summary>
        /// Lancement du protocole de changement de clef <code>Sage.Ebics.IEbicsProtocol.SendFile</code>
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="A005">valeur du certificat A005</param>
        /// <param name="E002">valeur du certificat E002</param>
        /// <param name="X002">valeur du certificat X002</param>
        /// <param name="returnLabel"></param>
        /// <returns></returns>
        internal static bool ImplementEbicsContextChangeKey(BkEBankEbics bank, BkCertificatValue A005, BkCertificatValue E002, BkCertificatValue X002, ref String returnLabel)
        {
            String orderType = "";
            // The encryption and authentication keys must change together. If only one of E002 and
            // X002 is given, the method returns false without contacting the bank.
            if (E002 != null && X002 == null || E002 == null && X002 != null)
            {
                return false;
            }
            else if (A005 == null)
            {
                // With no new A005, both E002 and X002 given selects HCA. If none of the three is
                // given, orderType stays empty and the request still goes ahead with it.
                if (E002 != null && X002 != null) orderType = "HCA";
            }
            else if (E002 == null && X002 == null)
            {
                // A new A005 alone selects PUB, which changes only the signature key.
                orderType = "PUB";
            }
            else
            {
                // A new A005 plus both other keys selects HCS, which changes all three keys at
                // once.
                orderType = "HCS";
            }
            IEbicsContext ebicsContext = null;
            // The context is built for the bank's current order id and country, with test mode off
            // and the ChangementClef role, so the current A005 is exported for signing.
            ebicsContext = ImplementEbicsContextTransfertOrder(bank, orderType, false, bank.OrderID, bank.CountryCode, RoleEbics.ChangementClef);
            if (ebicsContext != null)
            {
                if (string.IsNullOrEmpty(ebicsContext.ResultCode))
                {
                    // Each new key reuses the password of the current one, and each new
                    // certificate is exported only when it was supplied.
                    ebicsContext.X509NewSignaturePassWord = ebicsContext.X509SignaturePassWord;
                    if (A005 != null) ebicsContext.NewUserSignatureCertificate = GetX509CertificatPkcs12(A005.SerialNumber, A005.Store);
                    ebicsContext.X509NewEncryptionPassWord = ebicsContext.X509EncryptionPassWord;
                    if (E002 != null) ebicsContext.NewUserEncryptionCertificate = GetX509CertificatPkcs12(E002.SerialNumber, E002.Store);
                    ebicsContext.X509NewAuthenticationPassWord = ebicsContext.X509AuthenticationPassWord;
                    if (X002 != null) ebicsContext.NewUserAuthenticationCertificate = GetX509CertificatPkcs12(X002.SerialNumber, X002.Store);
                    ebicsContext.OrderType = orderType;
                    // External signing has to finish before sending. A cancelled or failed device
                    // check stops the change with a fixed error label.
                    if (!_signFulOrder(bank, ebicsContext))
                    {
                        returnLabel = "Echec de la signature externe";
                        return false;
                    }
                    // The order carries no payload stream, since the new keys travel in the
                    // context itself.
                    InstanceEbicsProtocol.SendFile(ebicsContext, (Stream)null, null, null, null);
                    // Only these two result codes count as success. Any other code, including one
                    // set while the context was built, returns false with the bank's label.
                    if (ebicsContext.ResultCode == "000000" || ebicsContext.ResultCode == "011000")
                    {
                        return true;
                    }
                }
                // This also covers contexts that already had a failure code from
                // ImplementEbicsContextTransfertOrder, so returnLabel then holds whatever label
                // that context has.
                returnLabel = ebicsContext.ResultLabel;
                return false;
            }
            return false;
        }
        /// <summary>
        /// Lancement de la signature du fichier d'initialisation avec la méthode de signature externe
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="ebics"></param>
        /// <returns></returns>
        private static Boolean _signFulOrder(BkEBankEbics bank, IEbicsContext ebics)
        {
            // Without external signing, the context is left untouched and the method reports
            // success.
            if (bank.SignatureExterne)
            {
                // The signer checks that the device holding the A005 key is present before
                // anything is signed.
                ISignatureExterne signer = ManageSecurityService.GetNewSignature("");
                int iRes = 0;
                // The loop runs while VerifyKeyFor returns a positive value. A result of 2 ends it
                // with failure, and any other positive result asks the user to insert the device
                // and then checks again.
                while ((iRes = signer.VerifyKeyFor(bank.CertificatX509_A005.SerialNumber, 0, bank.CertificatA005File, EaiPreferences.ModeSignatureTS)) > 0)
                {
                    if (iRes == 2) return false;
                    else
                    {
                        String issuer = "";
                        Int32 indice;
                        // Shows the issuer's common name when one exists, taking the text after
                        // CN= up to the next comma, and otherwise the whole issuer string.
                        if ((indice = bank.CertificatX509_A005.Issuer.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                        {
                            issuer = bank.CertificatX509_A005.Issuer.Substring(indice + 3);
                            if ((indice = issuer.IndexOf(",")) >= 0)
                            {
                                issuer = issuer.Substring(0, indice);
                            }
                        }
                        else issuer = bank.CertificatX509_A005.Issuer;
                        // Choosing Cancel, or closing the box, abandons the signature and the
                        // order.
                        if (MessageBox.Show(null, "Insérez votre dispositif de sécurité : " + issuer, ((EaiServiceCapabilities)BankEbicsCapabilities.Instance).FullApplicationName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                }
                byte[] buffer = null;
                String msgHash = "";
                String certHash = "";
                String sha256Hash = "";

                // The hash to sign goes into a randomly named .tmp file under Banques\temp in the
                // common folder, because both signing paths read from a file.
                String filename = Path.Combine(EaiPreferences.CommonFolder, "Banques\\temp\\" + new Random().Next().ToString() + ".tmp");
                // The protocol engine gives the base64 hash of the order being prepared. It is
                // decoded and saved as raw bytes.
                String to_sign = InstanceEbicsProtocol.GetBase64HashFromFulOrder(ebics);
                UbiFile.SaveBinary(filename, Convert.FromBase64String(to_sign));
                // The CryptoAPI path signs through the local signing helper. The other path reads
                // the bytes back, computes their SHA-256, and has the external signer sign them
                // with the A005 serial number.
                if (signer.IsCryptoUsing())
                {
                    buffer = ImplementObjectEbicsLocal.ImplementEbicsSigneData(null, filename, "Sage.X509.X509V3Certificate,Sage.X509.dll", Guid.NewGuid().ToString(), ref msgHash, ref certHash, ref sha256Hash, bank, true);
                }
                else
                {
                    Byte[] data = UbiFile.LoadBinary(filename);
                    System.Security.Cryptography.SHA256 SHA256 = new System.Security.Cryptography.SHA256Managed();
                    SHA256.ComputeHash(data);
                    sha256Hash = Convert.ToBase64String(SHA256.Hash);
                    buffer = signer.SignData(data, bank.CertificatX509_A005.SerialNumber);
                }
                ebics.ExportPrivateKeySignature = false;
                ebics.AttributOrder = "OZHNN";
                // The signature bytes are read as UTF-8 text and stored in SignatureE. The order
                // attribute and the disabled key export match an order signed outside the context.
                ebics.SignatureE = System.Text.Encoding.UTF8.GetString(buffer);
            }
            return true;
        }

        /// <summary>
        /// serialization d'un objet en format xml pour l'envoi vers la banque
        /// </summary>
        /// <param name="typeobject"></param>
        /// <param name="objet"></param>
        /// <param name="omitXmlDeclaration"></param>
        /// <returns></returns>
        internal static object SerializeObjectFrom(Type typeobject, object objet, bool omitXmlDeclaration)
        {
            XmlSerializer serialize = null;
            XmlSerializerNamespaces ns = null;
            try
            {
                // An empty default namespace is used. If construction fails the error is only
                // logged, serialize stays null, and the call below throws inside its try, so the
                // method returns null.
                serialize = new XmlSerializer(typeobject, "");
            }
            catch (Exception ex)
            {
                UbiLog.Debug(ex);
            }

            StringBuilder strOut = new StringBuilder();
            XmlWriterSettings strOutSetting = new XmlWriterSettings();
            // Callers decide whether the XML declaration is written, since some payloads are
            // embedded in other XML.
            strOutSetting.OmitXmlDeclaration = omitXmlDeclaration;

            using (XmlWriter writer = XmlWriter.Create(strOut, strOutSetting))
            {
                try
                {
                    // Passing null namespaces lets the serializer add its default namespace
                    // declarations.
                    serialize.Serialize(writer, objet, ns);

                }

                catch (Exception e)
                {
                    Console.WriteLine(e);
                    return null;
                }
            }

            // The initializer sets PreserveWhitespace before InnerXml, so whitespace is kept
            // during parsing. The result is an XmlDocument typed as object.
            return new XmlDocument() { PreserveWhitespace = true, InnerXml = strOut.ToString() };
        }

        /// <summary>
        /// Récupère l'objet issue de la lecture de l'entrée d'une chaine formaté au format xml PSU
        /// </summary>
        /// <param name="order">Obet de définition de l'ordre</param>
        /// <param name="str">Ordre reçu format xml</param>
        /// <param name="defaultNamespace">le namespace de l'objet</param>
        /// <returns>order object</returns>
        public static object DeserializeObjectFrom(Type order, String str, String defaultNamespace)
        {
            try
            {
                // Any parse or mapping error is logged and gives null, so callers must check for
                // null rather than catch exceptions.
                StringReader fileReader = new StringReader(str);
                XmlSerializer serialize = new XmlSerializer(order, defaultNamespace);
                return serialize.Deserialize(fileReader);
            }
            catch (Exception ex)
            {
                UbiLog.Debug(ex);
                return null;
            }
        }

        /// <summary>
        /// Rend imprimante la ligne pour ligne un tableau de string : ne fonction pas
        /// </summary>
        /// <param name="ligne"></param>
        public static void PrintRapportEbics(String[] ligne)
        {
            // Prints nothing. Debug.Fail only raises an assertion in debug builds, and release
            // builds return at once.
            System.Diagnostics.Debug.Fail("PrintRapport : désuet. A remplacer par les ManagerDialog appropriés.");
        }
        
        /// <summary>
        /// Print report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private static void pd_PrintRapport(Object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
        }
        /// <summary>
        /// Transmet une commande au serveur de la banque : 
        /// - charge le fichier contenant les données a<code>Sage.Ebics.IEbicsProtocol.SendFile</code>
        /// - charge une autorisation de signature si nécessaire a<code>Sage.Ebics.IEbicsProtocol.SendFile</code>
        /// </summary>
        /// <param name="bank">contexte de travail</param>
        /// <param name="type">l'ordre emetteur</param>
        /// <param name="fileName">le fichier a emettre</param>
        /// <param name="attributOrder">le mode de génréation de la signature pour les ordre non fichier</param>
        /// <returns>Ok envoi réussi, Failed envoi échoué</returns>
        public static Boolean TransmitEbicsOrder(BkEBankEbics bank, String type, String fileName, String attributOrder)
        {
            // A null context means the bank is not active or its server keys are missing, and the
            // send is refused without contacting the bank.
            IEbicsContext ebicsContext = InstantieEbicsOrder(bank, type, null, BkETypeSens.Emission);

            if (ebicsContext == null)
            {
                return false;
            }

            // The attribute is set after the context is built, so a null value here overwrites any
            // attribute set earlier.
            ebicsContext.AttributOrder = attributOrder;
            // The protocol engine reads the named file and uploads it. Success is judged only by
            // the two accepted result codes.
            InstanceEbicsProtocol.SendFile(ebicsContext, fileName, null);
            if (ebicsContext.ResultCode == "000000" || ebicsContext.ResultCode == "011000")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Transmet une commande au serveur de la banque : 
        /// - charge le fichier contenant les données a<code>Sage.Ebics.IEbicsProtocol.SendFile</code>
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="type"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Boolean TransmitEbicsOrder(BkEBankEbics bank, String type, String fileName)
        {
            return TransmitEbicsOrder(bank, type, fileName, null);
        }

        /// <summary>
        /// Réception d'un ordre auprès de la banque
        /// </summary>
        /// <param name="bank">contexte de travail</param>
        /// <param name="type">l'ordre réceptionné</param>
        /// <param name="fileName">le fichier à réceptionner</param>
        /// <param name="typeFile">le type d'emission en fonction du type de fichier a emettre</param>
        /// <param name="deb">le début du filtre</param>
        /// <param name="fin">la fin du filtre</param>
        /// <returns>Ok transfert réussi, Failed transfert échoué</returns>
        public static Boolean ReceiveEbicsOrder(BkEBankEbics bank, String type, String fileName, String typeFile, DateTime deb, DateTime fin)
        {
            IEbicsContext ebicsContext = InstantieEbicsOrder(bank, type, typeFile, BkETypeSens.Reception);
            // PTK orders get a specific order parameter and attribute before the download. Other
            // types keep the context defaults.
            if (type == "PTK" && ebicsContext != null)
            {
                ebicsContext.TypeOrderParam = TypeOrderParamEnum.S;
                ebicsContext.AttributOrder = "DZHNN";
            }

            if (ebicsContext == null)
            {
                return false;
            }
            // Any existing file is removed and recreated before the download, so a failed transfer
            // still leaves an empty or partial file at that path.
            if (File.Exists(fileName)) File.Delete(fileName);
            using (FileStream outStream = new FileStream(fileName, FileMode.Create))
            {
                // The date filter bounds are passed as strings formatted with the current culture.
                InstanceEbicsProtocol.GetFile(ebicsContext, outStream, deb.ToString(), fin.ToString(), null);
                outStream.Close();
                outStream.Dispose();
            }
            if (ebicsContext.ResultCode == "000000" || ebicsContext.ResultCode == "011000")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Init Order
        /// </summary>
        /// <param name="bank"></param>
        /// <param name="type"></param>
        /// <param name="typeEbics"></param>
        /// <param name="sens">sens de l'ordre : envoi ou réception</param>
        /// <returns></returns>
        internal static IEbicsContext InstantieEbicsOrder(BkEBankEbics bank, String type, String typeEbics, BkETypeSens sens)
        {
            // Orders are refused while the bank's key initialisation is unfinished.
            if (bank.StatusBank != BkEBankState.Active)
            {
                return null;
            }
            // The order counter is advanced before the context is built, so each attempt uses a
            // new order id even if it fails.
            bank.IncrementBankOrder();
            IEbicsContext ebicsContext = ImplementEbicsContextTransfertOrder(bank, typeEbics, false, bank.OrderID, bank.CountryCode, (sens == BkETypeSens.Reception ? RoleEbics.TransfertReception : RoleEbics.TransfertEmission));
            // Any ResultCode set while building means a server key is missing, and the context is
            // dropped. Otherwise the HPB order type from initialisation is replaced by the
            // requested one.
            if (string.IsNullOrEmpty(ebicsContext.ResultCode))
            {
                ebicsContext.OrderType = type;
            }
            else
            {
                ebicsContext = null;
            }
            return ebicsContext;
        }

        /// <summary>
        /// Permet de gérer l'utilisation du joker dans le nom du fichier
        /// Effectue une concaténation de fichier si utilisation du joker
        /// </summary>
        /// <param name="fileName">nom du fichier ou exitst on non le joker</param>
        /// <param name="withJoker">boolean d'information sur l'utilisation du joker</param>
        /// <returns>le nom du fichier à utiliser 1-A=>A, 2 ?.?=>concaténation et rend le nom du fichier temporaire de concaténation</returns>
        internal static String ManageFileWithJoker(String fileName, ref Boolean withJoker)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                String fileNomCpl = "";
                // Only names holding * or ? are expanded. Other names, and null or empty ones, are
                // returned unchanged, and withJoker is never reset to false.
                if (fileName.Contains("*") || fileName.Contains("?"))
                {
                    withJoker = true;
                    // The pattern part is matched inside its directory. No match throws
                    // IOException, so an empty selection is never sent.
                    String[] listeFile = Directory.GetFiles(Path.GetDirectoryName(fileName), Path.GetFileName(fileName));
                    if (listeFile.Length == 0) throw new IOException("Aucun fichier correspond au chemin : " + fileName);
                    // The matches are appended byte for byte into a new temporary file, in the
                    // order Directory.GetFiles returns them. For example, three 10-byte files give
                    // one 30-byte file.
                    fileNomCpl = Path.GetTempFileName();
                    if (!string.IsNullOrEmpty(fileNomCpl))
                    {
                        try
                        {
                            using (FileStream outStream = new FileStream(fileNomCpl, FileMode.Create))
                            {
                                foreach (String name in listeFile)
                                {
                                    byte[] buffer = File.ReadAllBytes(name);
                                    outStream.Write(buffer, 0, buffer.Length);
                                }
                            }
                        }
                        catch
                        {
                            // On any read or write failure the partial merged file is deleted and
                            // the error is rethrown.
                            File.Delete(fileNomCpl);
                            throw;
                        }
                    }
                    return fileNomCpl;
                }
            }
            return fileName;
        }

        /// <summary>
        /// Recupère le Pkcs12 d'un certificat par son numero de série
        /// </summary>
        /// <param name="serialNumber">le numero de série à récupérer</param>
        /// <param name="store">le contenu store</param>
        /// <returns>le tableau de byte du pkcs12</returns>
        public static Byte[] GetX509CertificatPkcs12(String serialNumber, String store)
        {
            // The certificate is exported with its private key under the shared PKCS#12 password,
            // the same one set as every context's certificate password. Export errors, such as a
            // non-exportable key, give null.
            X509Certificate2 cert = (X509Certificate2)GetX509Certificat(serialNumber, store);
            byte[] value;
            if (cert != null)
            {
                try
                {
                    value = cert.Export(X509ContentType.Pfx, ManageCertificat.Pkcs12Password);
                }
                catch
                {
                    value = null;
                }
            }
            else return null;
            return value;
        }

        /// <summary>
        /// Recupère le Pkcs12 sans clef privé d'un certificat par son numero de série
        /// </summary>
        /// <param name="serialNumber">le numero de série à récupérer</param>
        /// <param name="store">le contenu store</param>
        /// <returns>le tableau de byte du pkcs12</returns>
        public static Byte[] GetX509CertificatWithoutPrivateKey(String serialNumber, String store)
        {
            X509Certificate2 cert = (X509Certificate2)GetX509Certificat(serialNumber, store);
            if (cert != null)
            {
                // Exports only the public DER certificate, used for the bank's server keys.
                return cert.Export(X509ContentType.Cert);
            }
            else return null;
        }

        /// <summary>
        /// Recupère le Pkcs12 d'un certificat par son numero de série
        /// </summary>
        /// <param name="serialNumber">le numero de série à récupérer</param>
        /// <param name="store">le contenu store</param>
        /// <returns>le tableau de byte du pkcs12</returns>
        public static X509Certificate GetX509Certificat(String serialNumber, String store)
        {
            X509Certificate certificate = null;
            // Opens the named store read-only. The string constructor uses the current user's
            // location.
            X509Store myStore = new X509Store(store);
            myStore.Open(OpenFlags.ReadOnly);
            // The search does not require valid certificates, so expired ones can match. The loop
            // then keeps only an exact string match on GetSerialNumberString, and returns the
            // first one.
            X509CertificateCollection col = myStore.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
            if (col.Count > 0)
            {
                foreach (X509Certificate cert in col)
                {
                    if (cert.GetSerialNumberString().Equals(serialNumber))
                    {
                        certificate = cert;
                        break;
                    }
                }
            }
            // Returns null when nothing matches exactly.
            myStore.Close();
            return certificate;
        }

        /// <summary>
        /// Implementation du contexte d'initialisation ebics
        /// </summary>
        /// <param name="signataire">le lien de signataire</param>
        /// <param name="objetSecurite">nom complet de l'object security</param>
        /// <param name="role">le role souhaité pour le signataire</param>
        /// <returns></returns>
        internal static IEbicsContext ImplementEbicsContextInitialisationSignataire(BkEBankEbicsToSignataireLink signataire, string objetSecurite, RoleEbics role)
        {
            // Does the same setup as ImplementEbicsContextInitialisation, but for one signatory of
            // a bank. Host, partner, URL and the E002/X002/A005 records come from the linked bank,
            // while user id, state and order ids come from the signatory.
            IEbicsContext ebicsContext = NewEbicsContext;
            ebicsContext.HostId = signataire.LinkToBankEbics.HostID;
            string path = EaiPreferences.BankEbicsPathTrace;
            if (!string.IsNullOrEmpty(path))
            {
                path = path + "\\TRACE" + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".txt";
            }
            ebicsContext.HttpLogFile = path;
            // Always holds three order ids in a fixed order: INI, HIA and HPB.
            ebicsContext.OrderIds = new string[3];
            ebicsContext.OrderIds[0] = signataire.OrderINI;
            ebicsContext.OrderIds[1] = signataire.OrderHIA;
            ebicsContext.OrderIds[2] = signataire.OrderHPB;
            ebicsContext.PartnerId = signataire.LinkToBankEbics.PartnerID;
            ebicsContext.ProductId = "TEST";
            ebicsContext.ProductLanguage = "fr";
            ebicsContext.ProductName = "Sage direct";
            ebicsContext.TimeStamp = DateTime.Now;
            ebicsContext.SystemId = "";
            ebicsContext.TestMode = true;
            ebicsContext.Url = signataire.LinkToBankEbics.UrlBank;
            // The user id comes from the signatory, not from the bank record.
            ebicsContext.UserId = signataire.UserID;
            ebicsContext.X509AuthenticationPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509EncryptionPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509SignaturePassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.SetProtocolVersion("H003");
            if (string.IsNullOrEmpty(objetSecurite))
            {
                if (!BankEbicsCapabilities.Instance.IsCryptoApi)
                {
                    ebicsContext.X509CertificateAssemblyString = "Sage.X509.OpenSSL.X509V3Certificate,Sage.X509.OpenSSL.dll";
                }
            }
            else
            {
                ebicsContext.X509CertificateAssemblyString = objetSecurite;
            }

            // Follows the signatory's own key state with the same mapping as for a bank: INI, then
            // HIA, then HPB.
            switch (signataire.StatusSignataire)
            {
                case BkEBankState.NoKey:
                    ebicsContext.Status = EbicsStatusEnum.INI;
                    ebicsContext.OrderType = "INI";
                    break;
                case BkEBankState.IniDone:
                    ebicsContext.Status = EbicsStatusEnum.HIA;
                    ebicsContext.OrderType = "HIA";
                    break;
                case BkEBankState.HiaDone:
                    ebicsContext.Status = EbicsStatusEnum.HPB;
                    ebicsContext.OrderType = "HPB";
                    break;
                case BkEBankState.Active:
                    ebicsContext.Status = EbicsStatusEnum.HPB;
                    ebicsContext.OrderType = "HPB";
                    break;
            }

            // r02020
            BkECertificatX509 A005 = signataire.LinkToBankEbics.CertificatX509_A005;
            // Encryption and authentication keys are still taken from the bank record for a
            // signatory.
            BkECertificatX509 E002 = signataire.LinkToBankEbics.CertificatX509_E002;
            BkECertificatX509 X002 = signataire.LinkToBankEbics.CertificatX509_X002;

            // The proxy rules are the same as for bank contexts, including the split on the last
            // colon and the default port 80.
            if (!EaiPreferences.DontUseProxy)
            {
                if (string.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                {
                    ebicsContext.ProxyUrl = "Default";
                }
                else
                {
                    ebicsContext.ProxyLogin = EaiPreferences.ProxyLogin;
                    if (string.IsNullOrEmpty(EaiPreferences.ProxyChecksum))
                    {
                        ebicsContext.ProxyPwd = EaiPreferences.ProxyPwd;
                    }
                    else
                    {
                        ebicsContext.ProxyPwd = EaiPortailSageObject.DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum);
                    }
                    ebicsContext.ProxyUrl = EaiPreferences.ProxyUrl;
                    int i = ebicsContext.ProxyUrl.LastIndexOf(':');
                    if (i != -1)
                    {
                        ebicsContext.ProxyUrl = ebicsContext.ProxyUrl.Substring(0, i);
                        ebicsContext.ProxyPort = EaiPreferences.ProxyUrl.Substring(i + 1);
                    }
                    else
                    {
                        ebicsContext.ProxyPort = "80";
                    }
                }
            }
            else
            {
                ebicsContext.ProxyUrl = "";
            }

            try
            {
                // Only the Initialisation and InitialisationSignature cases use the signatory's
                // own data. The DonneeSignature, ChangementClef and TransfertEmission cases use
                // the bank's A005.
                switch (role)
                {
                    case RoleEbics.DonneeSignature:
                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(A005.Issuer);
                        ebicsContext.ExportPrivateKeySignature = false;
                        break;
                    case RoleEbics.Initialisation:
                        // The signatory's own signature key (not the bank's A005), the one its signatures are made with.
                        ebicsContext.UserSignatureCertificate = GetX509CertificatPkcs12(signataire.LinkToSignataire.SerialNumberCert, System.Security.Cryptography.X509Certificates.StoreName.My.ToString());
                        break;
                    case RoleEbics.ChangementClef:
                        ebicsContext.UserSignatureCertificate = GetX509CertificatPkcs12(A005.SerialNumber, A005.Store);
                        break;
                    case RoleEbics.InitialisationSignature:
                        ebicsContext.ExportPrivateKeySignature = false;
                        if (signataire.LinkToSignataire.IsRealCertificat && !string.IsNullOrEmpty(signataire.LinkToSignataire.CertificatA005File))
                        {
                            ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(signataire.LinkToSignataire.CertificatA005File);
                        }
                        break;
                    case RoleEbics.TransfertEmission:
                        ebicsContext.UserSignatureCertificate = GetX509CertificatPkcs12(A005.SerialNumber, A005.Store);
                        break;
                }
            }
            catch (Exception e)
            {
                UbiLog.Debug(e);
                int indice;
                // The fallback takes the common name from the signatory's label instead of from
                // the certificate issuer.
                if ((indice = signataire.LinkToSignataire.Label.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                {
                    string cnEmeteur = signataire.LinkToSignataire.Label.Substring(indice + 3);
                    if ((indice = cnEmeteur.IndexOf(",")) >= 0)
                    {
                        cnEmeteur = cnEmeteur.Substring(0, indice);
                    }
                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(cnEmeteur);
                }
                else
                {
                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(signataire.LinkToSignataire.Label);
                }
                ebicsContext.ExportPrivateKeySignature = false;
            }

            // The external file used here is the signatory's A005 file, and it is loaded only when
            // the signatory has a real certificate.
            if (ebicsContext.UserSignatureCertificate == null)
            {
                ebicsContext.ExportPrivateKeySignature = false;
                if (signataire.LinkToSignataire.IsRealCertificat && !string.IsNullOrEmpty(signataire.LinkToSignataire.CertificatA005File) && role != RoleEbics.TransfertReception)
                {
                    ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(signataire.LinkToSignataire.CertificatA005File);
                }
            }

            // Exported from the bank record's certificates, so every signatory of a bank shares
            // them.
            ebicsContext.UserEncryptionCertificate = GetX509CertificatPkcs12(E002.SerialNumber, E002.Store);
            ebicsContext.UserAuthenticationCertificate = GetX509CertificatPkcs12(X002.SerialNumber, X002.Store);

            return ebicsContext;
        }
        #endregion Internal Methods
    }
}
