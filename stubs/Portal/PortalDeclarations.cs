// Stand-in for the declarations side of the portals: the vendor portal's authorization to send a declaration (a paid
// right, refused until set), and the EDI portal's postings and status follow-up. It unzips and keeps each document it
// receives, moves each declaration through its statuses (a step per status query, or as told), and answers the status
// details, the acknowledgements (XML and PDF) and the RIB to IBAN conversions from what it received.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Eai.Shell.Model.SagePortal;
using iTextSharp.text.pdf;
using Ubiquis.Kernel.IO;
using Edi = Eai.Shell.Model.EdiPortal;
using PdfDocument = iTextSharp.text.Document;
using PdfParagraph = iTextSharp.text.Paragraph;

namespace Eai.PortalStandIn
{
    /// <summary>A declaration the EDI portal received, and where it stands.</summary>
    public class PortalDeclaration
    {
        public string Id;
        /// <summary>The operation that posted it ("PostDsnDeclaration", "PostRibToIban"…).</summary>
        public string Kind;
        public string UserCode;
        /// <summary>The document as received, unzipped; Document holds it read as XML when it is.</summary>
        public string Text;
        public XmlDocument Document;
        public string Hash;
        public DateTime Received;
        public DateTime Updated;
        public Edi.StatusEnum Status;
        /// <summary>The RIB to IBAN conversion of the request, for a RIB to IBAN request.</summary>
        public XmlDocument Answer;

        /// <summary>The last step, and any status set out of the steps (a rejection…), ends its follow-up.</summary>
        public bool IsFinal => Status == Edi.StatusEnum.AcceptedByDestination || Array.IndexOf( PortalServer.Steps, Status ) < 0;
    }

    public partial class PortalServer
    {
        /// <summary>The statuses a declaration goes through, one per status query.</summary>
        internal static readonly Edi.StatusEnum[] Steps =
            { Edi.StatusEnum.ReceivedByEdiPartner, Edi.StatusEnum.PostedToDestination, Edi.StatusEnum.AcknowledgedByDestination, Edi.StatusEnum.AcceptedByDestination };

        /// <summary>The authorizations given, by operation key.</summary>
        readonly Dictionary<string, AuthorizationInfo> _authorizations = new Dictionary<string, AuthorizationInfo>();
        readonly List<PortalDeclaration> _declarations = new List<PortalDeclaration>();
        DateTime _lastStamp;
        /// <summary>The dates given as next pages, and when the update query in progress of each user began.</summary>
        readonly HashSet<DateTime> _pages = new HashSet<DateTime>();
        readonly Dictionary<string, DateTime> _queries = new Dictionary<string, DateTime>( StringComparer.OrdinalIgnoreCase );

        /// <summary>How many declaration ids an update query answers at most; the next page starts at the date it gives.</summary>
        public int DeclarationsPerPage { get; set; } = 20;

        public IList<PortalDeclaration> Declarations { get { lock( _declarations ) return _declarations.ToList(); } }

        public void SetDeclarationRight( string login, bool subscribed ) { _account( login ).DeclarationRight = subscribed; }

        public void SetDeclarationStatus( string id, Edi.StatusEnum status )
        {
            lock( _declarations )
            {
                var declaration = _declarations.FirstOrDefault( d => d.Id == id ) ?? throw new PortalException( "Déclaration inconnue : " + id );
                declaration.Status = status;
                declaration.Updated = _now();
            }
        }

        /// <summary>A new modification date, later than all those given before (the update queries page on them).</summary>
        DateTime _now()
        {
            var now = DateTime.Now;
            _lastStamp = now > _lastStamp ? now : _lastStamp.AddMilliseconds( 1 );
            return _lastStamp;
        }

        /// <summary>
        /// /admin/declaration-status?id=…&amp;status=…,
        /// /admin/declarations-per-page?count=…, /admin/declarations (one line each), and /edi/declarations/{id} (the document received).
        /// </summary>
        byte[] _declarationsPlain( string path, string name, Dictionary<string, string> args, out int status )
        {
            status = 200;
            if( path == "/admin/declaration-status" )
                SetDeclarationStatus( args["id"], (Edi.StatusEnum)Enum.Parse( typeof( Edi.StatusEnum ), args["status"] ) );
            else if( path == "/admin/declarations-per-page" )
                DeclarationsPerPage = int.Parse( args["count"] );
            else if( path == "/admin/declarations" )
                return Encoding.UTF8.GetBytes( string.Join( "\n", Declarations.Select( d => d.Id + " " + d.Kind + " " + d.UserCode + " " + d.Status + ( d.IsFinal ? " (final)" : "" ) ) ) );
            else
            {
                var declaration = Declarations.FirstOrDefault( d => d.Id == name );
                if( declaration != null )
                    return Encoding.UTF8.GetBytes( declaration.Text );
                status = 404;
                return Encoding.UTF8.GetBytes( "Introuvable : " + path );
            }
            return new byte[0];
        }

