using System;
using System.IO;
using System.Linq;
using Eai.Services.Declarations.Model.Declaration;
using Xunit;
using static Eai.Tests.Declarations.DeclarationsServer;

namespace Eai.Tests.Declarations
{
    /// <summary>Jobs 2 and 3: a declaration's document read back, and declarations backed up to a file and restored.</summary>
    [Collection( "shell" )]
    public class DocumentTests
    {
        [Fact]
        public void TheDocument_IsReadBack_ZippedWhenNotXml_AndUnconvertedWithoutTheConverters()
        {
            var xml = Create( EdiDeclarationDeclarationTypeEnum.Tva );
            xml.SetDeclarationDocument( Tva( "66666666600066" ) );
            var edi = Create( EdiDeclarationDeclarationTypeEnum.Due, false );
            edi.SetDeclarationDocument( Due( "44444444400044" ) );

            Assert.Equal( Xml( Tva( "66666666600066" ) ).DocumentElement.OuterXml, Xml( xml.GetDeclarationDocument( false ) ).DocumentElement.OuterXml );
            Assert.Equal( xml.GetDeclarationDocument( false ), xml.GetDeclarationDocument( true ) );
            Assert.Equal( "Zip", Xml( edi.GetDeclarationDocument( false ) ).DocumentElement.LocalName );
            Assert.Equal( Xml( Due( "44444444400044" ) ).DocumentElement.OuterXml, Content( edi ) );

            // A body that is not XML is kept as it was given.
            var csv = Create( EdiDeclarationDeclarationTypeEnum.Due, false );
            csv.SetDeclarationDocument( "SIRET;NOM\n44444444400044;ACME DUE" );
            var zip = Xml( csv.GetDeclarationDocument( false ) ).DocumentElement.InnerText;
            Assert.Equal( "SIRET;NOM\n44444444400044;ACME DUE", Ubiquis.Kernel.Core.UbiString.FromUtfBytes( Ubiquis.Kernel.IO.UbiIO.UnzipBytes( Convert.FromBase64String( zip ) ) ) );

            // A body that the program wraps gets its root attributes on the root element.
            var dna = Create( EdiDeclarationDeclarationTypeEnum.Dna );
            dna.SetDeclarationDocument( "DNA;44444444400044" );
            Assert.Equal( "1", Xml( dna.GetDeclarationDocument( false ) ).DocumentElement.GetAttribute( "version" ) );
        }

        [Theory]
        [InlineData( true )]
        [InlineData( false )]
        public void ADeclaration_IsBackedUpToAFile_AndRestoredAfterItsDeletion( bool isXml )
        {
            var declaration = Create( isXml ? EdiDeclarationDeclarationTypeEnum.Dsn : EdiDeclarationDeclarationTypeEnum.Due, isXml );
            declaration.SetDeclarationDocument( isXml ? Dsn( "11111111100011" ) : Due( "44444444400044" ) );
            var document = Content( declaration );
            var file = Path.Combine( ShellData.Root, declaration.SBMId + ".bak" );

            Manager.BackupDeclarationOnDisk( declaration.SBMId, file, false );
            Assert.Equal( "ExportSentFile", Reload( declaration ).Status.ToString() );
            Manager.DeleteDeclarationWithVisuel( declaration );
            Assert.Null( Reload( declaration ) );
            var exists = false;
            var restored = Manager.ImportBackupDeclaration( file, "client42", "motdepasse", ref exists );

            Assert.False( exists );
            Assert.Equal( declaration.SBMId, restored.SBMId );
            Assert.Equal( isXml, restored.IsXmlFormat );
            Assert.Equal( document, Content( restored ) );
            Assert.Equal( isXml ? "11111111100011" : null, Reload( restored ).TaxDebtorId );
            Assert.Null( Manager.ImportBackupDeclaration( file, "client42", "motdepasse", ref exists ) );
            Assert.True( exists );
        }
    }
}
