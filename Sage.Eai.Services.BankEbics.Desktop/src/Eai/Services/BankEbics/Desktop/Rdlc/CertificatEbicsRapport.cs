/*
 * Builds the data object behind an EBICS certificate report. Each constructor copies the header
 * strings into fields, and the two key-based constructors also turn key material into display
 * strings. From an X509 certificate it wraps the Base64 DER export into 64-character lines, then,
 * depending on the german flag, either hex-prints a SHA-256 of the certificate or prints the RSA
 * exponent, modulus and a hash from _financialInstitutionStringToHash. The file-based constructor
 * does the exponent, modulus and hash work from an RSA key stored as XML. A background image is
 * saved to a temporary JPEG and its bytes are kept, and every value is read back through plain
 * get/set properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing.Imaging;

namespace Eai.Services.BankEbics.Desktop.Rdlc
{
    public class CertificatEbicsRapport
    {
        #region Méber

        private string _titre;
        private string _titreHash;
        private string _date;
        private string _time;
        private string _hostID;
        private string _banque;
        private string _userID;
        private string _partnerID;
        private string _version;
        /// <summary>
        /// Chooses the report layout: false means certificate plus certificate hash, true means
        /// exponent, modulus and key hash; the file and preformatted constructors force it to true.
        /// </summary>
        private bool _germanyFormat;
        // Certificat
        private string _certificat;
        /// <summary>
        /// Exponent and Modulus are filled only by the german paths of the key-based constructors
        /// and stay null otherwise.
        /// </summary>
        private string _exponent;
        private string _modulus;


        // Hash   
        private string _hash;

        private string _fileNameImage;
        private byte[] _fileNameImageByte;
        #endregion

        /// <summary>
        /// Formats a certificate for the report; german selects between a hash of the whole
        /// certificate and the exponent/modulus layout.
        /// </summary>
        public CertificatEbicsRapport(string titre
                                    , string date
                                    , string time
                                    , string hostID
                                    , string banque
                                    , string userID
                                    , string partnerID
                                    , string version
                                    , string titreHash
                                    , System.Security.Cryptography.X509Certificates.X509Certificate2 certificat
                                    , bool german)
        {
            this._titre = titre;
            this._date = date;
            this._time = time;
            this._hostID = hostID;
            this._banque = banque;
            this._userID = userID;
            this._partnerID = partnerID;
            this._version = version;
            this._titreHash = titreHash;
            this._germanyFormat = german;

            // Image
            System.Drawing.Image img = Eai.Services.BankEbics.Desktop.Properties.Resources.body_bg1;
            // The resource image is written to a new temporary file as JPEG, and that path is kept
            // in _fileNameImage alongside the bytes produced from it.
            _fileNameImage = Path.GetTempFileName();
            img.Save( _fileNameImage, ImageFormat.Jpeg);
            this._fileNameImageByte = Ubiquis.Kernel.IO.UbiFile.LoadBinary(this._fileNameImage);

            // Zertifikat ermitteln und umwandeln
            byte[] zertifikat = certificat.Export(System.Security.Cryptography.X509Certificates.X509ContentType.Cert);
            // Base64 of the DER bytes from Export(Cert), which is the text wrapped into the
            // Certificat field below.
            string b64zert = Convert.ToBase64String(zertifikat);

            // Certificat
            this._certificat = "";
            int len = b64zert.Length;
            int i=0;
            // The loop stops while more than 64 chars remain, so the final chunk is 1 to 64 chars;
            // for 1100 chars it emits 17 full lines (i = 0..1024) and then 12 chars from i = 1088.
            for (; i + 64 < len; i += 64)
            {
                this._certificat = this._certificat + b64zert.Substring(i, 64) + Environment.NewLine;
            }
            this._certificat = this._certificat + b64zert.Substring(i, len - i) + Environment.NewLine;

            System.Security.Cryptography.SHA256Managed sha256;
            // Non-german: SHA-256 over the DER certificate bytes, printed as uppercase hex pairs.
            if (!german)
            {
                // Hash   
                sha256 = new System.Security.Cryptography.SHA256Managed();
                byte[] hash = sha256.ComputeHash(zertifikat);

                len = hash.Length;
                _hash = "";
                // A newline goes before every 8th byte, including the first, so the 32-byte digest
                // becomes 4 lines of 8 "XX " groups and the string starts with a line break.
                for (i = 0; i < len; i++)
                {
                    if (i % 8 == 0)
                        this._hash += Environment.NewLine;
                    this._hash = this._hash + hash[i].ToString("X2") + " ";
                }
            }
            else
            {
                // Exponent GTB
                var publicKey = (System.Security.Cryptography.RSACryptoServiceProvider)certificat.PublicKey.Key;
                // Only the public part is exported (false), which supplies the Exponent and
                // Modulus byte arrays used below.
                var parameters = publicKey.ExportParameters(false);
                // Each of the exponent and modulus strings starts with a header such as "2048 Bit
                // Length", followed by rows of 16 hex bytes.
                this._exponent = publicKey.KeySize.ToString() + " Bit Length";
                len = publicKey.KeySize / 8;
                i = 0;
                // The exponent is right-aligned in a buffer the size of the modulus in bytes, with
                // zero bytes in front; for a 2048-bit key and a 3-byte exponent it lands at offset
                // 253 and prints as 16 rows.
                byte[] exponent = new byte[publicKey.KeySize / 8];
                // Exponent ist standardmäßig immer kürzer als die Modullänge, daher muss er an den Anfang 
                // kopiert werden und mit 0x00 vorgefüllt werden.
                parameters.Exponent.CopyTo(exponent, publicKey.KeySize / 8 - parameters.Exponent.Length);
                for (; i < len; i++)
                {
                    if (i % 16 == 0)
                        this._exponent += Environment.NewLine;
                    this._exponent = this._exponent + exponent[i].ToString("X2") + " ";
                }

                // Module GTB
                len = parameters.Modulus.Length;
                // The modulus is printed at its exported length with no padding, 16 bytes per row
                // under the same bit-length header.
                this._modulus = publicKey.KeySize.ToString() + " Bit Length";
                i = 0;
                for (; i < len; i++)
                {
                    if (i % 16 == 0)
                        this._modulus += Environment.NewLine;
                    this._modulus = this._modulus + parameters.Modulus[i].ToString("X2") + " ";
                }

                // Hash GTB
                byte[] _hashGTB = _financialInstitutionStringToHash(parameters);
                // _hash starts out null here, and += on a null string acts as an empty string, so
                // the 32-byte result prints as 4 lines of 8.
                len = _hashGTB.Length;
                i = 0;
                for (; i < len; i++)
                {
                    if (i % 8 == 0)
                        this._hash += Environment.NewLine;
                    this._hash = this._hash + _hashGTB[i].ToString("X2") + " ";
                }
            }
            return;
        }

        /// <summary>
        /// Reads an RSA public key from an XML file instead of a certificate, so Certificat is left
        /// unset and the german layout is forced.
        /// </summary>
        public CertificatEbicsRapport(string titre
                                    , string date
                                    , string time
                                    , string hostID
                                    , string banque
                                    , string userID
                                    , string partnerID
                                    , string version
                                    , string titreHash
                                    , string fileName)
        {
            this._titre = titre;
            this._date = date;
            this._time = time;
            this._hostID = hostID;
            this._banque = banque;
            this._userID = userID;
            this._partnerID = partnerID;
            this._version = version;
            this._titreHash = titreHash;
            this._germanyFormat = true;

            // Image
            System.Drawing.Image img = Properties.Resources.body_bg1;
            _fileNameImage = Path.GetTempFileName();
            img.Save( _fileNameImage, ImageFormat.Jpeg);
            this._fileNameImageByte = Ubiquis.Kernel.IO.UbiFile.LoadBinary(this._fileNameImage);
            
            // The whole file text is passed to FromXmlString, so it must hold the XML key form
            // with at least Modulus and Exponent.
            string certificat = Ubiquis.Kernel.IO.UbiFile.LoadText(fileName);

            // Exponent GTB
            var rsa = new System.Security.Cryptography.RSACryptoServiceProvider();
            // Same exponent, modulus and hash formatting as the german branch of the certificate
            // constructor, driven by this key's KeySize.
            rsa.FromXmlString(certificat);
            var parameters = rsa.ExportParameters(false);
            this._exponent = rsa.KeySize.ToString() + " Bit Length";
            int len = rsa.KeySize / 8;
            int i = 0;
            byte[] exponent = new byte[rsa.KeySize / 8];
            // Exponent ist standardmäßig immer kürzer als die Modullänge, daher muss er an den Anfang 
            // kopiert werden und mit 0x00 vorgefüllt werden.
            parameters.Exponent.CopyTo(exponent, rsa.KeySize / 8 - parameters.Exponent.Length);
            for (; i < len; i++)
            {
                if (i % 16 == 0)
                    this._exponent += Environment.NewLine;
                this._exponent = this._exponent + exponent[i].ToString("X2") + " ";
            }

            // Module GTB
            len = parameters.Modulus.Length;
            this._modulus = rsa.KeySize.ToString() + " Bit Length";
            i = 0;
            for (; i < len; i++)
            {
                if (i % 16 == 0)
                    this._modulus += Environment.NewLine;
                this._modulus = this._modulus + parameters.Modulus[i].ToString("X2") + " ";
            }

            // Hash GTB
            byte[] _hashGTB = _financialInstitutionStringToHash(parameters);
            len = _hashGTB.Length;
            i = 0;
            for (; i < len; i++)
            {
                if (i % 8 == 0)
                    this._hash += Environment.NewLine;
                this._hash = this._hash + _hashGTB[i].ToString("X2") + " ";
            }

            return;
        }


        /// <summary>
        /// Vorbereitung des Hashs auf Basis der Module und Exponent
        /// Rückgabe der 256 Bit Hashstring des Institutes Modus und Exponent
        /// </summary>
        /// <returns>SHA256-Hashstring</returns>
        byte[] _financialInstitutionStringToHash(System.Security.Cryptography.RSAParameters param)
        {
            // Builds the lowercase hex string "exponent modulus", hashes its UTF-8 bytes with
            // SHA-256 and returns the 32 raw digest bytes.
            int exponentLen = param.Exponent.Length;
            int modulusLen = param.Modulus.Length;
            string contentToHash = "";

            // Exponent muss wahrscheinlich nicht vorher getestet werden,
            // da es immer auf jeden Fall vorhanden sein sollte
            byte[] exponent = param.Exponent;
            byte[] modulus = param.Modulus;
            // Using "x1" for the first byte drops a leading zero nibble: exponent {0x01,0x00,0x01}
            // gives "10001", not "010001"; an empty exponent throws here.
            contentToHash += exponent[0].ToString("x1");
            for (int i = 1; i < exponentLen; i++)
            {
                contentToHash += exponent[i].ToString("x2");
            }
            contentToHash += " ";
            bool calculatedRealLen = true;
            // Only leading zero bytes of the modulus are skipped; after the first non-zero byte
            // every byte, zero or not, is written as two digits, e.g. {0x00,0xC3,0x00} gives
            // "c300".
            for (int i = 0; i < modulusLen; i++)
            {
                // nur nach führenden Nullbytes suchen
                if (calculatedRealLen == true && modulus[i] == 0x00)
                    continue;

                {
                    calculatedRealLen = false;
                    contentToHash += modulus[i].ToString("x2");
                }

            }
            // For exponent {0x01,0x00,0x01} and modulus {0x00,0xC3,0x05}, the hashed text is
            // "10001 c305".
            System.Security.Cryptography.SHA256Managed sha256 = new System.Security.Cryptography.SHA256Managed();
            byte[] cTH = System.Text.Encoding.UTF8.GetBytes(contentToHash);
            cTH = sha256.ComputeHash(cTH);
            
            return cTH;
        }

        /// <summary>
        /// Takes an already formatted certificate and hash as given; no image, exponent or modulus
        /// is produced, and the german layout is forced.
        /// </summary>
        public CertificatEbicsRapport(string titre
                                    , string date
                                    , string time
                                    , string hostID
                                    , string banque
                                    , string userID
                                    , string partnerID
                                    , string version
                                    , string certificat
                                    , string hash
                                    , string titreHash)
        {
            this._titre = titre;
            this._date = date;
            this._time = time;
            this._hostID = hostID;
            this._banque = banque;
            this._userID = userID;
            this._partnerID = partnerID;
            this._version = version;
            this._certificat = certificat;
            this._hash = hash;
            this._titreHash = titreHash;
            this._germanyFormat = true;
        }


        #region Accesseurs
        public string Titre
        {
            get { return _titre; }
            set { _titre = value; }
        }

        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string Banque
        {
            get { return _banque; }
            set { _banque = value; }
        }
        public string HostID
        {
            get { return _hostID; }
            set { _hostID = value; }
        }
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        public string PartnerID
        {
            get { return _partnerID; }
            set { _partnerID = value; }
        }
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Base64 text in 64-character lines, each ending with a newline, when built from a
        /// certificate.
        /// </summary>
        public string Certificat
        {
            get { return _certificat; }
            set { _certificat = value; }
        }
        /// <summary>
        /// Uppercase hex bytes, 8 per line, each line preceded by a newline, when computed here.
        /// </summary>
        public string Hash
        {
            get { return _hash; }
            set { _hash = value; }
        }

        public string TitreHash
        {
            get { return _titreHash; }
            set { _titreHash = value; }
        }

        public bool GermanyFormat
        {
            get { return _germanyFormat; }
            set { _germanyFormat = value; }
        }

        public string Exponent
        {
            get { return _exponent; }
            set { _exponent = value; }
        }


        public string Modulus
        {
            get { return _modulus; }
            set { _modulus = value; }
        }

        /// <summary>
        /// Temporary JPEG path written by the two key-based constructors; null for the preformatted
        /// one.
        /// </summary>
        public string FileNameImage
        {
            get { return _fileNameImage; }
            set { _fileNameImage = value; }
        }
        public byte[] FileNameImageByte
        {
            get { return _fileNameImageByte; }
            set { _fileNameImageByte = value; }
        }
        #endregion
    }
}
