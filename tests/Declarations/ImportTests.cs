using System;
using Eai.Services.Declarations.Model.Declaration;
using Ubiquis.Kernel.Core;
using Xunit;
using static Eai.Tests.Declarations.DeclarationsServer;

namespace Eai.Tests.Declarations
{
    /// <summary>A declaration is created and its document imported, for each kind the file classes read.</summary>
    [Collection( "shell" )]
    public class ImportTests
    {
        static readonly string Coplat = "DEB" + "".PadRight( 144 ) + "001\nDT155555555500055                        ACME DUCS\nGEN2024                                602";
        const string Copaym = "UNA:+.? 'UNB+UNOC:3+55555555500055+URSSAF+240101:1200+1'UNH+1+COPAYM:D:96A:UN'NAD+DT+55555555500055::107'NAD+MR+URSSAF::107'UNT+4+1'UNZ+1+1'";

        static string Ducs( string format, string content, string envoi )
        {
            return "<EDIDUCSSAGE VERSION=\"2\"><EMETTEUR><ENVOI>" + envoi + "</ENVOI></EMETTEUR><DONNEES><DUCSV01 format=\"" + format + "\" destinataire=\"URSSAF\">" + content + "</DUCSV01>"
                   + "<DECLARATION TYPE=\"URSSAF\"><DECLARANT><INTERVENANT><INTERVENANT_IDENTIFIANT>55555555500055</INTERVENANT_IDENTIFIANT><INTERVENANT_NOM>ACME DUCS</INTERVENANT_NOM></INTERVENANT></DECLARANT></DECLARATION></DONNEES></EDIDUCSSAGE>";
        }

        /// <summary>Each kind reads what its file class reads: the rest keeps the values given at creation.</summary>
        [Theory]
        [InlineData( "Dsn", "11111111100011", "ACME DSN", "2024-01-01", true )]
        [InlineData( "Dads", "22222222200022", "ACME DADSU", "2023-01-01", true )]
        [InlineData( "Aed", "33333333300033", "ACME AED", "2024-02-01", true )]
        [InlineData( "Due", "44444444400044", "ACME DUE", "2024-03-01", true )]
        [InlineData( "Ducs", "55555555500055", "ACME DUCS", null, true )]
        [InlineData( "DucsEdifact", "55555555500055", "ACME DUCS", null, false )]
        [InlineData( "Tva", "66666666600066", "Inconnue", "2024-04-01", true )]
        [InlineData( "Tdfc", "00000000000000", "Inconnue", "2023-01-01", true )]
        [InlineData( "Paiement", "00000000000000", "Inconnue", "2024-05-01", true )]
        [InlineData( "EdiRequest", "77777777700077", "ACME REQUETE", "2024-06-01", false )]
        [InlineData( "RibToIban", "00000000000000", "Inconnue", null, false )]
        public void TheDocument_IsStored_AndItsCompanyPeriodAndTestFlagRead( string kind, string siret, string company, string begin, bool test )
        {
            string document;
            switch( kind )
            {
                case "Dsn": document = Dsn( siret ); break;
                case "Dads": document = "<EDIDADSUSAGE><DONNEES>" + Identification( siret, company, "2023-01-01", "2023-12-31" ) + "<DADSUN4DS>S10.G01.00.010,'01'\nS20.G01.00.001,'222222222'</DADSUN4DS></DONNEES></EDIDADSUSAGE>"; break;
                case "Aed": document = "<EDIAEDSAGE><DONNEES>" + Identification( siret, company, "2024-02-01", "2024-02-29" ) + "<DADSUN4DS>S10.G01.00.010,'01'\nS10.G01.00.011,'V01X06'</DADSUN4DS></DONNEES></EDIAEDSAGE>"; break;
                case "Due": document = Due( siret ); break;
                case "Ducs": document = Ducs( "COPLAT", Coplat, "TEST" ); break;
                case "DucsEdifact": document = Ducs( "COPAYM", Copaym, "REEL" ); break;
                case "Tva": document = Tva( siret ); break;
                case "Tdfc": document = "<EDITDFCSAGE><DONNEES><PARAMETRES><ENVOI_TEST>X</ENVOI_TEST></PARAMETRES><LIST_FORMULAIRE><F_IDENTIF><F_IDENTIF_PERIODE><DEBUT_PERIODE>2023-01-01</DEBUT_PERIODE><FIN_PERIODE>2023-12-31</FIN_PERIODE></F_IDENTIF_PERIODE></F_IDENTIF></LIST_FORMULAIRE><TDFC>liasse</TDFC></DONNEES></EDITDFCSAGE>"; break;
                case "Paiement": document = "<EDIPMTSAGE><DONNEES><PARAMETRES><ENVOI_TEST>X</ENVOI_TEST></PARAMETRES><LIST_FORMULAIRE><F_IDENTIF><F_IDENTIF_PERIODE><DEBUT_PERIODE>2024-05-01</DEBUT_PERIODE><FIN_PERIODE>2024-05-31</FIN_PERIODE></F_IDENTIF_PERIODE></F_IDENTIF></LIST_FORMULAIRE><PAIEMENT>acompte</PAIEMENT></DONNEES></EDIPMTSAGE>"; break;
                case "EdiRequest": document = "<EDIREQSAGE><DONNEES>" + Identification( siret, company, "2024-06-01", "2024-06-30" ) + "<EDIREQUETE>requête</EDIREQUETE></DONNEES></EDIREQSAGE>"; break;
                default: document = "<RibToIban><Identifiant>00000000000000Inconnue</Identifiant><RibToIbanElement><EntityName>Fournisseur</EntityName><RIB>30002005500000157845Z02</RIB></RibToIbanElement></RibToIban>"; break;
            }
            var type = (EdiDeclarationDeclarationTypeEnum)Enum.Parse( typeof( EdiDeclarationDeclarationTypeEnum ), kind.Replace( "Edifact", "" ) );
            var declaration = Create( type );

            declaration.SetDeclarationDocument( document );

            declaration = Reload( declaration );
            Assert.Equal( siret, declaration.TaxDebtorId );
            Assert.Equal( company, declaration.TaxDebtorName );
            Assert.Equal( begin ?? DateTime.Today.ToString( "yyyy-MM-dd" ), declaration.PeriodBegin.ToCanonicalString() );
            Assert.Equal( test, declaration.IsTest );
            var stored = Xml( declaration.GetDeclarationDocument( false ) );
            if( type == EdiDeclarationDeclarationTypeEnum.RibToIban )
                Assert.Equal( "30002005500000157845Z02", stored.SelectSingleNode( "EDIRIBTOIBANSAGE/DONNEES/RIBTOIBANV01/RibToIban/RibToIbanElement/RIB" ).InnerText );
            else
                Assert.Equal( Xml( document ).DocumentElement.OuterXml, stored.DocumentElement.OuterXml );
        }

        [Fact]
        public void ADocumentTheKindCannotRead_IsRefused_AndTheErrorLogged()
        {
            var declaration = Create( EdiDeclarationDeclarationTypeEnum.Dsn );

            var error = Assert.ThrowsAny<Exception>( () => declaration.SetDeclarationDocument( "S10.G00.00.001,'DSN sans enveloppe'" ) );

            Assert.Contains( "Le document de la déclaration n'a pas pu être lu.", error.Message );
            var events = Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( declaration.ShownId ), "", "" );
            Assert.Equal( "EDI-SAUVEGARDE", Assert.Single( events ).CodeEvent );
        }
    }
}
