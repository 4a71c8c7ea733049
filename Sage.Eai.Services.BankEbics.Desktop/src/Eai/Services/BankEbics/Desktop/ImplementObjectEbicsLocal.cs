/*
 * Builds and uses EBICS protocol objects for bank exchanges. Context objects are created by
 * reflection from an internal EBICS assembly, filled from a bank record or a bank-to-signatory
 * link, and handed to one shared protocol instance that signs file data. Signing first merges
 * every file matching a wildcard path into one temporary file, hashes it with SHA-256 and picks a
 * certificate alias before calling the protocol. Helpers serialize objects to an XmlDocument and
 * back. A print routine keeps its lines and page position in static fields between PrintPage
 * events. Every field is static, so all callers share the last context, the protocol and the print
 * queue.
 */
using System;
using System.Text;
using Sage.Ebics;
using Ubiquis.Kernel.Reflection;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Bank;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using Ubiquis.Kernel.IO;
using Eai.Shell.Bizlog.Main;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using Eai.Services.BankEbics.Bizlog.Bank;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Serialization;
using Eai.Shell.Bizlog.Shared;

namespace Eai.Services.BankEbics.Desktop
{
    /// <summary>
    /// All members are static, so the class carries no per-instance state and every caller works on
    /// the same fields.
    /// </summary>
    public class ImplementObjectEbicsLocal
    {

        // Méthodes d'implémentantion des objets nécessaires aux traitements d'un fichier au format ebics

        private static IEbicsContext _ebicsContext;
        /// <summary>
        /// The protocol field is created once, on first use of InstanceEbicsProtocol, and then
        /// reused. The context field above it only keeps the most recently built context.
        /// </summary>
        private static IEbicsProtocol _ebicsProtocol;

        #region Impression
        /// <summary>
        /// Font pour l'impression
        /// </summary>
        private static Font _printFont;
        /// <summary>
        /// Document imprimé
        /// </summary>
        private static PrintDocument _printDoc;
        /// <summary>
        /// Nom du document
        /// </summary>
        private static string _printDocName;
        /// <summary>
        /// Chaine de caractère réciptulative pour l'impression
        /// </summary>
        private static string[] _lineToPrint;
        /// <summary>
        /// Labels imprimés en entête
        /// </summary>
        private static string Label1 = "Nom de la banque                         Service                                  Type EBICS";
        /// <summary>
        /// Label1 is padded with spaces so its three column titles line up in the monospaced print
        /// font. Label2 contains a newline, so it takes two text rows, and the header layout in
        /// pd_PrintRapport reserves both by advancing count by 2 after drawing it.
        /// </summary>
        private static string Label2 = "Nom du fichier\nRésultat";

        /// <summary>
        /// Index of the next report line to draw. It survives between PrintPage events so each page
        /// continues where the previous one stopped, and it is set back to 0 after the last page.
        /// </summary>
        private static int _indiceLineToPrint=0;
        #endregion

        /// <summary>
        /// Each read builds a fresh context instance and overwrites the static field, so callers
        /// must keep the returned reference instead of reading the property again.
        /// </summary>
        public static IEbicsContext NewEbicsContext {
            get {
                _ebicsContext = null;
                // The type is first looked up by full name among known types. Only if that fails
                // is the assembly loaded from the installation folder.
                Type typeContext = UbiReflect.LookupType("Sage.Ebics.Internal.EbicsContext", false);
                if (typeContext == null)
                {
                    try
                    {
                        // Assembly.LoadFile needs an absolute path, so the file name is appended
                        // to the installation folder with a backslash.
                        Assembly a = Assembly.LoadFile(UbiApplicationData.InstallationFolder + "\\Sage.Ebics.Internal.dll");
                        typeContext = a.GetType("Sage.Ebics.Internal.EbicsContext");
                    }
                    catch (Exception except)
                    {
                        // A load failure is shown to the user as its exception message in a
                        // message box.
                        MessageBox.Show(except.Message);
                    }
                }

                // Asks for a parameterless instance constructor, public or not, so the internal
                // type does not need to expose a public one.
                ConstructorInfo constructor = typeContext.GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,null, new Type[0], new ParameterModifier[0]);

                // The created object is cast to IEbicsContext. The cast throws if the loaded type
                // does not implement that interface.
                _ebicsContext = (IEbicsContext)constructor.Invoke(new Object[0]);
                return _ebicsContext;
            }
        }

