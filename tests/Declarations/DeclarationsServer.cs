using System;
using System.Xml;
using Eai.Services.Declarations.Bizlog.Declaration;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Adaptor;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;

namespace Eai.Tests.Declarations
{
    /// <summary>
    /// The declarations as another program reaches them: the application server's agents are started as the server starts
    /// them, and the declarations manager is the one of an EdiRelay connected to them on 127.0.0.1.
    /// </summary>
    static class DeclarationsServer
    {
        static EdiRelay _relay;

        public static EdiRelay Relay
        {
            get
            {
                if( _relay == null )
                {
                    var shared = ShellData.Shared;
                    Eai.Server.EaiServer.Start();
                    var relay = new EdiRelay();
                    relay.SetConnectionInfo( "127.0.0.1" );
                    relay.Connect();
                    _relay = relay;
                }
                return _relay;
            }
        }

        public static EdiDeclarationManagerObject Manager => ( (EdiMainManagerObject)Relay.MainManager ).DeclarationManagerObject;

        public static IEaiSharedManager Shared => Relay.MainManager.EaiMainManager.SharedManager;

        /// <summary>A new declaration of a kind, for the company 00000000000000 "Inconnue" and today's period.</summary>
        public static EdiDeclaration Create( EdiDeclarationDeclarationTypeEnum kind, bool isXml = true )
        {
            return Manager.CreateDeclaration( kind, new EaiApplicationInfo { ProductId = "PAIE", Name = "Paie", Version = "1.0", SerialNumber = "42" },
                                              new EaiPortalInfo { PortalName = "SageFrance", EMail = "paie@societe.fr" }, false,
                                              new DeclarationInfo { OpCoCode = OpCoCodeEnum.SageFrance, Description = kind.ToString() },
                                              new TaxDebtorInfo { TaxDebtorId = "00000000000000", TaxDebtorName = "Inconnue" }, isXml, false, false, DateTime.Now );
        }

        /// <summary>The declaration as the server holds it now.</summary>
        public static EdiDeclaration Reload( EdiDeclaration declaration ) => Manager.GetDeclaration( declaration.SBMId );

        /// <summary>The identification block of the documents: company, SIRET and period.</summary>
        public static string Identification( string siret, string company, string begin, string end )
        {
            return "<T_IDENTIF><T_IDENTIF_REDEVABLE><SIRET>" + siret + "</SIRET><NOM_SOCIETE>" + company + "</NOM_SOCIETE></T_IDENTIF_REDEVABLE>"
                   + "<T_IDENTIF_DECLARATION><DEBUT_PERIODE>" + begin + "</DEBUT_PERIODE><FIN_PERIODE>" + end + "</FIN_PERIODE></T_IDENTIF_DECLARATION></T_IDENTIF>";
        }

        public static string Dsn( string siret )
        {
            return "<EDIDSNSAGE><DONNEES>" + Identification( siret, "ACME DSN", "2024-01-01", "2024-01-31" )
                   + "<DSN Nature=\"01\" Type=\"01\" ETAB=\"00011\" Mode=\"01\" ENT=\"123456789\">S10.G00.00.006,'P01V01'</DSN></DONNEES></EDIDSNSAGE>";
        }

        /// <summary>A DUE record: "TST" at columns 72 to 74 marks a test.</summary>
        public static string Due( string siret )
        {
            return "<EDIDUESAGE><DONNEES>" + Identification( siret, "ACME DUE", "2024-03-01", "2024-03-01" )
                   + "<DUE>" + "DUE01".PadRight( 72, ' ' ) + "TST" + "DUPONT JEAN 1980-05-12 EMBAUCHE 2024-03-01" + "</DUE></DONNEES></EDIDUESAGE>";
        }

        public static string Tva( string siret )
        {
            return "<EDITVASAGE><DONNEES>" + Identification( siret, "ACME TVA", "2024-04-01", "2024-04-30" )
                   + "<EDITVA>UNA:+.? 'UNB+UNOA:3+EMETTEUR+DGI+240501:1200+REF001++INFENT-DGI++1++1'UNH+1+INFENT:D:00A:UN'UNT+2+1'UNZ+1+REF001'</EDITVA></DONNEES></EDITVASAGE>";
        }

        /// <summary>The root of a declaration's document as read back (unzipped when the declaration is not in XML).</summary>
        public static string Content( EdiDeclaration declaration )
        {
            var root = Xml( declaration.GetDeclarationDocument( false ) ).DocumentElement;
            return root.LocalName == "Zip" ? Xml( Ubiquis.Kernel.Core.UbiString.FromUtfBytes( Ubiquis.Kernel.IO.UbiIO.UnzipBytes( Convert.FromBase64String( root.InnerText ) ) ) ).DocumentElement.OuterXml
                                           : root.OuterXml;
        }

        public static XmlDocument Xml( string text )
        {
            var document = new XmlDocument();
            document.LoadXml( text );
            return document;
        }
    }
}
