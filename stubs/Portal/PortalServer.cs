// Stand-in for the vendor portal, the EDI portal and the membership service (SOAP 1.1, document/literal), and for the
// vendor's download host: one local HTTP server on 127.0.0.1. It keeps the accounts, files and rights it was told
// about, records what it receives, and answers from that. Operations are read from the program's own client proxies.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Eai.Shell.Model.SagePortal;
using Ubiquis.Kernel.Cryptography;
using Edi = Eai.Shell.Model.EdiPortal;
using Membership = Eai.Shell.Bizlog.SageRecoverPassword;

namespace Eai.PortalStandIn
{
    /// <summary>A customer account of the portal.</summary>
    public class PortalAccount
    {
        public string Login;
        public string Password;
        public string EMail;
        public string TrackingPassword = Guid.NewGuid().ToString( "N" );
        public EbicsRightState EbicsRight = EbicsRightState.SubscriberRequired;
        /// <summary>Whether the account subscribed to the archiving (its authorizations are refused until then).</summary>
        public bool ArchiveRight;
        /// <summary>Whether the account subscribed to the sending of declarations (its authorizations are refused until then).</summary>
        public bool DeclarationRight;
    }

    public partial class PortalServer
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly Type[] Services = { typeof( SagePortalService ), typeof( Edi.EdiPortalService ), typeof( Membership.SagePortalMembershipInternal ) };
        /// <summary>The secret the membership service shares with the program for its request signatures.</summary>
        const string MembershipSecret = "<RECOVER_PASSWORD_SECRET>";

        readonly Dictionary<string, PortalAccount> _accounts = new Dictionary<string, PortalAccount>( StringComparer.OrdinalIgnoreCase );
        readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>( StringComparer.OrdinalIgnoreCase );
        readonly List<string> _requests = new List<string>();
        readonly TcpListener _listener;
        Thread _thread;

        public PortalServer( int port )
        {
            _listener = new TcpListener( IPAddress.Loopback, port );
        }

        public int Port => ( (IPEndPoint)_listener.LocalEndpoint ).Port;
        public string Url => "http://127.0.0.1:" + Port;
        public string PortalUrl => Url + "/portal";
        public string EdiUrl => Url + "/edi";
        public string MembershipUrl => Url + "/membership";

        /// <summary>Whether the provisioning of new accounts is open.</summary>
        public bool ProvisioningOpen { get; set; }

        /// <summary>What the server received, one line per request.</summary>
        public IList<string> Requests { get { lock( _requests ) return _requests.ToList(); } }

        public PortalAccount AddAccount( string login, string password, string email )
        {
            lock( _accounts )
                return _accounts[login] = new PortalAccount { Login = login, Password = password, EMail = email };
        }

        public void SetEbicsRight( string login, EbicsRightState state ) { _account( login ).EbicsRight = state; }

        public void SetArchiveRight( string login, bool subscribed ) { _account( login ).ArchiveRight = subscribed; }