        public static IEbicsProtocol InstanceEbicsProtocol {
            get {
                // Lazy creation: the protocol is built on first access and then shared by every
                // caller. A SetContext call on it therefore changes the context for all of them.
                if (_ebicsProtocol == null) {
                    Type typeContext = UbiReflect.LookupType("Sage.Ebics.Internal.EbicsProtocol", false);
                    if (typeContext == null)
                    {
                        try
                        {
                            Assembly a = Assembly.LoadFile(UbiApplicationData.InstallationFolder + "\\Sage.Ebics.Internal.dll");
                            typeContext = a.GetType("Sage.Ebics.Internal.EbicsProtocol");
                        }
                        catch (Exception except)
                        {
                            MessageBox.Show(except.Message);
                        }
                    }               
                    ConstructorInfo constructor = typeContext.GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, new Type[0], new ParameterModifier[0]);
                    try
                    {
                        // If the constructor throws, the exception is swallowed and the field
                        // stays null, so the next access tries to create it again.
                        _ebicsProtocol = (IEbicsProtocol)constructor.Invoke(new Object[0]);
                    }
                    catch (Exception exception)
                    {
                    }
                }
                return _ebicsProtocol;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="signataire"></param>
        /// <param name="orderIds"></param>
        /// <param name="objetSecurite"></param>
        /// <param name="role"></param>
        /// <returns></returns>
        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbicsToSignataireLink signataire, string[] orderIds, string objetSecurite, RoleEbics role)
        {
            // Builds a context for one signatory link. Identity, URL and key state come from the
            // link and its bank record, while the signature certificate comes from the linked
            // signatory. Each call builds a new context through NewEbicsContext.
            IEbicsContext ebicsContext = NewEbicsContext;

            ebicsContext.HostId = signataire.LinkToBankEbics.HostID;
            String fileLog = EaiPreferences.BankEbicsPathTrace;
            if (!String.IsNullOrEmpty(fileLog))
            {
                // One HTTP trace file per call, named from the trace folder, the word TRACE and a
                // date-time stamp to the second.
                fileLog = fileLog + "\\TRACE" + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".txt";
            }
            // When no trace folder is configured, the null or empty preference value is passed
            // through unchanged.
            ebicsContext.HttpLogFile = fileLog;
            if (orderIds != null)
            {
                // The order ids are copied so that later changes to the caller's array do not
                // reach the context. A null array leaves OrderIds as the context created it.
                ebicsContext.OrderIds = ((string[])(orderIds.Clone()));
            }
            ebicsContext.PartnerId = signataire.LinkToBankEbics.PartnerID;
            // Product identity, an empty system id and test mode are fixed values here and are not
            // taken from preferences.
            ebicsContext.ProductId = "TEST";
            ebicsContext.ProductLanguage = "fr";
            ebicsContext.ProductName = "Sage direct";
            ebicsContext.TimeStamp = System.DateTime.Now;
            ebicsContext.SystemId = "";
            ebicsContext.TestMode = true;
            ebicsContext.Url = signataire.LinkToBankEbics.UrlBank;
            ebicsContext.UserId = signataire.LinkToBankEbics.UserID;
            // The same PKCS#12 password is set for the authentication, encryption and signature
            // certificates.
            ebicsContext.X509AuthenticationPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509EncryptionPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509SignaturePassWord = ManageCertificat.Pkcs12Password;

            // Choice of certificate implementation. An explicit objetSecurite always wins.
            // Otherwise the OpenSSL-based type string is set only when the capabilities report
            // that CryptoApi is not used; in the CryptoApi case the property keeps the value the
            // context was created with.
            if (String.IsNullOrEmpty(objetSecurite))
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

            // Maps the link's key state to an EBICS initialization step. An unknown state sends
            // INI with status Start, and the signature-key state sends HIA with status
            // Initialization. Both the authentication state and the bank-validated state request
            // HPB with status Signed. Any other state leaves Status and OrderType unset.
            switch (signataire.StatusSignataire)
            {
                case BkEBankState.BankUnKown: //Produire ue cle
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Start;
                    ebicsContext.OrderType = "INI";
                    break;
                case BkEBankState.BankByClefSignature: //Produire ue cle
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Initialization;
                    ebicsContext.OrderType = "HIA";
                    break;
                case BkEBankState.BankByClefAuthentification://Produire deux clefs
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Signed;
                    ebicsContext.OrderType = "HPB";
                    break;
                case BkEBankState.BankValideByBanque://Produire deux clefs
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Signed;
                    ebicsContext.OrderType = "HPB";
                    break;
                default:
                    break;
            }

            // Only the bank record's E002 and X002 certificate records are read here. They feed
            // the encryption and authentication certificates at the end of the method, and both
            // must be set on the bank.
            BkECertificatX509 userSignature = signataire.LinkToBankEbics.CertificatX509_E002;// Cert Authentification = E002
            BkECertificatX509 userEncryption = signataire.LinkToBankEbics.CertificatX509_X002;//Cert chiffrement = X002

            #region proxy
            // Proxy settings apply only when proxies are allowed and a proxy URL is set.
            // DontUseProxy clears the URL, while an allowed but empty URL leaves every proxy field
            // untouched.
            if (!EaiPreferences.DontUseProxy)
            {
                if (!String.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                {
                    ebicsContext.ProxyLogin = EaiPreferences.ProxyLogin;
                    if (String.IsNullOrEmpty(EaiPreferences.ProxyChecksum))
                    {
                        ebicsContext.ProxyPwd = EaiPreferences.ProxyPwd;
                    }
                    else
                    {
                        // A stored checksum means the saved proxy password is encrypted and is
                        // decrypted with that checksum. Without a checksum the stored value is
                        // used as it is.
                        ebicsContext.ProxyPwd = EaiPortailSageObject.DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum);
                    }
                    ebicsContext.ProxyUrl = EaiPreferences.ProxyUrl;
                    // The port is split off at the last colon. A preference of name:8080 gives
                    // ProxyUrl name and ProxyPort 8080. With no colon the whole value stays the
                    // URL and the port defaults to 80.
                    int index = ebicsContext.ProxyUrl.LastIndexOf(':');
                    if (index != -1)
                    {
                        ebicsContext.ProxyUrl = ebicsContext.ProxyUrl.Substring(0, index);
                        ebicsContext.ProxyPort = EaiPreferences.ProxyUrl.Substring(index + 1);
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
            #endregion

            try
            {
                // Signature certificate by role. Roles not listed here, such as
                // TransfertReception, set nothing and fall through to the null check below.
                switch (role)
                {
                    case RoleEbics.DonneeAutoSignature:
                        // When the signatory has a real certificate, only its label text is
                        // passed, as UTF-8 bytes, and private key export is off. Otherwise the
                        // PKCS#12 data is read from the My store by serial number, with the export
                        // flag set to true.
                        if (signataire.LinkToSignataire.IsRealCertificat)
                        {
                            ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(signataire.LinkToSignataire.Label);
                            ebicsContext.ExportPrivateKeySignature = false;
                        }
                        else 
                        {
                            ebicsContext.UserSignatureCertificate = ManageCertificatLocal.GetX509CertificatPkcs12(signataire.LinkToSignataire.SerialNumberCert, "My");
                            ebicsContext.ExportPrivateKeySignature = true;
                        }
                        break;
                    case RoleEbics.DonneeSignature:
                        // DonneeSignature always passes the label text and never any key data.
                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(signataire.LinkToSignataire.Label);
                      ebicsContext.ExportPrivateKeySignature = false;// dernier param de l'appel a la protocol est a faux !! resultat eai pas top !!
                      break;
                    case RoleEbics.InitialisationSignature :
                      ebicsContext.ExportPrivateKeySignature = false;
                        // The A005 certificate file is loaded only for a real certificate with a
                        // file path set; otherwise UserSignatureCertificate stays null at this
                        // point.
                        if (signataire.LinkToSignataire.IsRealCertificat && !string.IsNullOrEmpty(signataire.LinkToSignataire.CertificatA005File))
                      {
                            ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(signataire.LinkToSignataire.CertificatA005File);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
              // Any failure in the role switch is logged and falls back to a name: the text after
              // the first CN= in the label, matched without regard to case and cut at the next
              // comma. A label of CN=Signer 1, O=Org gives Signer 1. Without CN=, the whole label
              // is used.
              UbiLog.Debug(e);
              int index = 0;
              // heu un parse a la mormoile a voir si c'est la meilleure méthode
              if((index = signataire.LinkToSignataire.Label.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase))>=0)
              {
                string nameCert =  signataire.LinkToSignataire.Label.Substring(index+3);
                if ((index = nameCert.IndexOf(",")) >= 0)
                {
                  nameCert = nameCert.Substring(0, index) ;
                }
                ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(nameCert);
              }
              else
              {
                ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(signataire.LinkToSignataire.Label);
              }
              ebicsContext.ExportPrivateKeySignature = false;
            }
            // si l'algor n'a pas trouvé de certificat c'est un signataire import pour la première fois on remonte le signataire
            if (ebicsContext.UserSignatureCertificate == null)
            {
              // When there is still no signature certificate, the A005 file is loaded for a real
              // certificate with a file path set. The TransfertReception role is excluded and
              // keeps null.
              ebicsContext.ExportPrivateKeySignature = false;
              // on a bien l'info que c'est un certificat et on l'a en local
              if (signataire.LinkToSignataire.IsRealCertificat && !string.IsNullOrEmpty(signataire.LinkToSignataire.CertificatA005File) && role != RoleEbics.TransfertReception)
              {
                   ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(signataire.LinkToSignataire.CertificatA005File);
               }
            }

            // UserEncryptionCertificate is read from the E002 record and
            // UserAuthenticationCertificate from the X002 record, both as PKCS#12 data in their
            // own stores.
            ebicsContext.UserEncryptionCertificate = ManageCertificat.GetX509CertificatPkcs12(userSignature.SerialNumber, userSignature.Store);
            ebicsContext.UserAuthenticationCertificate = ManageCertificat.GetX509CertificatPkcs12(userEncryption.SerialNumber, userEncryption.Store);
            
           
            return ebicsContext;
        }

        /// <summary>
        /// Shortcut with no objetSecurite, so the certificate implementation falls back to the
        /// capabilities check.
        /// </summary>
        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, RoleEbics role)
        {
            return ImplementEbicsContextInitialisation(bank, orderIds, null, role);
        }

        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, string objetSecurite, RoleEbics role)
        {
            // Same build as the signatory overload, but from the bank record alone. The
            // certificates come from its A005, E002 and X002 records, and the signature choice
            // depends on SignatureExterne instead of on a linked signatory.
            IEbicsContext ebicsContext = NewEbicsContext;

            ebicsContext.HostId = bank.HostID;
            String fileLog = EaiPreferences.BankEbicsPathTrace;
            if (!String.IsNullOrEmpty(fileLog))
            {
                fileLog = fileLog + "\\TRACE" + DateTime.Now.ToString("yyyyMMdd HHmmss") + ".txt";
            }
            ebicsContext.HttpLogFile = fileLog;
            if (orderIds != null)
            {
                ebicsContext.OrderIds = ((string[])(orderIds.Clone()));
            }
            ebicsContext.PartnerId = bank.PartnerID;
            ebicsContext.ProductId = "TEST";
            ebicsContext.ProductLanguage = "fr";
            ebicsContext.ProductName = "Sage direct";
            ebicsContext.TimeStamp = System.DateTime.Now;
            ebicsContext.SystemId = "";
            ebicsContext.TestMode = true;
            ebicsContext.Url = bank.UrlBank;
            ebicsContext.UserId = bank.UserID;
            ebicsContext.X509AuthenticationPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509EncryptionPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509SignaturePassWord = ManageCertificat.Pkcs12Password;

            if (String.IsNullOrEmpty(objetSecurite))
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

            // Same state-to-order-type mapping as the signatory overload, read from the bank's own
            // status.
            switch (bank.StatusBank)
            {
                case BkEBankState.BankUnKown: //Produire ue cle
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Start;
                    ebicsContext.OrderType = "INI";
                    break;
                case BkEBankState.BankByClefSignature: //Produire ue cle
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Initialization;
                    ebicsContext.OrderType = "HIA";
                    break;
                case BkEBankState.BankByClefAuthentification://Produire deux clefs
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Signed;
                    ebicsContext.OrderType = "HPB";
                    break;
                case BkEBankState.BankValideByBanque://Produire deux clefs
                    ebicsContext.Status = Sage.Ebics.EbicsStatusEnum.Signed;
                    ebicsContext.OrderType = "HPB";
                    break;
                default:
                    break;
            }

            // A005 is the signature certificate record. E002 and X002 feed the encryption and
            // authentication certificates at the end, and all three are dereferenced, so they must
            // be set.
            BkECertificatX509 userSignature = bank.CertificatX509_A005;// Cert Authentification = A005
            BkECertificatX509 userEncryption = bank.CertificatX509_E002;// Cert Authentification = E002
            BkECertificatX509 userSecurity = bank.CertificatX509_X002;//Cert chiffrement = X002

            #region proxy
            if (!EaiPreferences.DontUseProxy)
            {
                if (!String.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                {
                    ebicsContext.ProxyLogin = EaiPreferences.ProxyLogin;
                    if (String.IsNullOrEmpty(EaiPreferences.ProxyChecksum))
                    {
                        ebicsContext.ProxyPwd = EaiPreferences.ProxyPwd;
                    }
                    else
                    {
                        ebicsContext.ProxyPwd = EaiPortailSageObject.DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum);
                    }
                    ebicsContext.ProxyUrl = EaiPreferences.ProxyUrl;
                    int index = ebicsContext.ProxyUrl.LastIndexOf(':');
                    if (index != -1)
                    {
                        ebicsContext.ProxyUrl = ebicsContext.ProxyUrl.Substring(0, index);
                        ebicsContext.ProxyPort = EaiPreferences.ProxyUrl.Substring(index + 1);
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
            #endregion

            try
            {
                switch (role)
                {
                    case RoleEbics.DonneeAutoSignature:
                        // With an external signature, only the A005 issuer text is passed. A local
                        // certificate is read as PKCS#12 from its store with private key export
                        // on; ImplementEbicsSigneData later signs with these bytes.
                        if (bank.SignatureExterne == true)
                        {
                            ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(userSignature.Issuer);
                            ebicsContext.ExportPrivateKeySignature = false;
                        }
                        else 
                        {
                            ebicsContext.UserSignatureCertificate = ManageCertificatLocal.GetX509CertificatPkcs12(userSignature.SerialNumber, userSignature.Store);
                            ebicsContext.ExportPrivateKeySignature = true;
                        }
                        break;
                    case RoleEbics.DonneeSignature:
                        // DonneeSignature passes only the A005 issuer text.
                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(userSignature.Issuer);
                        ebicsContext.ExportPrivateKeySignature = false;// dernier param de l'appel a la protocol est a faux !! resultat eai pas top !!
                        break;
                    case RoleEbics.InitialisationSignature :
                        ebicsContext.ExportPrivateKeySignature = false;
                        if (bank.SignatureExterne == true && !string.IsNullOrEmpty(bank.CertificatA005File))
                        {
                            ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(bank.CertificatA005File);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // heu un parse a la mormoile a voir si c'est la meilleure méthode
                int index = 0;
                // Unlike the signatory overload, the exception is not logged. The fallback name is
                // taken from the CN of the A005 issuer, cut at the first comma, or is the whole
                // issuer text when there is no CN.
                if ((index = userSignature.Issuer.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                {
                    string nameCert = userSignature.Issuer.Substring(index + 3);
                    if ((index = nameCert.IndexOf(",")) >= 0)
                    {
                        nameCert = nameCert.Substring(0, index);
                    }
                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(nameCert);
                }
                else
                {
                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(userSignature.Issuer);
                }
               
                ebicsContext.ExportPrivateKeySignature = false;
            }

            // si l'algor n'a pas trouvé de certificat c'est un signataire import pour la première fois on remonte le signataire
            if (ebicsContext.UserSignatureCertificate == null)
            {
                ebicsContext.ExportPrivateKeySignature = false;
                // Same last attempt as in the signatory overload, but gated by SignatureExterne
                // and the bank's A005 file path, and never for TransfertReception.
                if (bank.SignatureExterne == true && !string.IsNullOrEmpty(bank.CertificatA005File) && role != RoleEbics.TransfertReception)
                {
                    ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(bank.CertificatA005File);
                }
            }

            // E002 becomes the encryption certificate and X002 the authentication certificate.
            ebicsContext.UserEncryptionCertificate     = ManageCertificat.GetX509CertificatPkcs12(userEncryption.SerialNumber,  userEncryption.Store);
            ebicsContext.UserAuthenticationCertificate = ManageCertificat.GetX509CertificatPkcs12(userSecurity.SerialNumber,    userSecurity.Store);

            return ebicsContext;
        }

        internal static IEbicsContext ImplementEbicsContextTransfertOrder(BkEBankEbics bank, string typeEbics, bool test, string orderIds, string countryCode, RoleEbics role)
        {
            throw new Exception("A faire");
        }

        /// <summary>
        /// Implemente l'objet de signature sans signataire
        /// </summary>
        /// <param name="service">Service des données a signer</param>
        /// <param name="fileName">nom du fichier qui a généré les données a signer</param>
        /// <param name="securityUse">dll de signature</param>
        /// <param name="fileTemp">chemin des fichiers (*.*) fusionner (cas d'utilisation d'un joker)</param>
        /// <param name="fileListTemp">chemin de la liste des fichiers (*.*) fusionner (cas d'utilisation d'un joker)</param>
        /// <param name="checksum">le checksum généré par la signature du/les fichiers (cas d'utilisation d'un joker)</param>
        /// <returns>Les données signées</returns>
        public static byte[] ImplementEbicsSigneData(BkEServiceBank service, string fileName, string securityUse, ref string fileTemp, ref string fileListTemp, ref string checksum)
        {
            // Signs without a signatory: the bank's own A005 certificate and user id are used.
            return ImplementEbicsSigneData(service, fileName, securityUse, null, ref fileTemp, ref fileListTemp, ref checksum);
        }

        /// <summary>
        /// Implemente l'objet de signature
        /// </summary>
        /// <param name="service">Service des données a signer</param>
        /// <param name="fileName">nom du fichier qui a généré les données a signer</param>
        /// <param name="securityUse">dll de signature</param>
        /// <param name="signataire">le signataire</param>
        /// <param name="fileTemp">chemin des fichiers (*.*) fusionner (cas d'utilisation d'un joker)</param>
        /// <param name="fileListTemp">chemin de la liste des fichiers (*.*) fusionner (cas d'utilisation d'un joker)</param>
        /// <param name="checksum">le checksum généré par la signature du/les fichiers (cas d'utilisation d'un joker)</param>
        /// <returns>Les données signées</returns>
        public static byte[] ImplementEbicsSigneData(BkEServiceBank service, string fileName, string securityUse, BkESignataire signataire, ref string fileTemp, ref string fileListTemp, ref string checksum)
        {
            bool withJoker = false;
            // fileName is replaced by the merged file's path relative to CommonFolder. An empty
            // name returns null before any context is built. A path that matches no file throws
            // IOException from the merge.
            fileName = ManageFileWithJoker(fileName, ref fileTemp, ref fileListTemp, ref withJoker);
            if (String.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // contexte = connexion + payload(certificat, donnée) + ordre id
            IEbicsContext ebicsContext = ImplementEbicsContextInitialisation(service.BankEbics, null, securityUse, RoleEbics.DonneeAutoSignature);
            // dataToSign stays null on every path that finds no alias, no matching link or no
            // signature result.
            byte[] dataToSign = null;
            // The context is always built from the bank record with the auto-signature role, even
            // when a signatory is given. For a signatory, only its UserId is replaced below.
            if (ebicsContext != null)
            {
                // lecture du fichier de données
                byte[] dataRead = UbiFile.LoadBinary(UbiApplicationData.CommonFolder +"\\"+ fileName);
                
                // lecture du certificat dans le stocke
                string aliasCertificatAuthentifie = null;
                // Certificate lookup: a signatory's certificate comes from the My store by its
                // serial number, otherwise the bank's A005 certificate comes from its own store.
                // With neither, the alias stays null and nothing is signed. The merged data read
                // just above comes from CommonFolder, where ManageFileWithJoker wrote it.
                X509Certificate2 certificat = null;
                if(signataire != null)
                {
                    // When a link with the same instance id exists, the signatory's user id in
                    // this bank replaces the bank's UserId on the context.
                    certificat = (X509Certificate2)ManageCertificatLocal.GetX509Certificat(signataire.SerialNumberCert, "My");
                    //recuperation du userId pour ce serial number dans la banque
                    BkEBankEbicsToSignataireLink lkBankServSigna = GetSignataireBanqueFromService(service, signataire);
                    if (lkBankServSigna != null)
                    {
                        ebicsContext.UserId = lkBankServSigna.UserID;
                    }
                }
                else 
                {
                    if (service.BankEbics.CertificatX509_A005 != null)
                    {
                        certificat = (X509Certificate2)ManageCertificatLocal.GetX509Certificat(service.BankEbics.CertificatX509_A005.SerialNumber, service.BankEbics.CertificatX509_A005.Store);
                    }
                }
               
                if (certificat != null)
                {
                    // Alias rule: use the friendly name unless it is empty or equal to that one
                    // file name. Otherwise use the CN of the issuer, then the CN of the subject,
                    // each cut at the first comma, and finally the full subject. For example, an
                    // issuer of CN=Bank CA, O=Org gives Bank CA.
                    if(!string.IsNullOrEmpty(certificat.FriendlyName) && certificat.FriendlyName != "titier.pfx")
                    {
                        aliasCertificatAuthentifie = certificat.FriendlyName;
                    }
                    else 
                    {
                        int index = 0;
                        if ((index = certificat.Issuer.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                        {
                            aliasCertificatAuthentifie = certificat.Issuer.Substring(index + 3);
                            //il peut y avoir une virgule après
                            if ((index = aliasCertificatAuthentifie.IndexOf(",")) >= 0)
                            {
                                aliasCertificatAuthentifie = aliasCertificatAuthentifie.Substring(0, index);
                            } 
                        }
                        else if ((index = certificat.Subject.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                        {
                            aliasCertificatAuthentifie = certificat.Subject.Substring(index + 3);
                            //il peut y avoir une virgule après
                            if ((index = aliasCertificatAuthentifie.IndexOf(",")) >= 0)
                            {
                                aliasCertificatAuthentifie = aliasCertificatAuthentifie.Substring(0, index);
                            } 
                        }
                        else
                        {
                            aliasCertificatAuthentifie = certificat.Subject;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(aliasCertificatAuthentifie))
                {

                    // The shared protocol must receive this context before CreateSignatureData is
                    // called.
                    InstanceEbicsProtocol.SetContext(ebicsContext);

                    string dataSigned = null ;
                    // checksum des données
                    SHA256 shaM = new SHA256Managed();
                    // The checksum is the SHA-256 of the merged data in Base64, so 32 bytes give a
                    // 44-character string. It is set through the ref parameter before signing, so
                    // callers get it even when signing then fails.
                    shaM.ComputeHash(dataRead);
                    checksum = Convert.ToBase64String(shaM.Hash);
            
                    if (signataire != null)
                    {
                        // Signs with the first bank link whose signatory has the same Utilisateur,
                        // passing the alias bytes, that link's user id and a fixed password
                        // string. A null or empty result returns null. With no matching link, the
                        // loop ends and the method returns null.
                        foreach (BkEBankEbicsToSignataireLink link in service.BankEbics.Links)
                        {
                            if (signataire.Utilisateur.Equals(link.LinkToSignataire.Utilisateur))
                            {
                                dataSigned = InstanceEbicsProtocol.CreateSignatureData(Encoding.UTF8.GetBytes(aliasCertificatAuthentifie),
                                                                                       dataRead,
                                                                                       link.UserID,
                                                                                       service.BankEbics.PartnerID,
                                                                                       "test",
                                                                                       SignatureDigestType.SHA256);
                                if (string.IsNullOrEmpty(dataSigned))
                                {
                                    return null;
                                }
                                dataToSign = Encoding.UTF8.GetBytes(dataSigned);
                                return dataToSign;
                            }
                        }
                    }
                    else 
                    {
                        // An external signature signs with the alias bytes. Otherwise the PKCS#12
                        // bytes loaded into the context are used, with the shared PKCS#12
                        // password.
                        if (service.BankEbics.SignatureExterne == true)
                        {
                            dataSigned = InstanceEbicsProtocol.CreateSignatureData(Encoding.UTF8.GetBytes(aliasCertificatAuthentifie),
                                                                                        dataRead,
                                                                                        service.BankEbics.UserID,
                                                                                        service.BankEbics.PartnerID,
                                                                                        "test",
                                                                                       SignatureDigestType.SHA256);
                        }
                        else
                        {                        
                            dataSigned = InstanceEbicsProtocol.CreateSignatureData(ebicsContext.UserSignatureCertificate,
                                                                                        dataRead,
                                                                                        service.BankEbics.UserID,
                                                                                        service.BankEbics.PartnerID,
                                                                                        ManageCertificat.Pkcs12Password,
                                                                                       SignatureDigestType.SHA256);
                        }
                        // The returned bytes are the UTF-8 encoding of the signature string
                        // produced by the protocol.
                        if (!string.IsNullOrEmpty(dataSigned))
                        {
                            dataToSign = Encoding.UTF8.GetBytes(dataSigned);
                        }
                    }
                }
            }
            return dataToSign;
        }
        /// <summary>
        /// Sérialiser un objet en type XML
        /// </summary>
        /// <param name="typeobject">Type de l'objet</param>
        /// <param name="objet">L'objet a serialiser en fonction de son type</param>
        /// <param name="omitXmlDeclaration"></param>
        /// <returns>Un document xml</returns>
        internal static object SerializeObjectFrom(Type typeobject, object objet, bool omitXmlDeclaration)
        {
            // Serializes with an empty default namespace and no namespace table. An exception
            // while serializing is written to the console and the method returns null. The result
            // is an XmlDocument returned as object, so callers cast it.
            XmlSerializer ser = null;
            XmlSerializerNamespaces ns = null;
            try
            {
               ser = new XmlSerializer(typeobject, "");   
            }
            catch (Exception e)
            {
            }
         
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings parametersXML = new XmlWriterSettings();
            // omitXmlDeclaration drops the XML declaration header from the produced text.
            parametersXML.OmitXmlDeclaration = omitXmlDeclaration;
            using (XmlWriter xmlwriter = XmlWriter.Create(sb, parametersXML))
            {
                try
                {
                    ser.Serialize(xmlwriter, objet, ns);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    return null; 
                }
            }
            XmlDocument retDocument = new XmlDocument();
            retDocument.PreserveWhitespace = true;//pour conserver les sauts de ligne on pourra voir quand couplé le outputxml avec les sauts de liges bankxml sinon cela peut arriver ce genre de chose [BankServiceResponse>€<]
            retDocument.InnerXml = sb.ToString();
            return retDocument;
        }
        /// <summary>
        /// Désérialiser un string xml en type objet (ebms, ebics,ini...)
        /// </summary>
        /// <param name="order">Type d'objet a créer</param>
        /// <param name="str">Chaine xml à désérialiser</param>
        /// <param name="defaultNamespace">Namespace attaché</param>
        /// <returns>Un objet</returns>
        internal static object DeserializeObjectFrom(Type order, string str, string defaultNamespace)
        {
            try
            {
                StringReader sr = new StringReader(str);
                XmlSerializer deserializer = new XmlSerializer(order, defaultNamespace);
                // Any failure returns null instead of throwing. This covers malformed XML, a root
                // element that does not match the type and namespace, and a null string.
                return deserializer.Deserialize(sr);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Imprimer le rapport ligne par ligne
        /// </summary>
        /// <param name="ligne"></param>
        public static void PrintRapportEbics(string[] ligne)
        {
            // imprimer le rapport
            _printDoc = new PrintDocument();
            // Starts a print job at once, in landscape, with a small monospaced font so the
            // fixed-width columns of Label1 line up.
            _printFont =  new Font(FontFamily.GenericMonospace, 8, FontStyle.Regular);
            _printDoc.PrintPage += new PrintPageEventHandler(pd_PrintRapport);
            _printDocName = "Rapport du "+ DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss");//la doc
            _printDoc.DocumentName = _printDocName;
            // Landscape is set both on the printer's default page settings and on the document's
            // own page settings.
            _printDoc.PrinterSettings.DefaultPageSettings.Landscape = true;
            _printDoc.DefaultPageSettings.Landscape = true;// pour l'apparition de la page en paysage
            // The page index is reset and the lines are copied before Print, because
            // pd_PrintRapport reads both static fields on every page.
            _indiceLineToPrint = 0;
            _lineToPrint = (string[])ligne.Clone();
            PrintDialog printDialog1 = new PrintDialog();
            printDialog1.Document = _printDoc;
            _printDoc.Print();
            
        }
        
        /// <summary>
        /// Imprimer une ligne
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private static void pd_PrintRapport(object sender, PrintPageEventArgs ev)
        {
            // Draws one page: the header rows first, then report lines from _indiceLineToPrint
            // until count reaches linesPerPage or the array runs out.
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            string line = null;
            float rightMargin = ev.MarginBounds.Right;
            // Calculate the number of lines per page.
            linesPerPage = ev.MarginBounds.Height / _printFont.GetHeight(ev.Graphics);
            //le titre
            ev.Graphics.DrawString(_printDocName, _printFont, Brushes.Black, leftMargin, topMargin, new StringFormat());
            // Header layout, repeated on every page: the title on row 0, Label1 on row 1, Label2
            // on rows 2 and 3, then the underline just above row 4, where the report lines start.
            count++;
            yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
            ev.Graphics.DrawString(Label1, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count+=1;
            yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
            ev.Graphics.DrawString(Label2, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
            count += 2;
            yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
            // underline
            ev.Graphics.DrawLine(new Pen(Brushes.Black), leftMargin, yPos-1 , rightMargin, yPos-1);

            // Print each line
            while (count < linesPerPage && (_indiceLineToPrint < _lineToPrint.Length))
            {
                line  = _lineToPrint[_indiceLineToPrint];
                yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                // Each entry takes three rows. A short line uses one row plus two blank rows. A
                // line over 122 characters is split into its first 122 characters and the rest on
                // the next row, followed by one blank row; for example, a 130-character line gives
                // a 122-character row and an 8-character row.
                if(line.Length > 122)
                {
                    // ben oui car le format paysage font 1 comme un "[" genial hi hi !!
                    ev.Graphics.DrawString(line.Substring(0, 122), _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                    count+=1;
                    yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                    ev.Graphics.DrawString(line.Substring(122), _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                    count+=2;
                }
                else
                {
                    ev.Graphics.DrawString(line, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                    count+=3;
                }
                _indiceLineToPrint++;
            }

            // If more lines exist, print another page.
            if (_indiceLineToPrint < _lineToPrint.Length)
            {
                // HasMorePages makes the print system raise PrintPage again, continuing from the
                // saved index.
                ev.HasMorePages = true;
            }
            else
            {
                // Reset so that a later print of the same array starts from its first line.
                _indiceLineToPrint = 0;
                ev.HasMorePages = false;
            }
        }

        /// <summary>
        /// Méthode de gestion des données a signer qui utilise des jokers<br/>
        /// Permet de fusionner plusieures fichiers en 1 seul
        /// </summary>
        /// <param name="fileName">Le nom du fichier</param>
        /// <param name="compiledFile">le nom du fichier compilé</param>
        /// <param name="fileList">La liste des fichiers concernés</param>
        /// <param name="withJoker">O/N présences d'un joker</param>
        /// <returns> Une instance du chemin d'accès </returns>
        internal static string ManageFileWithJoker(string fileName, ref string compiledFile, ref string fileList, ref bool withJoker)
        {
            // fileList is cleared on every call. An empty name returns an empty string and leaves
            // compiledFile and withJoker as they were.
            fileList = "";
            if (!String.IsNullOrEmpty(fileName))
            {
                compiledFile = "";
                withJoker = true;
                // The directory part must exist, and the file part may hold * or ? wildcards; a
                // plain name simply matches itself. withJoker is set to true for any non-empty
                // name.
                string[] names = Directory.GetFiles(Path.GetDirectoryName(fileName), Path.GetFileName(fileName));
                if (names.Length == 0)
                {
                  throw new IOException("Aucun fichier correspond au chemin : " + fileName);
                }
                // Both temporary files share one random number, so the .lst and .val files belong
                // together. Their paths are relative to CommonFolder, and the Banques\temp folder
                // must already exist, since FileStream does not create folders.
                Random random = new Random();
                string name = random.Next().ToString();
                fileList = "Banques\\temp\\" + name + ".lst";
                compiledFile = "Banques\\temp\\" + name + ".val";

                if (!String.IsNullOrEmpty(compiledFile))
                {
                    try
                    {
                        // Each matching file is appended whole to the .val file through a
                        // 1,000,000-byte buffer, in the order GetFiles returned them. Its full
                        // path is written to the .lst file, followed by CR LF.
                        byte[] tmp = new byte[1000000];
                        using (FileStream fs = new FileStream(UbiApplicationData.CommonFolder + "\\" + compiledFile, FileMode.Create))
                        {
                            using (FileStream fsl = new FileStream(UbiApplicationData.CommonFolder + "\\" + fileList, FileMode.Create))
                            {
                                foreach (string nameF in names)
                                {
                                    using (FileStream fsR = new FileStream(nameF, FileMode.Open, FileAccess.Read))
                                    {
                                        int i = 0;
                                        while ((i = fsR.Read(tmp, 0, 1000000)) > 0)
                                        {
                                            fs.Write(tmp, 0, i);
                                        }
                                        byte[] t = Encoding.UTF8.GetBytes(nameF);
                                        fsl.Write(t, 0, t.Length);
                                        fsl.WriteByte((byte)0xD);
                                        fsl.WriteByte((byte)0xA);
                                    }
                                }
                                fsl.Close();
                            }
                            fs.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        // A write failure is logged and then passed on to the caller.
                        UbiLog.Debug(e);
                        throw;
                    }
                }
                // Returns the .val path relative to CommonFolder, which is how
                // ImplementEbicsSigneData reads it back.
                return compiledFile;
            }
            return "";
        }
        /// <summary>
        /// retourne un signataire banque si il existe dans le service
        /// </summary>
        /// <param name="service">le service</param>
        /// <param name="signataire">le signataire</param>
        /// <returns></returns>
        internal static BkEBankEbicsToSignataireLink GetSignataireBanqueFromService(BkEServiceBank service, BkESignataire signataire)
        {
            // Finds the link by signatory instance id; the first match wins, and the method
            // returns null when there is none. signataire must implement IUbiInstanceIdHolder, or
            // the cast throws.
            foreach (BkEBankEbicsToSignataireLink link in service.BankEbics.Links)
            {
                if (((IUbiInstanceIdHolder)signataire).InstanceId == link.TargetSignataireInstanceId)
                {
                  return link;
                }
            }
            return null;
        }

    }
}
