using System.IO;
using System.Security;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Xunit;
using static Eai.Tests.Declarations.DeclarationsServer;

namespace Eai.Tests.Declarations
{
    /// <summary>Job 5: a RIB to IBAN request made from a ';' separated file, and the file written back from its answer.</summary>
    [Collection( "shell" )]
    public class RibToIbanTests
    {
        [Fact]
        public void ARequest_IsCreatedFromACsvFile_AndTheAnswerWrittenBackAsCsv()
        {
            var csv = Path.Combine( ShellData.Root, "ribs.csv" );
            File.WriteAllText( csv, "12345678900011ACME FOURNISSEURS;0\r\nFournisseur A;TIERS1;INT1;FR;30002005500000157845Z02;;;;\r\nFournisseur B;TIERS2;INT2;FR;10107001180001234567890;;;;\r\n" );

            var request = Manager.CreateDeclarationFromCSVFile( EdiDeclarationDeclarationTypeEnum.RibToIban, csv );

            request = Reload( request );
            Assert.Equal( EdiDeclarationDeclarationTypeEnum.RIB, request.Type );
            Assert.Equal( new[] { "12345678900011", "ACME FOURNISSEURS", "12345678900011ACME FOURNISSEURS" }, new[] { request.TaxDebtorId, request.TaxDebtorName, request.RefDossier } );
            Assert.True( request.IsCSV );
            Assert.True( request.VerifyChecksumDocument() );
            var sent = Xml( request.GetDeclarationDocument( false ) ).SelectNodes( "//RibToIban/RibToIbanElement/RIB" );
            Assert.Equal( new[] { "30002005500000157845Z02", "10107001180001234567890" }, new[] { sent[0].InnerText, sent[1].InnerText } );

            // The portal's answer, as the server stores it when the status update brings it.
            var answer = "<RibToIban><Identifiant>12345678900011ACME FOURNISSEURS</Identifiant><CountKo>0</CountKo>"
                         + "<RibToIbanElement><EntityName>Fournisseur A</EntityName><ReferenceTiers>TIERS1</ReferenceTiers><ReferenceInterne>INT1</ReferenceInterne><CodePays>FR</CodePays><RIB>30002005500000157845Z02</RIB><IBAN>FR7030002005500000157845Z02</IBAN><BIC>PSSTFRPPXXX</BIC><CodeEtatTraduction>0</CodeEtatTraduction></RibToIbanElement>"
                         + "<RibToIbanElement><EntityName>Fournisseur B</EntityName><ReferenceTiers>TIERS2</ReferenceTiers><ReferenceInterne>INT2</ReferenceInterne><CodePays>FR</CodePays><RIB>10107001180001234567890</RIB><IBAN>FR8310107001180001234567890</IBAN><BIC>BREDFRPPXXX</BIC><CodeEtatTraduction>0</CodeEtatTraduction></RibToIbanElement></RibToIban>";
            var local = EdiCacheContainer.MainManager.DeclarationManagerObject;
            EaiDeclarationFile.Create( local, local.GetDeclaration( request.SBMId ) )
                              .ExtractBilan( Xml( "<StatusDetails><StatusDetail><AssesmentDocument>" + SecurityElement.Escape( answer ) + "</AssesmentDocument></StatusDetail></StatusDetails>" ) );

            var written = Path.Combine( ShellData.Root, "ibans.csv" );
            request.CreateCSVFileFromDeclaration( written );

            Assert.Equal( new[] { "12345678900011ACME FOURNISSEURS;0",
                                  "Fournisseur A;TIERS1;INT1;FR;30002005500000157845Z02;FR7030002005500000157845Z02;PSSTFRPPXXX;0;",
                                  "Fournisseur B;TIERS2;INT2;FR;10107001180001234567890;FR8310107001180001234567890;BREDFRPPXXX;0;" },
                          File.ReadAllLines( written ) );
        }
    }
}
