using System;
using System.Drawing;
using System.IO;
using System.Xml;
using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Tools.Error;
using Valdaza.Kernel.Tools.Image;
using Xunit;

namespace Eai.Tests.Tools
{
    public class ErrorAndColorTests
    {
        [Fact]
        public void GetValdazaError_KeepsTheCauseAndTheNodeLocation()
        {
            var cause = new InvalidOperationException( "cause" );
            var plain = ErrorHelper.GetValdazaError( cause, "failed" );
            Assert.Same( cause, plain.InnerException );
            Assert.Equal( "failed", plain.Message );
            Assert.Equal( "failed : cause", UbiException.GetFullMessage( plain ) );

            var file = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".xml" );
            File.WriteAllText( file, "<page><label text='x'/></page>" );
            var doc = new XmlDocument();
            doc.Load( file );
            var position = new ValdazaFilePosition();
            position.InitFromNode( doc.DocumentElement.FirstChild );
            var located = ErrorHelper.GetValdazaError( null, "bad tag", position );
            Assert.Null( located.InnerException );
            Assert.StartsWith( "bad tag at ", located.Message );
            Assert.Contains( Path.GetFileName( file ), located.Message );
            Assert.Equal( "bad tag", ErrorHelper.GetValdazaError( null, "bad tag", (ValdazaFilePosition)null ).Message );
            File.Delete( file );
        }

        [Fact]
        public void GetColor_ReadsHexAndNames_AndRejectsTheRest()
        {
            Assert.Equal( Color.FromArgb( 255, 0x12, 0x34, 0x56 ).ToArgb(), ImageHelper.GetColor( "#123456" ).ToArgb() );
            Assert.Equal( Color.Red.ToArgb(), ImageHelper.GetColor( "Red" ).ToArgb() );
            Assert.Throws<UbiException>( () => ImageHelper.GetColor( "not a colour" ) );
            Assert.Throws<UbiException>( () => ImageHelper.GetColor( "" ) );
            Assert.Equal( "Times New Roman", ImageHelper.GetFontMapping( "TimesRoman" ) );
            Assert.Equal( "Arial", ImageHelper.GetFontMapping( "Arial" ) );
        }
    }
}