        #region Vendor portal

        /// <summary>The authorization to send a declaration: refused unless the account subscribed, else signed as an archive's.</summary>
        AuthorizationInfo _declarationAuthorization( PortalAccount user, ServiceTypeEnum type, DeclarationInfo declaration )
        {
            if( !user.DeclarationRight )
                throw new PortalException( "Le compte " + user.Login + " n'est pas abonné à la télétransmission" );
            // A DADS-U registration goes on to the EDI portal on the vendor portal's own status, the one the program checks
            // for it (IsSagePortalStatus); a declaration on Authorized.
            var registration = type == ServiceTypeEnum.AutorisationDadsu || type == ServiceTypeEnum.PostDadsInscription;
            var authorization = _authorize( user, declaration, "Declarations", registration ? StatusEnum.PostingAborted : StatusEnum.Authorized );
            authorization.DeclarationUrl = EdiUrl;
            authorization.TrackingUrl = EdiUrl;
            return authorization;
        }

        /// <summary>An authorization: the declaration's identifier and fingerprint signed (MD5) with a new seed, the stamp and the account's password.</summary>
        AuthorizationInfo _authorize( PortalAccount user, DeclarationInfo declaration, string portalName, StatusEnum status )
        {
            var seed = Guid.NewGuid().ToString();
            var stamp = DateTime.Now;
            var authorization = new AuthorizationInfo
                                {
                                    DeclarationId = declaration.DeclarationId, Status = status, AuthenticationMethod = AuthenticationMethod.SageBasicMD5, Login = user.Login,
                                    PortalLogin = user.Login, PortalName = portalName, CustomerCode = user.Login, OperationKey = Guid.NewGuid().ToString( "N" ), Seed = seed,
                                    AuthorizationStamp = stamp,
                                    Signature = _signature( declaration.DeclarationId + "/" + declaration.DocumentHash + "/" + seed + "/" + stamp.ToString( "s", CultureInfo.InvariantCulture ) + "/" + user.Password )
                                };
            lock( _authorizations )
                _authorizations[authorization.OperationKey] = authorization;
            return authorization;
        }

        #endregion

        #region EDI portal

        object _edi( string name, object[] args, Dictionary<Type, object> headers )
        {
            headers.TryGetValue( typeof( Edi.AuthenticationHeader ), out var value );
            var header = value as Edi.AuthenticationHeader ?? throw new PortalException( "Authentification manquante" );
            if( name.StartsWith( "Post" ) )
                return _post( name, header, (Edi.DeclarationInfo)args[0], (XmlElement)args[1] );
            var user = _tracker( header );
            switch( name )
            {
                case "GetDeclarationsUpdated":
                    return _updated( user, (DateTime)args[0], (string)args[1] );
                case "GetDeclarationStatusesWithInformation":
                    return ( (string[])args[0] ).Select( id => _status( user, id ) ).Where( s => s != null ).ToArray();
            }
            throw new PortalException( "Opération non prise en charge : " + name );
        }