        /// <summary>A file served by name: a stylesheet ("Tva.xsl" for the TVA transformation), XML data ("FormTva.xml") or a download.</summary>
        public void AddFile( string name, byte[] content ) { lock( _files ) _files[name] = content; }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread( _accept ) { IsBackground = true, Name = "PortalStandIn" };
            _thread.Start();
        }

        public void Stop() { _listener.Stop(); }

        void _record( string line ) { lock( _requests ) _requests.Add( DateTime.Now.ToString( "s" ) + " " + line ); }

        PortalAccount _account( string login )
        {
            lock( _accounts )
                return login != null && _accounts.TryGetValue( login, out var account ) ? account : throw new PortalException( "Identifiant inconnu : " + login );
        }

        #region HTTP

        void _accept()
        {
            while( true )
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch( SocketException ) { return; }
                catch( ObjectDisposedException ) { return; }
                ThreadPool.QueueUserWorkItem( _ => _serve( client ) );
            }
        }

        void _serve( TcpClient client )
        {
            using( client )
            using( var stream = client.GetStream() )
            {
                try
                {
                    var head = _readLine( stream ).Split( ' ' );
                    var headers = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
                    for( var line = _readLine( stream ); line.Length > 0; line = _readLine( stream ) )
                        headers[line.Substring( 0, line.IndexOf( ':' ) )] = line.Substring( line.IndexOf( ':' ) + 1 ).Trim();
                    if( headers.TryGetValue( "Expect", out var expect ) && expect.StartsWith( "100" ) )
                        _write( stream, Encoding.ASCII.GetBytes( "HTTP/1.1 100 Continue\r\n\r\n" ) );
                    var body = new byte[headers.TryGetValue( "Content-Length", out var length ) ? int.Parse( length ) : 0];
                    for( var read = 0; read < body.Length; )
                        read += stream.Read( body, read, body.Length - read );
                    var uri = new Uri( new Uri( Url ), head[1] );
                    var status = 200;
                    byte[] answer;
                    var type = "text/xml; charset=utf-8";
                    if( head[0] == "POST" && !uri.AbsolutePath.StartsWith( "/admin/" ) && uri.AbsolutePath != "/ebics" )
                        answer = _soap( body, out status );
                    else
                        answer = _plain( head[0], uri.AbsolutePath, uri.Query, body, out status, out type );
                    _write( stream, Encoding.ASCII.GetBytes( "HTTP/1.1 " + status + " " + ( status == 200 ? "OK" : "Error" ) + "\r\nContent-Type: " + type
                                                             + "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n" ) );
                    _write( stream, answer );
                }
                catch( Exception e )
                {
                    _record( "failed: " + e.Message );
                }
            }
        }

        static string _readLine( Stream stream )
        {
            var bytes = new List<byte>();
            for( int b; ( b = stream.ReadByte() ) >= 0 && b != '\n'; )
                if( b != '\r' )
                    bytes.Add( (byte)b );
            return Encoding.UTF8.GetString( bytes.ToArray() );
        }

        static void _write( Stream stream, byte[] bytes ) { stream.Write( bytes, 0, bytes.Length ); }

        /// <summary>Downloads ("/…/StyleSheets/x.xsl" → file x.xsl) and the administration of the stand-in.</summary>
        byte[] _plain( string method, string path, string query, byte[] body, out int status, out string type )
        {
            status = 200;
            type = "application/octet-stream";
            var args = query.TrimStart( '?' ).Split( new[] { '&' }, StringSplitOptions.RemoveEmptyEntries )
                            .Select( p => p.Split( '=' ) ).ToDictionary( p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString( p[1] ) : "" );
            var name = Uri.UnescapeDataString( path.Substring( path.LastIndexOf( '/' ) + 1 ) );
            _record( method + " " + path + query );
            if( path == "/admin/account" )
                AddAccount( args["login"], args["password"], args.TryGetValue( "email", out var email ) ? email : null );
            else if( path == "/admin/provisioning" )
                ProvisioningOpen = args["open"] == "true";
            else if( path.StartsWith( "/admin/files/" ) && method == "PUT" )
                AddFile( name, body );
            else if( path == "/admin/requests" )
                return Encoding.UTF8.GetBytes( string.Join( "\n", Requests ) );
            else if( path == "/ebics" )
                return _ebicsPortal( method == "POST" ? Encoding.UTF8.GetString( body ) : query.TrimStart( '?' ), out status, out type );
            else if( path.StartsWith( "/admin/declaration" ) || path.StartsWith( "/edi/declarations/" ) )
                return _declarationsPlain( path, name, args, out status );
            else
            {
                lock( _files )
                    if( method == "GET" && _files.TryGetValue( name, out var file ) )
                        return file;
                status = 404;
                return Encoding.UTF8.GetBytes( "Introuvable : " + path );
            }
            return new byte[0];
        }

        /// <summary>The banking portal's page (the flux address of the connection test): the account signed in by its form and its banking right.</summary>
        byte[] _ebicsPortal( string form, out int status, out string type )
        {
            type = "text/html; charset=utf-8";
            var fields = form.Split( new[] { '&' }, StringSplitOptions.RemoveEmptyEntries ).Select( p => p.Split( '=' ) )
                             .ToDictionary( p => p[0], p => p.Length > 1 ? Uri.UnescapeDataString( p[1].Replace( '+', ' ' ) ) : "", StringComparer.OrdinalIgnoreCase );
            PortalAccount account;
            lock( _accounts )
                _accounts.TryGetValue( fields.TryGetValue( "login", out var login ) ? login : "", out account );
            status = account != null && fields.TryGetValue( "password", out var password ) && password == account.Password ? 200 : 403;
            var text = status == 200 ? "Compte " + account.Login + " : abonnement bancaire " + account.EbicsRight : "Identification refusée";
            return Encoding.UTF8.GetBytes( "<html><head><title>Portail bancaire</title></head><body><h1>Portail bancaire</h1><p>" + WebUtility.HtmlEncode( text ) + "</p></body></html>" );
        }

        #endregion

        #region SOAP

        /// <summary>Reads the call (operation, parameters, headers) with the client proxy's own metadata, runs it, and writes its result.</summary>
        byte[] _soap( byte[] body, out int status )
        {
            var request = new XmlDocument();
            request.Load( new MemoryStream( body ) );
            var ns = new XmlNamespaceManager( request.NameTable );
            ns.AddNamespace( "s", SoapNs );
            var call = (XmlElement)request.SelectSingleNode( "/s:Envelope/s:Body/*", ns );
            var method = Services.SelectMany( s => s.GetMethods() ).FirstOrDefault( m => m.Name == call.LocalName
                                                                                        && m.GetCustomAttribute<SoapDocumentMethodAttribute>()?.RequestNamespace == call.NamespaceURI );
            status = 200;
            string result;
            try
            {
                if( method == null )
                    throw new PortalException( "Opération inconnue : " + call.LocalName );
                var headers = new Dictionary<Type, object>();
                foreach( XmlElement header in request.SelectNodes( "/s:Envelope/s:Header/*", ns ) )
                {
                    var headerType = method.DeclaringType.GetProperties().Select( p => p.PropertyType )
                                           .FirstOrDefault( t => t.IsSubclassOf( typeof( SoapHeader ) ) && t.Name == header.LocalName );
                    if( headerType != null )
                        headers[headerType] = new XmlSerializer( headerType ).Deserialize( new XmlNodeReader( header ) );
                }
                var arguments = method.GetParameters().Where( p => !p.IsOut ).Select( p =>
                {
                    var element = call.ChildNodes.OfType<XmlElement>().FirstOrDefault( e => e.LocalName == p.Name );
                    if( element != null && p.ParameterType == typeof( XmlNode ) )
                        return element.FirstChild;
                    return element == null ? null : new XmlSerializer( p.ParameterType, new XmlRootAttribute( p.Name ) { Namespace = call.NamespaceURI } ).Deserialize( new XmlNodeReader( element ) );
                } ).ToArray();
                _record( method.DeclaringType.Name + "." + method.Name + "(" + string.Join( ", ", arguments.Select( a => a is Array array ? array.Length + " item(s)" : a ) ) + ")" );
                var value = _operation( method.DeclaringType, method.Name, arguments, headers );
                var writer = new StringWriter();
                // An operation with out parameters answers its result followed by their values.
                var outs = method.GetParameters().Where( p => p.IsOut ).ToArray();
                var values = outs.Length > 0 ? (object[])value : new[] { value };
                for( var i = method.ReturnType == typeof( void ) ? values.Length : 0; i < values.Length; i++ )
                {
                    var type = i == 0 ? method.ReturnType : outs[i - 1].ParameterType.GetElementType();
                    using( var xml = XmlWriter.Create( writer, new XmlWriterSettings { OmitXmlDeclaration = true } ) )
                        new XmlSerializer( type, new XmlRootAttribute( i == 0 ? method.Name + "Result" : outs[i - 1].Name )
                                                 { Namespace = call.NamespaceURI, IsNullable = Nullable.GetUnderlyingType( type ) != null } ).Serialize( xml, values[i] );
                }
                result = "<" + method.Name + "Response xmlns=\"" + call.NamespaceURI + "\">" + writer + "</" + method.Name + "Response>";
            }
            catch( PortalException e )
            {
                _record( "refused: " + e.Message );
                status = 500;
                result = "<s:Fault><faultcode>s:Client</faultcode><faultstring>" + System.Security.SecurityElement.Escape( e.Message ) + "</faultstring></s:Fault>";
            }
            return Encoding.UTF8.GetBytes( "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"" + SoapNs + "\"><s:Body>" + result + "</s:Body></s:Envelope>" );
        }

        static string _signature( string content ) { return Convert.ToBase64String( MD5.Create().ComputeHash( Encoding.UTF8.GetBytes( content ) ) ); }

        /// <summary>The account whose signed header authenticates the call (login/operation/stamp/seed/password, MD5).</summary>
        PortalAccount _authenticate( Dictionary<Type, object> headers )
        {
            headers.TryGetValue( typeof( AuthenticationHeader ), out var value );
            var header = value as AuthenticationHeader ?? throw new PortalException( "Authentification manquante" );
            var account = _account( header.Login );
            var stamp = header.Stamp.ToUniversalTime().ToString( "yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.CurrentInfo ) + "+00:00";
            if( _signature( header.Login + "/" + header.OperationKey + "/" + stamp + "/" + header.Seed + "/" + account.Password ) != header.Signature )
                throw new PortalException( "Mot de passe incorrect pour " + header.Login );
            return account;
        }

        XmlElement _xml( string name )
        {
            lock( _files )
            {
                if( !_files.TryGetValue( name, out var content ) )
                    return null;
                var document = new XmlDocument();
                document.Load( new MemoryStream( content ) );
                return document.DocumentElement;
            }
        }

        /// <summary>The authorization to seal an archive: its identifier and fingerprint signed (MD5) with a new seed, the stamp and the account's password.</summary>
        AuthorizationInfo _archiveAuthorization( PortalAccount user, DeclarationInfo archive )
        {
            if( !user.ArchiveRight )
                throw new PortalException( "Le compte " + user.Login + " n'est pas abonné à l'archivage" );
            return _authorize( user, archive, "Archives", StatusEnum.Authorized );
        }

        object _operation( Type service, string name, object[] args, Dictionary<Type, object> headers )
        {
            if( service == typeof( Membership.SagePortalMembershipInternal ) )
            {
                headers.TryGetValue( typeof( Membership.AuthenticationHeader ), out var value );
                var header = value as Membership.AuthenticationHeader ?? throw new PortalException( "Authentification manquante" );
                if( _signature( header.Login + "/" + MembershipSecret + "/" + header.Seed + "/" + header.Stamp.ToUniversalTime().ToString( "yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.CurrentInfo ) ) != header.Signature )
                    throw new PortalException( "Signature refusée" );
                var account = _account( header.Login );
                if( !string.Equals( account.EMail, (string)args[0], StringComparison.OrdinalIgnoreCase ) )
                    throw new PortalException( "Cette adresse e-mail n'est pas celle du compte " + header.Login );
                _record( "recovery mail sent to " + account.EMail );
                return "";
            }
            if( service == typeof( Edi.EdiPortalService ) )
            {
                if( name == "TestConnection" )
                    return true;
                return _edi( name, args, headers );
            }
            if( name == "IsProvisionningOpen" )
                return ProvisioningOpen;
            var user = _authenticate( headers );
            switch( name )
            {
                case "TestConnection":
                    return new UrlsInfo
                           {
                               DeclarationUrl = EdiUrl, TrackingUrl = EdiUrl, RescueUrl = EdiUrl, ArchiveServiceUrl = Url + "/archives", ArchivePortalUrl = Url + "/archives",
                               EbicsDeclarationUrl = PortalUrl, EbicsFluxUrl = Url + "/ebics?login=[CustomerId]&password=[Password]", EbicsUpsellUrl = Url + "/ebics/offre",
                               FormAdhesionTelereglementDUCS = Url + "/forms/DUCS", FormAdhesionTelereglementTVA = Url + "/forms/TVA", FormSouscriptionDUCS = Url + "/forms/souscription-DUCS",
                               FormSouscriptionTDFC = Url + "/forms/souscription-TDFC", FormSouscriptionTVA = Url + "/forms/souscription-TVA", FormAdhesionEdiPaiement = Url + "/forms/paiement",
                               ValidationCGU = new ValidationCGU { ValidationUrl = Url + "/cgu" },
                               ArchiveValidationCGU = new ArchiveValidationCGU { ArchiveValidationUrl = Url + "/cgu/archives" },
                               EbicsValidationCGU = new EbicsValidationCGU { EbicsValidationUrl = Url + "/cgu/ebics" }
                           };
                case "GetTrackingInfo":
                    var rijndael = new UbiRijndael( Convert.FromBase64String( (string)args[0] ), user.Password, Encoding.ASCII.GetBytes( "<TRACKING_SALT>" ) );
                    return new TrackingInfo
                           {
                               Login = user.Login + ".suivi", CryptoMethod = CryptoMethodEnum.Rijndael, ExpirationDate = DateTime.Today.AddDays( 30 ),
                               Password = Convert.ToBase64String( rijndael.Encrypt( Encoding.UTF8.GetBytes( user.TrackingPassword ) ) )
                           };
                case "GetPortalTransformation":
                    return new TransformationInfo { ExpirationDate = DateTime.Today.AddDays( 30 ), StyleSheet = _xml( args[0] + ".xsl" ) };
                case "GetPortalXmlData":
                    return new XmlDataInfo { XmlFile = _xml( args[0] + ".xml" ) };
                case "GetDeclarationAuthorization":
                    if( (ServiceTypeEnum)args[0] == ServiceTypeEnum.Archive )
                        return _archiveAuthorization( user, (DeclarationInfo)args[1] );
                    return _declarationAuthorization( user, (ServiceTypeEnum)args[0], (DeclarationInfo)args[1] );
                case "GetEbicsBankingRight":
                case "CountEbicsBankingRight":
                    return new EbicsBankingRightInfo
                           {
                               EbicsRights = new EbicsRights { RightState = user.EbicsRight, Message = user.EbicsRight == EbicsRightState.Ok ? "" : "Abonnement bancaire requis" }
                           };
            }
            throw new PortalException( "Opération non prise en charge : " + name );
        }

        #endregion
    }

    /// <summary>A refusal sent back to the client as a SOAP fault.</summary>
    public class PortalException : Exception
    {
        public PortalException( string message ) : base( message ) {}
    }
}
