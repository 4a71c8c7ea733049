// Stand-in for the Sage EBICS protocol and for the bank it talks to: a plain local bank kept in a folder (setting
// "Ebics.Bank.Folder", by default %APPDATA%\Sage\EbicsBank), one sub-folder per bank host ID. INI and HIA record the
// user's public keys, HPB hands back the bank's own keys (made once and kept), FUL stores the order data with its
// signatures (checked against the user's recorded key), FDL returns the files placed in download\<file type> (between
// the dates given), HKD and HTD return the customer file customer.xml. No network, no encryption of the transport.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Sage.Common.Tools.Configuration;
using Mono.Security.X509.Extensions;

namespace Sage.Ebics.Internal
{
    /// <summary>The folders of one bank (host ID) of the local bank stand-in.</summary>
    public sealed class EbicsBank
    {
        public EbicsBank( string hostId ) { Root = Path.Combine( Folder, hostId ?? "" ); }

        /// <summary>The folder of the local banks.</summary>
        public static string Folder => SctConfiguration.GetStringValue( "Ebics.Bank.Folder", null )
                                       ?? Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "Sage", "EbicsBank" );

        public string Root { get; }

        /// <summary>The user's recorded public keys (A005.cer, E002.cer, X002.cer).</summary>
        public string UserFolder( string partnerId, string userId ) { return Path.Combine( Root, "users", partnerId + "-" + userId ); }

        /// <summary>The uploaded orders: the data and, beside it with ".sig", its signatures.</summary>
        public string UploadFolder => Path.Combine( Root, "upload" );

        /// <summary>The files the bank delivers for a file (or order) type.</summary>
        public string DownloadFolder( string type ) { return Path.Combine( Root, "download", type ?? "" ); }

        /// <summary>The customer and subscriber data answered to HKD and HTD.</summary>
        public string CustomerFile => Path.Combine( Root, "customer.xml" );

