/*
 * Builds and configures EBICS context objects from stored bank and signer settings, signs outgoing
 * files through an EBICS protocol object or an external signature device, and prints a paged text
 * report of EBICS results. The context and protocol implementations are created by reflection from
 * a separately shipped assembly: a new context is built on every request, while the protocol
 * object is created once and cached. Signing first merges the files matching a possibly wildcarded
 * name into one temporary file, then builds a context, picks a certificate and a signer
 * identifier, and hands the bytes to the protocol. Printing keeps its font, title, lines and
 * progress in static fields that the page handler reads across pages.
 */
using System;
using System.Text;

using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Reflection;

using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;

using Sage.Ebics;
using Eai.Services.BankEbics.InterfaceSignatureExterne;

using Ubiquis.Kernel.IO;
using System.Xml;
using System.IO;
using Ubiquis.Kernel.Meta;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Eai.Services.BankEbics.Bizlog.Bank
	{
	/// <summary>
	/// Description résumée de ImplementObjectEbics.
	/// </summary>
	public class ImplementObjectEbicsLocal
		{
		/// <summary>
		/// Static print state is filled by PrintRapportEbics and read by pd_PrintRapport once per
		/// page, because the PrintPage event gives the handler no other way to reach the report
		/// data.
		/// </summary>
		private static System.Drawing.Font _printFont;
		private static string _printDocName;
		private static string[] _lineToPrint;
		/// <summary>
		/// Index of the next report line to print. It is kept between pages so each page resumes
		/// where the previous one stopped, and it is reset to 0 after the last page.
		/// </summary>
		private static int _indiceLineToPrint;

		public ImplementObjectEbicsLocal()
			{
			}

        /// <summary>
        /// Each caption is padded to 20 characters so that, in the monospace print font, the values
        /// after it start in the same column. For example, "Service : " has 10 characters and gets
        /// 10 spaces.
        /// </summary>
        private static string bankLabel = "Nom de la banque : ".PadRight(20);
        private static string serviceLabel = "Service : ".PadRight(20);
        private static string typeLabel = "Type EBICS : ".PadRight(20);
        private static string fileLabel = "Nom du fichier : ".PadRight(20);
        private static string resultLabel = "Résultat : ".PadRight(20);

        /// <summary>
        /// Returns a new context on every read and also stores it in _ebicsContext. The type is
        /// first looked up among known types and, if absent, loaded from the internal EBICS
        /// assembly in the installation folder; a load failure is only reported in a message box.
        /// </summary>
        public static IEbicsContext NewEbicsContext
            {
            get
                {
                _ebicsContext = null;

                Type type = UbiReflect.LookupType("Sage.Ebics.EbicsContext",false);

                if (type == null)
                    {
                    try
                        {
                        // Assembly.LoadFile needs an absolute path, so the installation folder is
                        // prepended to the assembly file name.
                        type = System.Reflection.Assembly.LoadFile(UbiApplicationData.InstallationFolder + "\\Sage.Ebics.Internal.dll").GetType("Sage.Ebics.EbicsContext");
                        }
                    catch (Exception e)
                        {
                        System.Windows.Forms.MessageBox.Show(e.Message);
                        }
                    }
                // Empty parameter-type and modifier arrays select the parameterless constructor,
                // and the Public plus NonPublic flags accept it whatever its visibility. The
                // created object is then used only through the IEbicsContext interface.
                _ebicsContext = (IEbicsContext)type.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[0] { }, new System.Reflection.ParameterModifier[0] { }).Invoke(new object[0] { });
                if (_ebicsContext != null)
                    {
                    // Every new context starts with X509ServerCertificat set to true, before any
                    // caller fills in the rest.
                    _ebicsContext.X509ServerCertificat = true;
                    }
                return _ebicsContext;
                }
            }
        /// <summary>
        /// Holds the last context handed out; NewEbicsContext overwrites it on every read.
        /// </summary>
        private static IEbicsContext _ebicsContext;


        /// <summary>
        /// Lazily created once and then reused for the process; each signing call hands it a
        /// context through SetContext. If the constructor throws, the exception is swallowed, the
        /// field stays null and the next read tries again.
        /// </summary>
        public static IEbicsProtocol InstanceEbicsProtocol
            {
            get
                {
                if (_ebicsProtocol == null)
                    {
                    Type protocolType = UbiReflect.LookupType("Sage.Ebics.Internal.EbicsProtocol",false);
                    if (protocolType == null)
                        {
                        try
                            {
                            // This fallback asks for the same type name as the one looked up
                            // above.
                            protocolType = System.Reflection.Assembly.LoadFile(UbiApplicationData.InstallationFolder + "\\Sage.Ebics.Internal.dll").GetType("Sage.Ebics.Internal.EbicsProtocol");
                            }
                        catch (Exception e)
                            {
                            System.Windows.Forms.MessageBox.Show(e.Message);
                            }
                        }
                    // As for the context, the parameterless constructor is taken whether it is
                    // public or not.
                    System.Reflection.ConstructorInfo  constructorInfo = protocolType.GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[0] { }, new System.Reflection.ParameterModifier[0] { });
                    try
                        {
                        _ebicsProtocol = (IEbicsProtocol)constructorInfo.Invoke(new object[0] { });
                        }
                    catch
                        {
                        }
                    }
                return _ebicsProtocol;
                }
            }

        /// <summary>
        /// Cached protocol instance behind InstanceEbicsProtocol; null until a construction
        /// succeeds.
        /// </summary>
        private static IEbicsProtocol _ebicsProtocol;


        // Si objetSecurite est null, on ne traite pas l'objet sécurité 
        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbicsToSignataireLink signataire, string[] orderIds, string objetSecurite, RoleEbics role)
            {
            // Fills a new context from the signer's bank link: host, partner, user and URL, the
            // shared PKCS#12 password for all three keys, and protocol version H003. A null
            // orderIds leaves the context's order list untouched; otherwise a copy is stored, so
            // later changes to the caller's array do not reach the context.
            IEbicsContext ebicsContext = NewEbicsContext;
            ebicsContext.HostId = signataire.LinkToBankEbics.HostID;
            // When a trace folder is configured, each context gets its own log file named TRACE
            // plus a yyyyMMdd HHmmss timestamp, so contexts built in different seconds write to
            // different files. An empty preference leaves HttpLogFile empty.
            string pathTrace = EaiPreferences.BankEbicsPathTrace;
            if (!string.IsNullOrEmpty(pathTrace))
                pathTrace = pathTrace + "\\TRACE" + System.DateTime.Now.ToString("yyyyMMdd HHmmss") + ".txt";
            ebicsContext.HttpLogFile = pathTrace;
            if (orderIds != null)
                ebicsContext.OrderIds = (string[])orderIds.Clone();
            ebicsContext.PartnerId = signataire.LinkToBankEbics.PartnerID;
            ebicsContext.ProductId = "TEST";
            ebicsContext.ProductLanguage = "fr";
            ebicsContext.ProductName = "Sage direct";
            // The timestamp is taken when the context is built, so a context kept for later use
            // carries its creation time.
            ebicsContext.TimeStamp = DateTime.Now;
            ebicsContext.SystemId = "";
            ebicsContext.TestMode = true;
            ebicsContext.Url = signataire.LinkToBankEbics.UrlBank;
            ebicsContext.UserId = signataire.LinkToBankEbics.UserID;
            ebicsContext.X509AuthenticationPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509EncryptionPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509SignaturePassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.SetProtocolVersion("H003");

            // An empty security object string selects the default: the OpenSSL-based certificate
            // class unless the CryptoApi capability is on, in which case the context keeps the
            // assembly string it was created with.
            if (string.IsNullOrEmpty(objetSecurite))
                {
                if (!(BankEbicsCapabilities.Instance.IsCryptoApi))
                    ebicsContext.X509CertificateAssemblyString = "Sage.X509.OpenSSL.X509V3Certificate,Sage.X509.OpenSSL.dll";
                }
            else
                ebicsContext.X509CertificateAssemblyString = objetSecurite;
            // The signer's state picks the EBICS order type: INI to send the signature key, HIA to
            // send the authentication and encryption keys, and HPB to fetch the bank's keys in
            // both later states. Any other state leaves Status and OrderType as the new context
            // set them.
            switch (signataire.StatusSignataire)
                {
                case BkEBankState.Initialisation:
                    ebicsContext.Status = EbicsStatusEnum.SentIni;
                    ebicsContext.OrderType = "INI";
                    break;
                case BkEBankState.DonneeKey:
                    ebicsContext.Status = EbicsStatusEnum.SentIne;
                    ebicsContext.OrderType = "HIA";
                    break;
                case BkEBankState.Activation:
                    ebicsContext.Status = EbicsStatusEnum.Uninitialized;
                    ebicsContext.OrderType = "HPB";
                    break;
                case BkEBankState.Operational:
                    ebicsContext.Status = EbicsStatusEnum.Uninitialized;
                    ebicsContext.OrderType = "HPB";
                    break;
                }

            BkECertificatX509 EncryptionCert = signataire.LinkToBankEbics.CertificatX509_E002;
            BkECertificatX509 AuthentificationCert = signataire.LinkToBankEbics.CertificatX509_X002;
            if (!EaiPreferences.DontUseProxy)
                {
                if (string.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                    ebicsContext.ProxyUrl = "Default"; // utilisation du proxy par défaut de windows (IE).
                else
                    {
                    ebicsContext.ProxyLogin = EaiPreferences.ProxyLogin;
                    if (string.IsNullOrEmpty(EaiPreferences.ProxyChecksum))
                        ebicsContext.ProxyPwd = EaiPreferences.ProxyPwd;
                    else
                        ebicsContext.ProxyPwd = Eai.Shell.Bizlog.Shared.EaiPortailSageObject.DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum);
                    ebicsContext.ProxyUrl = EaiPreferences.ProxyUrl;
                    int separatorIndex = ebicsContext.ProxyUrl.LastIndexOf(':');
                    if (separatorIndex != -1)
                        {
                        ebicsContext.ProxyUrl = ebicsContext.ProxyUrl.Substring(0, separatorIndex);
                        // The port is cut from the preference string, which still holds the full
                        // text, so the index found on the untruncated ProxyUrl lines up with it.
                        ebicsContext.ProxyPort = EaiPreferences.ProxyUrl.Substring(separatorIndex + 1);
                        }
                    else
                        ebicsContext.ProxyPort = "80";
                    }
                }
            else
                ebicsContext.ProxyUrl = "";


            // Chooses the signature certificate by role. A real certificate is passed as its label
            // in UTF-8, with no private key export. A software certificate is read as PKCS#12 from
            // the personal store, with its private key exported. Initialisation only loads the
            // A005 certificate file when one is given.
            try
                {
                switch (role)
                    {
                    case RoleEbics.DonneeAutoSignature:
                        if (signataire.LinkToSignataire.IsRealCertificat)
                            {
                            ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(signataire.LinkToSignataire.Label);
                            ebicsContext.ExportPrivateKeySignature = false;
                            }
                        else
                            {
                            ebicsContext.UserSignatureCertificate = ManageCertificat.GetX509CertificatPkcs12(signataire.LinkToSignataire.SerialNumberCert, System.Security.Cryptography.X509Certificates.StoreName.My.ToString());
                            ebicsContext.ExportPrivateKeySignature = true;
                            }
                        break;
                    case RoleEbics.DonneeSignature:
                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(signataire.LinkToSignataire.Label);
                        ebicsContext.ExportPrivateKeySignature = false;
                        break;
                    case RoleEbics.InitialisationSignature:
                        ebicsContext.ExportPrivateKeySignature = false;
                        if (signataire.LinkToSignataire.IsRealCertificat && !string.IsNullOrEmpty(signataire.LinkToSignataire.CertificatA005File))
                            ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(signataire.LinkToSignataire.CertificatA005File);
                        break;
                    default:
                        break;
                    }
                }
            catch (Exception e)
                {
                // If any step above throws, the signer is identified by name instead: the text
                // after "CN=" up to the next comma, so "CN=Signer, O=Org" yields "Signer", or the
                // whole label when there is no CN.
                UbiLog.Debug(e);
                int indexN = 0;
                if ((indexN = signataire.LinkToSignataire.Label.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                    {
                    string str2 = signataire.LinkToSignataire.Label.Substring(indexN + 3);
                    if ((indexN = str2.IndexOf(",")) >= 0)
                        str2 = str2.Substring(0, indexN);

                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(str2);
                    }
                else
                    ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(signataire.LinkToSignataire.Label);
                ebicsContext.ExportPrivateKeySignature = false;
                }
            // Roles that set no signature certificate, including the default branch, fall back to
            // the A005 file for real certificates. TransfertReception is the exception and stays
            // without one.
            if (ebicsContext.UserSignatureCertificate == null)
                {
                ebicsContext.ExportPrivateKeySignature = false;
                if (signataire.LinkToSignataire.IsRealCertificat && !string.IsNullOrEmpty(signataire.LinkToSignataire.CertificatA005File) && role != RoleEbics.TransfertReception)
                    ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(signataire.LinkToSignataire.CertificatA005File);
                }
            // The encryption (E002) and authentication (X002) certificates are loaded from their
            // PKCS#12 store entries for every role.
            ebicsContext.UserEncryptionCertificate = ManageCertificat.GetX509CertificatPkcs12(EncryptionCert.SerialNumber, EncryptionCert.Store);
            ebicsContext.UserAuthenticationCertificate = ManageCertificat.GetX509CertificatPkcs12(AuthentificationCert.SerialNumber, AuthentificationCert.Store);
            return ebicsContext;
            }
        // Surcharge plus simple pour une banque
        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, RoleEbics role)
            {
            // Passing null for objetSecurite selects the default security object in the bank
            // overload below.
            return ImplementEbicsContextInitialisation(bank, orderIds, null, role);
            }
        // Si objetSecurite est null, on ne traite pas l'objet sécurité 
        internal static IEbicsContext ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, string objetSecurite, RoleEbics role)
            {
            // Same construction as the signer overload, but every value comes from the bank record
            // itself, including its status and its own A005 signature certificate.
            IEbicsContext ebicsContext = NewEbicsContext;
            ebicsContext.HostId = bank.HostID;

            string pathTrace = EaiPreferences.BankEbicsPathTrace;
            if (!string.IsNullOrEmpty(pathTrace))
                pathTrace = pathTrace + "\\TRACE" + System.DateTime.Now.ToString("yyyyMMdd HHmmss") + ".txt";
            ebicsContext.HttpLogFile = pathTrace;
            if (orderIds != null)
                ebicsContext.OrderIds = (string[])orderIds.Clone();
            ebicsContext.PartnerId = bank.PartnerID;
            ebicsContext.ProductId = "TEST";
            ebicsContext.ProductLanguage = "fr";
            ebicsContext.ProductName = "Sage direct";
            ebicsContext.TimeStamp = DateTime.Now;
            ebicsContext.SystemId = "";
            ebicsContext.TestMode = true;
            ebicsContext.Url = bank.UrlBank;
            ebicsContext.UserId = bank.UserID;
            ebicsContext.X509AuthenticationPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509EncryptionPassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.X509SignaturePassWord = ManageCertificat.Pkcs12Password;
            ebicsContext.SetProtocolVersion("H003");
            if (string.IsNullOrEmpty(objetSecurite))
                {
                if (!(BankEbicsCapabilities.Instance.IsCryptoApi))
                    ebicsContext.X509CertificateAssemblyString = "Sage.X509.OpenSSL.X509V3Certificate,Sage.X509.OpenSSL.dll";
                }
            else
                ebicsContext.X509CertificateAssemblyString = objetSecurite;
            switch (bank.StatusBank)
                {
                case BkEBankState.Initialisation:
                    ebicsContext.Status = EbicsStatusEnum.SentIni;
                    ebicsContext.OrderType = "INI";
                    break;
                case BkEBankState.DonneeKey:
                    ebicsContext.Status = EbicsStatusEnum.SentIne;
                    ebicsContext.OrderType = "HIA";
                    break;
                case BkEBankState.Activation:
                    ebicsContext.Status = EbicsStatusEnum.Uninitialized;
                    ebicsContext.OrderType = "HPB";
                    break;
                case BkEBankState.Operational:
                    ebicsContext.Status = EbicsStatusEnum.Uninitialized;
                    ebicsContext.OrderType = "HPB";
                    break;
                }

            // Only the bank's A005 certificate serves as the signature certificate here. It may be
            // null, which the catch block checks before using it.
            BkECertificatX509 SignatureCert = bank.CertificatX509_A005;
            BkECertificatX509 EncryptionCert = bank.CertificatX509_E002;
            BkECertificatX509 AuthentificationCert = bank.CertificatX509_X002;
            if (!EaiPreferences.DontUseProxy)
                {
                if (string.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                    ebicsContext.ProxyUrl = "Default"; // utilisation du proxy par défaut de windows (IE).
                else
                    {
                    ebicsContext.ProxyLogin = EaiPreferences.ProxyLogin;
                    if (string.IsNullOrEmpty(EaiPreferences.ProxyChecksum))
                        ebicsContext.ProxyPwd = EaiPreferences.ProxyPwd;
                    else
                        ebicsContext.ProxyPwd = Eai.Shell.Bizlog.Shared.EaiPortailSageObject.DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum);
                    ebicsContext.ProxyUrl = EaiPreferences.ProxyUrl;
                    int separatorIndex = ebicsContext.ProxyUrl.LastIndexOf(':');
                    if (separatorIndex != -1)
                        {
                        ebicsContext.ProxyUrl = ebicsContext.ProxyUrl.Substring(0, separatorIndex);
                        ebicsContext.ProxyPort = EaiPreferences.ProxyUrl.Substring(separatorIndex + 1);
                        }
                    else
                        ebicsContext.ProxyPort = "80";
                    }
                }
            else
                ebicsContext.ProxyUrl = "";


            // With external signature, the A005 serial number is passed as text and no private key
            // is exported; otherwise the PKCS#12 certificate is loaded with its private key
            // exported. DonneeSignature passes the issuer name as text instead.
            try
                {
                switch (role)
                    {
                    case RoleEbics.DonneeAutoSignature:
                        if (bank.SignatureExterne)
                            {
                            ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(SignatureCert.SerialNumber);
                            ebicsContext.ExportPrivateKeySignature = false;
                            }
                        else
                            {
                            ebicsContext.UserSignatureCertificate = ManageCertificat.GetX509CertificatPkcs12(SignatureCert.SerialNumber, SignatureCert.Store);
                            ebicsContext.ExportPrivateKeySignature = true;
                            }
                        break;
                    case RoleEbics.DonneeSignature:
                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(SignatureCert.Issuer);
                        ebicsContext.ExportPrivateKeySignature = false;
                        break;
                    case RoleEbics.InitialisationSignature:
                        ebicsContext.ExportPrivateKeySignature = false;
                        if (bank.SignatureExterne && (!string.IsNullOrEmpty(bank.CertificatA005File)))
                            ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(bank.CertificatA005File);
                        break;
                    default:
                        break;
                    }
                }
            catch
                {
                // On failure, the CN part of the A005 issuer is used, as in the signer overload.
                // With no A005 certificate, the signature stays unset until the null check below.
                int indexN = 0;
                if (SignatureCert != null)
                    {
                    if ((indexN = SignatureCert.Issuer.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                        {
                        string str2 = SignatureCert.Issuer.Substring(indexN + 3);
                        if ((indexN = str2.IndexOf(",")) >= 0)
                            str2 = str2.Substring(0, indexN);

                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(str2);
                        }
                    else
                        ebicsContext.UserSignatureCertificate = System.Text.Encoding.UTF8.GetBytes(SignatureCert.Issuer);
                    }
                ebicsContext.ExportPrivateKeySignature = false;
                }
            if (ebicsContext.UserSignatureCertificate == null)
                {
                ebicsContext.ExportPrivateKeySignature = false;
                if (bank.SignatureExterne && !string.IsNullOrEmpty(bank.CertificatA005File) && role != RoleEbics.TransfertReception)
                    ebicsContext.UserSignatureCertificate = UbiFile.LoadBinary(bank.CertificatA005File);
                }
            ebicsContext.UserEncryptionCertificate = ManageCertificat.GetX509CertificatPkcs12(EncryptionCert.SerialNumber, EncryptionCert.Store);
            ebicsContext.UserAuthenticationCertificate = ManageCertificat.GetX509CertificatPkcs12(AuthentificationCert.SerialNumber, AuthentificationCert.Store);
            return ebicsContext;
            }

        internal static IEbicsContext ImplementEbicsContextTransfertOrder(BkEBankEbics bank, string typeEbics, bool test, string orderIds, string countryCode, RoleEbics role)
            {
            throw new Exception("A faire");
            }


        /// <summary>
        /// Signe le contenu d'une requete EBICS
        /// </summary>
        /// <param name="fileName">Nom du fichier utilisé pour l'opération (Ref, Dda, ...) </param>
        /// <param name="securityUse">Chaîne d'assemblage de l'objet de sécurité, ou null pour l'objet par défaut</param>
        /// <param name="signataire">Ne peut être null pour le signataire car il signe toujours avec son certificat tandis que l'émetteur (client ou banque) peut signer avec son certif ou fournir un certif</param>
        public static byte[] ImplementEbicsSigneData(BkEServiceBank service, string fileName, string securityUse, BkESignataire signataire, string identifiant, ref string fileTemp, ref string fileListTemp, ref string checksum, BkEBankEbics bank, bool dataIsHash)
            {
            // Signs the file or files named by fileName and returns the signature as UTF-8 bytes.
            // It returns null when no file name is given, when no signer identifier can be found,
            // or when the signing call returns nothing. fileTemp and fileListTemp receive the
            // temporary .val and .lst paths, and checksum receives the Base64 SHA-256 of the data.
            bool withJoker = false;
            // Wildcards are resolved and all matching files are concatenated. fileName then
            // becomes the merged file's path relative to the common folder, which is why
            // CommonFolder is prepended when the file is loaded. No match throws IOException.
            fileName = ManageFileWithJoker(fileName, identifiant, ref fileTemp, ref fileListTemp, ref withJoker);
            if (string.IsNullOrEmpty(fileName))
                return null;
            // The context is built for the bank with the DonneeAutoSignature role, so it carries
            // the bank's own signature certificate, which the local signing branch below passes to
            // the protocol.
            IEbicsContext ebicsContext = ImplementEbicsContextInitialisation(bank, null, securityUse, RoleEbics.DonneeAutoSignature);
            string signature = null;
            byte[] signatureByte = null;
            if(ebicsContext != null)
                {
                // The merged file is read whole into memory; the same bytes are hashed for the
                // checksum and signed.
                byte[] toSigne = UbiFile.LoadBinary(EaiPreferences.CommonFolder + "\\" + fileName);
                string identifiantSignataire = null;
                System.Security.Cryptography.X509Certificates.X509Certificate2 x509Cert = null;
                // A signer signs with its own certificate from the personal store. The context's
                // user ID becomes the signer's EBICS user ID when the signer is linked to the
                // service's bank. Without a signer, the bank's A005 certificate is used if the
                // bank has one.
                if (signataire != null)
                    {
                    x509Cert = (System.Security.Cryptography.X509Certificates.X509Certificate2)ManageCertificat.GetX509Certificat(signataire.SerialNumberCert, System.Security.Cryptography.X509Certificates.StoreName.My.ToString());
                    BkEBankEbicsToSignataireLink signataireBanque = GetSignataireBanqueFromService( service, (Eai.Services.BankEbics.Model.Bank.BkESignataire)signataire);
                    if (signataireBanque != null)
                        {                    
                        ebicsContext.UserId = signataireBanque.UserID;
                        }
                    }
                else if (bank.CertificatX509_A005 != null)
                    x509Cert = (System.Security.Cryptography.X509Certificates.X509Certificate2)ManageCertificat.GetX509Certificat(bank.CertificatX509_A005.SerialNumber, bank.CertificatX509_A005.Store);
                // Builds the identifier from a certificate CN: the subject for external signature,
                // otherwise the issuer first and the subject second. "CN=Signer, O=Org" gives
                // "Signer", and with no CN anywhere the whole subject is used. Without a
                // certificate the identifier stays null and nothing is signed.
                if (x509Cert != null)
                    {
                    if (bank.SignatureExterne)
                        {
                        identifiantSignataire = x509Cert.Subject;
                        int indexN;
                        if ((indexN = x509Cert.Subject.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                            {
                            identifiantSignataire = x509Cert.Subject.Substring(indexN + 3);
                            if ((indexN = identifiantSignataire.IndexOf(",")) >= 0)
                                identifiantSignataire = identifiantSignataire.Substring(0, indexN);
                            }
                        }
                    else
                        {
                        int indexN = 0;
                        if ((indexN = x509Cert.Issuer.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                            {
                            identifiantSignataire = x509Cert.Issuer.Substring(indexN + 3);
                            if ((indexN = identifiantSignataire.IndexOf(",")) >= 0)
                                identifiantSignataire = identifiantSignataire.Substring(0, indexN);
                            }
                        else if ((indexN = x509Cert.Subject.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase)) >= 0)
                            {
                            identifiantSignataire = x509Cert.Subject.Substring(indexN + 3);
                            if ((indexN = identifiantSignataire.IndexOf(",")) >= 0)
                                identifiantSignataire = identifiantSignataire.Substring(0, indexN);
                            }
                        else
                            identifiantSignataire = x509Cert.Subject;
                        }
                    }

                if (!string.IsNullOrEmpty(identifiantSignataire))
                    {
                    // The context must be set on the shared protocol object before any
                    // CreateSignatureData call, since those calls take no context argument.
                    InstanceEbicsProtocol.SetContext(ebicsContext);

                    SignatureDigestType digest = Sage.Ebics.SignatureDigestType.SHA256;

                    // The checksum is set before signing, so the caller receives it even when
                    // signing then produces nothing.
                    checksum = Convert.ToBase64String(new System.Security.Cryptography.SHA256Managed().ComputeHash(toSigne));

                    if (signataire != null)
                        {
                        // Only the first bank link whose signer has the same user is used, and
                        // that link's EBICS user ID goes into the signature. An empty signature
                        // leaves the result null.
                        foreach (Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink link in bank.Links)
                            {
                            if (signataire.Utilisateur.Equals(link.LinkToSignataire.Utilisateur))
                                {
                                signature = InstanceEbicsProtocol.CreateSignatureData(Encoding.UTF8.GetBytes(identifiantSignataire), toSigne, link.UserID, bank.PartnerID, "test", digest);
                                if (string.IsNullOrEmpty(signature))
                                    {
                                    break;
                                    }
                                signatureByte = Encoding.UTF8.GetBytes(signature);
                                break;
                                }
                            }
                        }
                    else
                        {
                        // With external signature, a device object signs either the data or, when
                        // dataIsHash is set, a precomputed hash, using the selected certificate.
                        // Without a device object, the protocol signs using the identifier.
                        // Otherwise, the PKCS#12 bytes from the context are signed locally with
                        // the shared password.
                        if (bank.SignatureExterne)
                            {
                            ISignatureExterne signatureExterne = ManageSecurityService.GetNewSignature("");
                            if (signatureExterne == null)
                                {
                                UbiLog.Debug("Signé par le dispositif de signature");
                                signature = InstanceEbicsProtocol.CreateSignatureData(Encoding.UTF8.GetBytes(identifiantSignataire), toSigne, bank.UserID, bank.PartnerID, "test", digest);
                                }
                            else
                                {
                                if (!dataIsHash)
                                    signature = signatureExterne.CreateSignatureData(x509Cert, toSigne, bank.UserID, bank.PartnerID, "test");
                                else
                                    signature = signatureExterne.CreateSignatureHash(x509Cert, toSigne, bank.UserID, bank.PartnerID, "test");
                                }
                            }
                        else
                            signature = InstanceEbicsProtocol.CreateSignatureData(ebicsContext.UserSignatureCertificate, toSigne, bank.UserID, bank.PartnerID, ManageCertificat.Pkcs12Password, digest);
                        if (!string.IsNullOrEmpty(signature))
                            signatureByte = Encoding.UTF8.GetBytes(signature);
                        }

                    }
                }
            return signatureByte;
            }
        /// <summary>
        /// Signe les données d'un service avec le certificat de la banque, sous un nouvel identifiant de fichiers
        /// </summary>
        public static byte[] ImplementEbicsSigneData(BkEServiceBank service, string fileName, string securityUse, ref string fileTemp, ref string fileListTemp, ref string checksum)
            {
            // Signs for the service's bank without a signer, under a new GUID, so each call writes
            // its own .val and .lst pair. The data is treated as content, not as a hash.
            return ImplementEbicsSigneData(service, fileName, securityUse, null, Guid.NewGuid().ToString(), ref fileTemp, ref fileListTemp, ref checksum, false);
            }
        /// <summary>
        /// No signer, so the bank's own certificate is used; the bank is taken from the service by
        /// the overload it calls.
        /// </summary>
        public static byte[] ImplementEbicsSigneData(BkEServiceBank service, string fileName, string securityUse, string identifiant, ref string fileTemp, ref string fileListTemp, ref string checksum, bool dataIsHash)
            {
            return ImplementEbicsSigneData(service, fileName, securityUse, null, identifiant, ref fileTemp, ref fileListTemp, ref checksum, dataIsHash);
            }
        public static byte[] ImplementEbicsSigneData(BkEServiceBank service, string fileName, string securityUse, string identifiant, ref string fileTemp, ref string fileListTemp, ref string checksum, BkEBankEbics bank, bool dataIsHash)
        {
            return ImplementEbicsSigneData(service, fileName, securityUse, null, identifiant, ref fileTemp, ref fileListTemp, ref checksum, bank, dataIsHash);
        }


        /// <summary>
        /// Takes the bank from the service; the signer may still be null here.
        /// </summary>
        public static byte[] ImplementEbicsSigneData(BkEServiceBank service, string fileName, string securityUse, BkESignataire signataire, string identifiant, ref string fileTemp, ref string fileListTemp, ref string checksum, bool dataIsHash)
            {
            var bank =  service.BankEbics;
            return ImplementEbicsSigneData(service, fileName, securityUse, signataire, identifiant, ref fileTemp, ref fileListTemp, ref checksum, bank, dataIsHash);
            }
        /// <summary>
        /// Serialize object class
        /// </summary>
        /// <param name="typeobject"></param>
        /// <param name="objet"></param>
        /// <param name="omitXmlDeclaration"></param>
        internal static object SerializeObjectFrom(Type typeobject, object objet, bool omitXmlDeclaration)
            {
            // Serializes objet with an empty default namespace and returns it as an XmlDocument
            // typed as object. A serialization error is written to the console and null is
            // returned. omitXmlDeclaration controls whether the XML declaration is written at the
            // top of the text.
            System.Xml.Serialization.XmlSerializer xser = null;
            System.Xml.Serialization.XmlSerializerNamespaces ns = null;
            try
                {
                xser = new System.Xml.Serialization.XmlSerializer(typeobject, "");
                }
            catch
                {
                }
            StringBuilder builder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = omitXmlDeclaration;
            using (XmlWriter xw = XmlWriter.Create(builder, settings))
                {
                try
                    {
                    xser.Serialize(xw, objet, ns);
                    }
                catch (Exception e)
                    {
                    Console.WriteLine(e);
                    return null;
                    }
                }
            // Loading the text with PreserveWhitespace keeps the serializer's formatting in the
            // returned document.
            return new System.Xml.XmlDocument()
            { PreserveWhitespace = true, InnerXml = builder.ToString() };
            }
        /// <summary>
        /// Deserialize object class
        /// </summary>
        /// <param name="order"></param>
        /// <param name="str"></param>
        /// <param name="defaultNamespace"></param>
        public static Object DeserializeObjectFrom(Type order, string str, string defaultNamespace)
            {

            // Reads an instance of the given type from XML text, with defaultNamespace as the
            // serializer's default namespace. Any failure, such as malformed XML or a type the
            // serializer rejects, yields null instead of an exception.
            try
                {
                StringReader Reader = new StringReader(str);
                System.Xml.Serialization.XmlSerializer xmlFormat = new System.Xml.Serialization.XmlSerializer(order, defaultNamespace);
                return xmlFormat.Deserialize(Reader);
                }
            catch
                {
                }
            return null;
            }
        /// <summary>
        /// Each entry of ligne is one result record in the fixed-column layout read by
        /// pd_PrintRapport. The array is copied and the index reset before printing, so the handler
        /// starts at the first record. The dialog is never shown: Print sends the document straight
        /// to the printer in the document's settings.
        /// </summary>
        public static void PrintRapportEbics(string[] ligne)
            {
            PrintDocument pd = new PrintDocument();
            _printFont = new Font(FontFamily.GenericMonospace, 8, FontStyle.Regular);


            pd.PrintPage += new PrintPageEventHandler(pd_PrintRapport);
            _printDocName = "Rapport du " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss");
            pd.DocumentName = _printDocName;
            pd.PrinterSettings.DefaultPageSettings.Landscape = true;
            pd.DefaultPageSettings.Margins = new Margins(60, 60, 60, 60);
            pd.DefaultPageSettings.Landscape = false;
            _indiceLineToPrint = 0;
            _lineToPrint = (string[])ligne.Clone();
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = pd;
            printDialog.Document.Print();
            }
        /// <summary>
        /// Runs once per page. Each page draws the banner across the margin width, the logo scaled
        /// to 80% at the right edge, then the title, then records until the page is full. Setting
        /// HasMorePages makes the print loop call it again.
        /// </summary>
        private static void pd_PrintRapport(object sender, PrintPageEventArgs ev)
            {

            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            float rightMargin = ev.MarginBounds.Right;
            float bottomMargin = ev.MarginBounds.Bottom;
            // Image paths from the capabilities use forward slashes, which are turned into
            // backslashes before being appended to the common folder.
            System.Drawing.Image baniere = System.Drawing.Image.FromFile(EaiPreferences.CommonFolder + BankEbicsCapabilities.Instance.RdlcImageFiller.Replace("/", "\\"));
            ev.Graphics.DrawImage(baniere, new RectangleF(leftMargin, topMargin, rightMargin - leftMargin, baniere.Size.Height));
            topMargin += baniere.Size.Height + 5;
            System.Drawing.Image logo = System.Drawing.Image.FromFile(EaiPreferences.CommonFolder + BankEbicsCapabilities.Instance.RdlcImageLogo.Replace("/", "\\"));
            ev.Graphics.DrawImage(logo, new RectangleF(rightMargin - logo.Size.Width * 0.8f, topMargin, logo.Size.Width * 0.8f, logo.Size.Height * 0.8f));
            topMargin += logo.Size.Height * 0.8f + 5;
            // Calculate the amount of space left
            linesPerPage = (ev.MarginBounds.Height - baniere.Size.Height - 10 - logo.Size.Height * 0.8f) / _printFont.GetHeight(ev.Graphics);

            // The space left subtracts the banner, the scaled logo and the two 5-unit gaps (the
            // 10) from the margin height. The title uses two line slots, so records start at count
            // 2.
            ev.Graphics.DrawString(_printDocName, _printFont, Brushes.Black, leftMargin, topMargin, new StringFormat());
            count += 2;
            // Each record uses five text lines plus one blank line, six slots in all. With
            // linesPerPage at 50, records start at counts 2, 8, ... 44, so eight fit on the page.
            // A record is started whenever count is below the limit, and its later lines are not
            // checked against that limit.
            while (count < linesPerPage && _indiceLineToPrint < _lineToPrint.Length)
                {
                string line = _lineToPrint[_indiceLineToPrint];
                // Fixed columns: characters 0-40 hold the bank, 41-81 the service and 82-121 the
                // EBICS type. The rest holds two parts separated by a newline, so each line must
                // be at least 122 characters long and contain a newline after that point.
                String lineBank = line.Substring(0, 41).Trim();
                String lineService = line.Substring(41, 41).Trim();
                String lineTypeEbics = line.Substring(82, 40).Trim();
                String[] lineResultFile = line.Substring(122).Split('\n');
                String lineResult = lineResultFile[0];
                String lineFichier = lineResultFile[1];
                // The y position is recomputed from count for every line, so placement depends
                // only on how many line slots the page has used.
                yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(bankLabel + lineBank, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count += 1;
                yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(serviceLabel + lineService, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count += 1;
                yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(typeLabel + lineTypeEbics, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count += 1;
                yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(fileLabel + lineResult, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count += 1;
                yPos = topMargin + (count * _printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(resultLabel + lineFichier, _printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
                count += 2;
                _indiceLineToPrint++;
                }
            // While records remain, HasMorePages requests another page. After the last record, the
            // index returns to 0 so the same data would print again from the start.
            if (_indiceLineToPrint < _lineToPrint.Length)
                {
                ev.HasMorePages = true;
                }
            else
                {
                _indiceLineToPrint = 0;
                ev.HasMorePages = false;
                }
            }
        /// <summary>
        /// Gère le cas d'envoi de fichier avec "joker" dans le nom donné.
        /// A la difference du cas classique, en envoi de fichier le joker est autorisé
        /// Tous les fichiers trouvés sont concaténés dans un fichier compilé (.val), leurs noms sont listés dans un fichier .lst (avec \r\n en fin de chaque nom de fichier)
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="identifiant"></param>
        /// <param name="compiledFile"></param>
        /// <param name="fileList"></param>
        /// <param name="withJoker"></param>
        /// <returns> "" si aucun nom de fichier n'est donné, sinon le fichier compilé est retourné</returns>
        public static string ManageFileWithJoker(string fileName, string identifiant, ref string compiledFile, ref string fileList, ref bool withJoker)
            {
            // fileList is cleared on every call, but compiledFile and withJoker change only when a
            // name is given. withJoker becomes true for any non-empty name, with or without a
            // wildcard.
            fileList = "";
            if (!string.IsNullOrEmpty(fileName))
                {
                compiledFile = "";
                withJoker = true;
                // The directory part is searched with the file part as the pattern, so "*" and "?"
                // work only in the file name. For example, "C:\Out\*.txt" matching a.txt of 10
                // bytes and b.txt of 5 bytes gives a 15-byte .val file and a .lst listing both
                // full paths.
                string[] tabFileName = Directory.GetFiles(Path.GetDirectoryName(fileName), Path.GetFileName(fileName));
                if (tabFileName.Length == 0)
                    {
                    throw new IOException("Aucun fichier correspond au chemin : " + fileName);
                    }
                else
                    {
                    // Génération des fichiers .VAL et .LST
                    fileList = "Banques\\temp\\" + identifiant + ".lst";
                    // Both paths are relative to the common folder and named after identifiant.
                    // FileMode.Create below overwrites any earlier pair with the same identifier.
                    compiledFile = "Banques\\temp\\" + identifiant + ".val";
                    if (!string.IsNullOrEmpty(compiledFile))
                        {
                        // Any I/O error is logged and rethrown unchanged. The using blocks close
                        // the open streams, but files already written stay on disk.
                        try
                            {
                            // One buffer is reused for every file. Each file is copied until Read
                            // returns 0, and files are appended in the order GetFiles returns
                            // them, with no separator between them.
                            byte[] buffer = new byte[1000000];

                            using (FileStream wSrc = new FileStream(EaiPreferences.CommonFolder + "\\" + compiledFile, FileMode.Create))
                                {
                                using (FileStream wSrcList = new FileStream(EaiPreferences.CommonFolder + "\\" + fileList, FileMode.Create))
                                    {
                                    // Lecture de chaque fichier répondant au joker
                                    // Chaque fichier est lu par morceau de 1Mo
                                    foreach (string file in tabFileName)
                                        {
                                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                                            {
                                            int n = 0;
                                            while ((n = fs.Read(buffer, 0, 1000000)) > 0)
                                                {
                                                wSrc.Write(buffer, 0, n);
                                                }

                                            // Each name is written as UTF-8 followed by bytes 13
                                            // and 10, a CR LF pair.
                                            byte[] F = System.Text.Encoding.UTF8.GetBytes(file);
                                            wSrcList.Write(F, 0, F.Length);
                                            wSrcList.WriteByte(13);
                                            wSrcList.WriteByte(10);
                                            }
                                        }
                                    wSrcList.Close();
                                    }
                                wSrc.Close();
                                }
                            }
                        catch (Exception e)
                            { UbiLog.Debug(e); throw; }
                        }
                    // Returns the relative .val path, which the caller loads by prepending
                    // CommonFolder.
                    return compiledFile;
                    }
                }
            return "";
            }

        /// <summary>
        /// Scans the links of the service's bank for the one whose target signer instance ID equals
        /// the signer's, returning the first match or null. The signer must implement
        /// IUbiInstanceIdHolder, since the cast throws otherwise.
        /// </summary>
        public static BkEBankEbicsToSignataireLink GetSignataireBanqueFromService(BkEServiceBank service, BkESignataire signataire)
            {
            foreach (BkEBankEbicsToSignataireLink lien in service.BankEbics.Links)
                {
                if (((IUbiInstanceIdHolder)signataire).InstanceId == lien.TargetSignataireInstanceId)
                    return lien;
                }
            return null;
            }
        }
    }