        /// <summary>The account whose tracking login (the one GetTrackingInfo gave) signed the header.</summary>
        PortalAccount _tracker( Edi.AuthenticationHeader header )
        {
            PortalAccount account;
            lock( _accounts )
                account = _accounts.Values.FirstOrDefault( a => a.Login + ".suivi" == header.Login );
            var stamp = header.Stamp.ToUniversalTime().ToString( "yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.CurrentInfo ) + "+00:00";
            if( account == null || _signature( header.Login + "/" + header.OperationKey + "/" + stamp + "/" + header.Seed + "/" + account.TrackingPassword ) != header.Signature )
                throw new PortalException( "Identification de suivi refusée pour " + header.Login );
            return account;
        }

        /// <summary>
        /// A posting: the authorization given for this declaration must sign it; the document (unzipped when zipped) is kept,
        /// and its fingerprint checked against the one sent, either of the document posted or of its unzipped content.
        /// </summary>
        Edi.DeclarationStatusInfo _post( string kind, Edi.AuthenticationHeader header, Edi.DeclarationInfo info, XmlElement posted )
        {
            AuthorizationInfo authorization;
            lock( _authorizations )
                _authorizations.TryGetValue( header.OperationKey ?? "", out authorization );
            if( authorization == null || authorization.DeclarationId != info.DeclarationId || authorization.Signature != header.Signature || authorization.Login != header.Login )
                throw new PortalException( "Aucune autorisation d'envoi pour la déclaration " + info.DeclarationId );
            if( posted == null )
                throw new PortalException( "Document manquant" );
            var sent = _withoutEmptyNamespace( posted ).OuterXml;
            var declaration = new PortalDeclaration { Id = info.DeclarationId, Kind = kind, UserCode = info.UserCode, Hash = info.DocumentHash, Received = DateTime.Now };
            declaration.Text = posted.LocalName == "Zip" ? Encoding.UTF8.GetString( UbiIO.UnzipBytes( Convert.FromBase64String( posted.InnerText ) ) ) : sent;
            try
            {
                declaration.Document = new XmlDocument();
                declaration.Document.LoadXml( declaration.Text );
            }
            catch( XmlException )
            {
                declaration.Document = null;
            }
            var fingerprints = new[] { _fingerprint( sent ), declaration.Document == null ? null : _fingerprint( declaration.Document.DocumentElement.OuterXml ) };
            declaration.Status = fingerprints.Contains( info.DocumentHash ) ? Edi.StatusEnum.ReceivedByEdiPartner : Edi.StatusEnum.DeclarationErrorChecksum;
            if( kind == "PostRibToIban" )
                declaration.Answer = _ibans( declaration.Document );
            lock( _declarations )
            {
                _declarations.RemoveAll( d => d.Id == declaration.Id );
                declaration.Updated = _now();
                _declarations.Add( declaration );
            }
            _record( "declaration " + declaration.Id + " kept (" + kind + ", " + declaration.Text.Length + " characters): " + declaration.Status );
            var answer = new Edi.DeclarationStatusInfo
                         {
                             DeclarationId = declaration.Id, Status = declaration.Status, IsFinalStatus = declaration.IsFinal, ModificationStamp = declaration.Updated,
                             DocumentFormat = Edi.DocumentFormatEnum.Xml,
                             ErrorMessage = declaration.Status == Edi.StatusEnum.DeclarationErrorChecksum ? "L'empreinte du document reçu ne correspond pas à celle envoyée" : null
                         };
            // A registration is followed at its own address.
            if( kind == "PostDadsuInscription" )
                answer.StatusDetails = _element( new XElement( "StatusDetails", new XElement( "Url", EdiUrl + "/declarations/" + declaration.Id ) ) );
            return answer;
        }

        static XmlElement _withoutEmptyNamespace( XmlElement element )
        {
            var copy = new XmlDocument();
            copy.LoadXml( element.OuterXml );
            if( copy.DocumentElement.NamespaceURI.Length == 0 )
                copy.DocumentElement.RemoveAttribute( "xmlns" );
            return copy.DocumentElement;
        }

        static string _fingerprint( string xml ) { return Convert.ToBase64String( MD5.Create().ComputeHash( Encoding.UTF8.GetBytes( xml ) ) ); }

        static XmlElement _element( XElement element )
        {
            var document = new XmlDocument();
            document.LoadXml( element.ToString() );
            return document.DocumentElement;
        }

        /// <summary>
        /// The user's declarations changed since a date, oldest first, a page at a time. The pages of one query go over the
        /// changes made before it began (a query at a date given as the next page's goes on with it), and the last page gives
        /// that moment as the date of the next query.
        /// </summary>
        object[] _updated( PortalAccount user, DateTime since, string userCode )
        {
            if( !string.Equals( userCode, user.Login, StringComparison.OrdinalIgnoreCase ) )
                return new object[] { new string[0], since, null };
            lock( _declarations )
            {
                if( !_pages.Contains( since ) || !_queries.ContainsKey( user.Login ) )
                    _queries[user.Login] = _now();
                var until = _queries[user.Login];
                var changed = _declarations.Where( d => string.Equals( d.UserCode, userCode, StringComparison.OrdinalIgnoreCase ) && d.Updated >= since && d.Updated < until )
                                           .OrderBy( d => d.Updated ).ToList();
                var page = changed.Take( DeclarationsPerPage ).ToList();
                DateTime? next = changed.Count > page.Count ? changed[page.Count].Updated : (DateTime?)null;
                if( next != null )
                    _pages.Add( next.Value );
                return new object[] { page.Select( d => d.Id ).ToArray(), next ?? until, next };
            }
        }

        /// <summary>A step further for a declaration not yet final, and its status with the details.</summary>
        Edi.DeclarationStatusInfo _status( PortalAccount user, string id )
        {
            PortalDeclaration declaration;
            lock( _declarations )
            {
                declaration = _declarations.FirstOrDefault( d => d.Id == id && string.Equals( d.UserCode, user.Login, StringComparison.OrdinalIgnoreCase ) );
                if( declaration == null )
                    return null;
                if( !declaration.IsFinal )
                {
                    declaration.Status = Steps[Array.IndexOf( Steps, declaration.Status ) + 1];
                    declaration.Updated = _now();
                }
            }
            return new Edi.DeclarationStatusInfo
                   {
                       DeclarationId = declaration.Id, Status = declaration.Status, IsFinalStatus = declaration.IsFinal, ModificationStamp = declaration.Updated,
                       DocumentFormat = Edi.DocumentFormatEnum.Xml, StatusDetails = _details( declaration )
                   };
        }

        /// <summary>
        /// The status details (version 2): a line for the declaration, which carries from its acknowledgement on the
        /// acknowledgement (XML) or the RIB to IBAN conversion, and then a line for its assessment (PDF).
        /// </summary>
        XmlElement _details( PortalDeclaration declaration )
        {
            string value( string name ) => declaration.Document?.SelectSingleNode( "//T_IDENTIF/" + name )?.InnerText ?? "";
            var acknowledged = Array.IndexOf( Steps, declaration.Status ) >= 2;
            XElement line( int number, string type, params object[] assessment ) =>
                new XElement( "StatusDetail", new XElement( "Version", 2 ), new XElement( "InstanceIdEntite", declaration.Id + "-" + number ), new XElement( "TypeDocument", type ),
                              new XElement( "TaxDebtor", new XElement( "TaxDebtorId", value( "T_IDENTIF_REDEVABLE/SIRET" ) ), new XElement( "TaxDebtorName", value( "T_IDENTIF_REDEVABLE/NOM_SOCIETE" ) ) ),
                              value( "T_IDENTIF_DECLARATION/DEBUT_PERIODE" ).Length == 0 ? null
                                  : new XElement( "Period", new XElement( "PeriodBegin", value( "T_IDENTIF_DECLARATION/DEBUT_PERIODE" ) ), new XElement( "PeriodEnd", value( "T_IDENTIF_DECLARATION/FIN_PERIODE" ) ) ),
                              new XElement( "Recipient", new XElement( "RecipientId", declaration.Kind.Replace( "Post", "" ).Replace( "Declaration", "" ) ), new XElement( "RecipientName", declaration.Answer != null ? "Portail EDI" : "Organisme destinataire" ) ),
                              new XElement( "Status", declaration.Status ), new XElement( "IsFinalStatus", declaration.IsFinal ? "true" : "false" ),
                              new XElement( "ModificationStamp", declaration.Updated.ToString( "s", CultureInfo.InvariantCulture ) ),
                              assessment.Length == 0 ? null : new XElement( "AssesmentDocument", string.Concat( assessment ) ) );
            if( !acknowledged )
                return _element( new XElement( "StatusDetails", line( 1, "Déclaration" ) ) );
            if( declaration.Answer != null )
                return _element( new XElement( "StatusDetails", line( 1, "Déclaration", declaration.Answer.DocumentElement.OuterXml ) ) );
            var acknowledgement = new XElement( "AccuseReception", new XElement( "Identifiant", declaration.Id ), new XElement( "Siret", value( "T_IDENTIF_REDEVABLE/SIRET" ) ),
                                                new XElement( "RaisonSociale", value( "T_IDENTIF_REDEVABLE/NOM_SOCIETE" ) ), new XElement( "DebutPeriode", value( "T_IDENTIF_DECLARATION/DEBUT_PERIODE" ) ),
                                                new XElement( "FinPeriode", value( "T_IDENTIF_DECLARATION/FIN_PERIODE" ) ), new XElement( "DateReception", declaration.Received.ToString( "s", CultureInfo.InvariantCulture ) ),
                                                new XElement( "Empreinte", declaration.Hash ), new XElement( "Taille", declaration.Text.Length ), new XElement( "Statut", declaration.Status ) );
            var pdf = _pdf( "Bilan de la déclaration " + declaration.Id, "Entreprise : " + value( "T_IDENTIF_REDEVABLE/NOM_SOCIETE" ) + " (SIRET " + value( "T_IDENTIF_REDEVABLE/SIRET" ) + ")",
                            "Période : " + value( "T_IDENTIF_DECLARATION/DEBUT_PERIODE" ) + " au " + value( "T_IDENTIF_DECLARATION/FIN_PERIODE" ),
                            "Reçue le " + declaration.Received.ToString( "g", CultureInfo.GetCultureInfo( "fr-FR" ) ) + ", " + declaration.Text.Length + " caractères", "Statut : " + declaration.Status );
            return _element( new XElement( "StatusDetails",
                                           line( 1, "Déclaration", new XElement( "IdBilan", declaration.Id + "-AR" ), new XElement( "FormatBilan", "XML" ), new XElement( "BilanBrut", acknowledgement ) ),
                                           line( 2, "Bilan", new XElement( "IdBilan", declaration.Id + "-BILAN" ), new XElement( "FormatBilan", "PDF" ), new XElement( "BilanBrut", Convert.ToBase64String( pdf ) ) ) ) );
        }

        static byte[] _pdf( params string[] lines )
        {
            using( var stream = new MemoryStream() )
            {
                var document = new PdfDocument();
                PdfWriter.GetInstance( document, stream );
                document.Open();
                foreach( var text in lines )
                    document.Add( new PdfParagraph( text ) );
                document.Close();
                return stream.ToArray();
            }
        }

        #endregion

        #region RIB to IBAN

        /// <summary>
        /// The request's RIBs converted: a right RIB gets its IBAN (FR, the mod-97 check digits, the RIB) and the BIC that its
        /// bank code has in the file Banques.csv ("code;BIC" lines), if any; a RIB whose key is wrong comes back in error.
        /// </summary>
        XmlDocument _ibans( XmlDocument request )
        {
            var node = request?.SelectSingleNode( "//RibToIban" );
            if( node == null )
                return null;
            var answer = new XmlDocument();
            answer.LoadXml( node.OuterXml );
            var errors = 0;
            foreach( XmlElement element in answer.SelectNodes( "/RibToIban/RibToIbanElement" ) )
            {
                var rib = element["RIB"]?.InnerText.Trim() ?? "";
                var error = !Regex.IsMatch( rib, "^[0-9]{10}[0-9A-Za-z]{11}[0-9]{2}$" ) ? "RIB mal formé"
                            : _mod97( string.Concat( rib.Select( c => char.IsDigit( c ) ? c : "12345678912345678923456789"[char.ToUpperInvariant( c ) - 'A'] ) ) ) != 0 ? "Clé RIB incorrecte" : null;
                if( error == null )
                {
                    _set( element, "IBAN", "FR" + ( 98 - _mod97( string.Concat( rib.Select( c => char.IsDigit( c ) ? c.ToString() : ( char.ToUpperInvariant( c ) - 'A' + 10 ).ToString() ) ) + "152700" ) ).ToString( "00" ) + rib );
                    var bic = _bic( rib.Substring( 0, 5 ) );
                    if( bic != null )
                        _set( element, "BIC", bic );
                }
                else
                {
                    errors++;
                    _set( element, "LibelleErreur", error );
                }
                _set( element, "CodeEtatTraduction", error == null ? "0" : "1" );
            }
            _set( answer.DocumentElement, "CountKo", errors.ToString( CultureInfo.InvariantCulture ) );
            return answer;
        }

        static int _mod97( string digits )
        {
            var rest = 0;
            foreach( var c in digits )
                rest = ( rest * 10 + c - '0' ) % 97;
            return rest;
        }

        /// <summary>Gives an element of the answer its value (no longer nil).</summary>
        static void _set( XmlElement parent, string name, string value )
        {
            var element = parent[name] ?? (XmlElement)parent.AppendChild( parent.OwnerDocument.CreateElement( name ) );
            element.RemoveAttribute( "nil", "http://www.w3.org/2001/XMLSchema-instance" );
            element.InnerText = value;
        }

        string _bic( string bankCode )
        {
            byte[] banks;
            lock( _files )
                _files.TryGetValue( "Banques.csv", out banks );
            return banks == null ? null : Encoding.UTF8.GetString( banks ).Split( '\n' ).Select( l => l.Trim().Split( ';' ) ).FirstOrDefault( l => l.Length > 1 && l[0] == bankCode )?[1];
        }

        #endregion
    }
}