        /// <summary>The bank's key for encryption (E002) or authentication (X002), made the first time it is asked for.</summary>
        public X509Certificate2 Key( string use )
        {
            var file = Path.Combine( Root, "bank-" + use + ".p12" );
            if( !File.Exists( file ) )
            {
                Directory.CreateDirectory( Root );
                RSA key;
                var raw = X509.X509V3Certificate.Make( "CN=" + Path.GetFileName( Root ) + " " + use + ", O=Banque", 2048,
                                                       use == "E002" ? KeyUsages.keyEncipherment : KeyUsages.digitalSignature, out key );
                File.WriteAllBytes( file, X509.X509V3Certificate.Pkcs12( raw, key, use ) );
            }
            return new X509Certificate2( File.ReadAllBytes( file ), use, X509KeyStorageFlags.Exportable );
        }
    }

    public class EbicsProtocol : IEbicsProtocol
    {
        const string SignatureNs = "http://www.ebics.org/S001";

        IEbicsContext _context;

        public void SetContext( IEbicsContext context ) { _context = context; }

        static void _answer( IEbicsContext context, string code, string label, EbicsStatusEnum? status )
        {
            context.ResultCode = code;
            context.ResultLabel = label;
            if( status != null )
                context.Status = status.Value;
            context.TimeStamp = DateTime.Now;
        }

        static bool _refuseUnknownUser( IEbicsContext context, string folder, params string[] keys )
        {
            if( keys.All( k => File.Exists( Path.Combine( folder, k + ".cer" ) ) ) )
                return false;
            _answer( context, "091002", "[EBICS_INVALID_USER_OR_USER_STATE] Abonné inconnu ou dans un état incorrect", EbicsStatusEnum.Failure );
            return true;
        }

        /// <summary>The certificate of PKCS#12 bytes (with the password) or of certificate bytes, else null.</summary>
        static X509Certificate2 _certificate( byte[] bytes, string password )
        {
            if( bytes == null )
                return null;
            try { return new X509Certificate2( bytes, password, X509KeyStorageFlags.Exportable ); }
            catch( CryptographicException ) {}
            try { return new X509Certificate2( bytes ); }
            catch( CryptographicException ) { return null; }
        }

        static bool _record( string folder, string name, byte[] bytes, string password )
        {
            var certificate = _certificate( bytes, password );
            if( certificate == null )
                return false;
            Directory.CreateDirectory( folder );
            File.WriteAllBytes( Path.Combine( folder, name + ".cer" ), certificate.RawData );
            return true;
        }

        public void ValidateContract( IEbicsContext context )
        {
            var bank = new EbicsBank( context.HostId );
            var user = bank.UserFolder( context.PartnerId, context.UserId );
            while( context.Status != EbicsStatusEnum.Standard )
            {
                switch( context.Status )
                {
                    case EbicsStatusEnum.Ini:
                        if( !_record( user, "A005", context.UserSignatureCertificate, context.X509SignaturePassWord ) )
                        {
                            _answer( context, "091010", "[EBICS_INVALID_ORDER_DATA_FORMAT] Clé de signature absente", null );
                            return;
                        }
                        context.Status = EbicsStatusEnum.Hia;
                        break;
                    case EbicsStatusEnum.Hia:
                        if( _refuseUnknownUser( context, user, "A005" ) )
                        {
                            context.Status = EbicsStatusEnum.Hia;
                            return;
                        }
                        if( !_record( user, "E002", context.UserEncryptionCertificate, context.X509EncryptionPassWord )
                            || !_record( user, "X002", context.UserAuthenticationCertificate, context.X509AuthenticationPassWord ) )
                        {
                            _answer( context, "091010", "[EBICS_INVALID_ORDER_DATA_FORMAT] Clés de chiffrement et d'authentification absentes", null );
                            return;
                        }
                        context.Status = EbicsStatusEnum.Hpb;
                        break;
                    default:
                        if( _refuseUnknownUser( context, user, "A005", "E002", "X002" ) )
                        {
                            context.Status = EbicsStatusEnum.Hpb;
                            return;
                        }
                        context.ServerEncryptionCertificate = _bankKey( bank.Key( "E002" ), context.X509ServerCertificat );
                        context.ServerAuthenticationCertificate = _bankKey( bank.Key( "X002" ), context.X509ServerCertificat );
                        context.Status = EbicsStatusEnum.Standard;
                        break;
                }
            }
            _answer( context, "000000", "[EBICS_OK] OK", null );
        }

        /// <summary>An X.509 certificate as base 64 text, or the raw public key.</summary>
        static byte[] _bankKey( X509Certificate2 key, bool x509 )
        {
            return x509 ? Encoding.ASCII.GetBytes( Convert.ToBase64String( key.RawData ) ) : Encoding.UTF8.GetBytes( key.PublicKey.Key.ToXmlString( false ) );
        }

        public void SendFile( IEbicsContext context, string fileName, string orderParameters ) { SendFile( context, null, null, fileName, orderParameters ); }

        public void SendFile( IEbicsContext context, Stream data, Stream signature, string fileName, string orderParameters )
        {
            var bank = new EbicsBank( context.HostId );
            var user = bank.UserFolder( context.PartnerId, context.UserId );
            if( _refuseUnknownUser( context, user, "A005", "E002", "X002" ) )
                return;
            switch( context.OrderType )
            {
                case "FUL":
                    var bytes = data != null ? _read( data ) : File.ReadAllBytes( fileName );
                    var signatures = new[] { context.SignatureE, context.SignatureA, context.SignatureB }.Where( s => !string.IsNullOrEmpty( s ) ).ToList();
                    if( signatures.Count == 0 )
                        signatures.Add( CreateSignatureData( context.UserSignatureCertificate, bytes, context.UserId, context.PartnerId, context.X509SignaturePassWord, SignatureDigestType.SHA256 ) );
                    if( signatures.Any( s => !_verify( bank, context.PartnerId, s, bytes ) ) )
                    {
                        _answer( context, "091301", "[EBICS_SIGNATURE_VERIFICATION_FAILED] Signature de l'ordre incorrecte", EbicsStatusEnum.Failure );
                        return;
                    }
                    Directory.CreateDirectory( bank.UploadFolder );
                    var name = Path.Combine( bank.UploadFolder, DateTime.Now.ToString( "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture ) + "-" + context.OrderIds.FirstOrDefault()
                                                                + "." + ( string.IsNullOrEmpty( context.FileType ) ? "dat" : context.FileType ) );
                    File.WriteAllBytes( name, bytes );
                    File.WriteAllText( name + ".sig", string.Join( "\n", signatures ) );
                    break;
                case "PUB":
                case "HCA":
                case "HCS":
                    if( context.OrderType != "HCA" && !_record( user, "A005", context.NewUserSignatureCertificate, context.X509NewSignaturePassWord )
                        || context.OrderType != "PUB" && ( !_record( user, "E002", context.NewUserEncryptionCertificate, context.X509NewEncryptionPassWord )
                                                          || !_record( user, "X002", context.NewUserAuthenticationCertificate, context.X509NewAuthenticationPassWord ) ) )
                    {
                        _answer( context, "091010", "[EBICS_INVALID_ORDER_DATA_FORMAT] Nouvelles clés absentes", EbicsStatusEnum.Failure );
                        return;
                    }
                    break;
                default:
                    _answer( context, "091005", "[EBICS_UNSUPPORTED_ORDER_TYPE] Type d'ordre non pris en charge", EbicsStatusEnum.Failure );
                    return;
            }
            _transaction( context );
        }

        static void _transaction( IEbicsContext context )
        {
            var nonce = new byte[16];
            using( var random = new RNGCryptoServiceProvider() )
                random.GetBytes( nonce );
            context.Nonce = nonce;
            context.TransactionID = BitConverter.ToString( Guid.NewGuid().ToByteArray() ).Replace( "-", "" );
            _answer( context, "000000", "[EBICS_OK] OK", EbicsStatusEnum.Success );
        }

        static byte[] _read( Stream stream )
        {
            using( var memory = new MemoryStream() )
            {
                stream.CopyTo( memory );
                return memory.ToArray();
            }
        }

        public void GetFile( IEbicsContext context, Stream output ) { GetFile( context, output, null, null, null ); }

        public void GetFile( IEbicsContext context, Stream output, string from, string to, string orderParameters )
        {
            var bank = new EbicsBank( context.HostId );
            if( _refuseUnknownUser( context, bank.UserFolder( context.PartnerId, context.UserId ), "A005", "E002", "X002" ) )
                return;
            var files = new List<string>();
            if( context.OrderType == "HKD" || context.OrderType == "HTD" )
            {
                if( File.Exists( bank.CustomerFile ) )
                    files.Add( bank.CustomerFile );
            }
            else
            {
                var folder = bank.DownloadFolder( context.OrderType == "FDL" ? context.FileType : context.OrderType );
                DateTime start, end;
                var hasStart = DateTime.TryParse( from, out start );
                var hasEnd = DateTime.TryParse( to, out end );
                if( Directory.Exists( folder ) )
                    files.AddRange( Directory.GetFiles( folder ).OrderBy( f => f ).Where( f => ( !hasStart || File.GetLastWriteTime( f ) >= start ) && ( !hasEnd || File.GetLastWriteTime( f ) <= end ) ) );
            }
            if( files.Count == 0 )
            {
                _answer( context, "090005", "[EBICS_NO_DOWNLOAD_DATA_AVAILABLE] Aucune donnée à télécharger", EbicsStatusEnum.Failure );
                return;
            }
            foreach( var file in files )
            {
                var bytes = File.ReadAllBytes( file );
                output.Write( bytes, 0, bytes.Length );
            }
            _transaction( context );
        }

        public string GetBase64HashFromFulOrder( IEbicsContext context )
        {
            var order = new[] { context.NewUserSignatureCertificate, context.NewUserEncryptionCertificate, context.NewUserAuthenticationCertificate }
                .Where( b => b != null ).SelectMany( b => b ).ToArray();
            using( var sha = SHA256.Create() )
                return Convert.ToBase64String( sha.ComputeHash( order ) );
        }

        public string CreateSignatureData( byte[] certificate, byte[] data, string userId, string partnerId, string password, SignatureDigestType digest )
        {
            var key = _privateKey( certificate, password );
            if( key == null )
                return null;
            var value = key.SignData( data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1 );
            return "<UserSignatureData xmlns=\"" + SignatureNs + "\"><OrderSignatureData><SignatureVersion>A005</SignatureVersion><SignatureValue>"
                   + Convert.ToBase64String( value ) + "</SignatureValue><PartnerID>" + _escape( partnerId ) + "</PartnerID><UserID>"
                   + _escape( userId ) + "</UserID></OrderSignatureData></UserSignatureData>";
        }

        static string _escape( string text ) { return System.Security.SecurityElement.Escape( text ?? "" ); }

        /// <summary>The private key of a certificate given as PKCS#12, or named by its common name in the user's store (Mono's
        /// store does not always hand the key of a stored certificate back: it is then read where it is kept).</summary>
        static RSA _privateKey( byte[] certificate, string password )
        {
            var found = _certificate( certificate, password );
            if( found == null && certificate != null )
            {
                var name = "CN=" + Encoding.UTF8.GetString( certificate ) + ",";
                var store = new X509Store( StoreName.My );
                store.Open( OpenFlags.ReadOnly );
                found = store.Certificates.Cast<X509Certificate2>().FirstOrDefault( c => c.HasPrivateKey && ( c.Subject + "," ).Contains( name ) );
                store.Close();
            }
            return found == null ? null : found.HasPrivateKey ? (RSA)found.PrivateKey : X509.KeyStore.Find( found.RawData );
        }

        /// <summary>Checks a signature document against the signer's recorded key (A005).</summary>
        static bool _verify( EbicsBank bank, string partnerId, string signature, byte[] data )
        {
            try
            {
                var document = new XmlDocument();
                document.LoadXml( signature );
                var ns = new XmlNamespaceManager( document.NameTable );
                ns.AddNamespace( "s", SignatureNs );
                var userId = document.SelectSingleNode( "//s:UserID", ns ).InnerText;
                var value = Convert.FromBase64String( document.SelectSingleNode( "//s:SignatureValue", ns ).InnerText );
                var key = Path.Combine( bank.UserFolder( partnerId, userId ), "A005.cer" );
                return File.Exists( key ) && ( (RSA)new X509Certificate2( File.ReadAllBytes( key ) ).PublicKey.Key ).VerifyData( data, value, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1 );
            }
            catch( Exception )
            {
                return false;
            }
        }
    }
}
