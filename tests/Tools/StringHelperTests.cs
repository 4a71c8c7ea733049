using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Tools.StringHelpers;
using Xunit;

namespace Eai.Tests.Tools
{
    public class StringHelperTests
    {
        [Theory]
        [InlineData( @"a\r\nb", "a\nb" )]
        [InlineData( "x<br>y", "x\ny" )]
        [InlineData( "a\r\nb\rc", "a\nb\nc" )]
        [InlineData( "t\\tq\tz", "t    q    z" )]
        [InlineData( @"it\\'s", "it's" )]
        [InlineData( @"c:\dir", @"c:\dir" )]
        public void Encode_TurnsEscapesAndBreaksIntoPlainText( string source, string expected )
        {
            Assert.Equal( expected, StringEncoder.Encode( source ) );
        }

        [Fact]
        public void UrlParam_EncodesTheListedCharactersAndDecodesBack()
        {
            var plain = "plain-text";
            Assert.Same( plain, StringEncoder.EncodeUrlParam( plain ) );
            var encoded = StringEncoder.EncodeUrlParam( "a/b~c(1)" );
            Assert.Equal( "a~2Fb~7Ec~281~29", encoded );
            Assert.Equal( "a/b~c(1)", StringEncoder.DecodeUrlParam( encoded ) );
        }

        [Fact]
        public void Base64_IsMarkedWithDollar_PlainTextPasses_BadDataFails()
        {
            var encoded = ValdazaStringHelper.Encode64( "déclaration" );
            Assert.StartsWith( "$", encoded );
            Assert.Equal( "déclaration", ValdazaStringHelper.Decode64( encoded ) );
            Assert.Equal( "plain", ValdazaStringHelper.Decode64( "plain" ) );
            Assert.Throws<UbiException>( () => ValdazaStringHelper.Decode64( "$*not base64*" ) );
        }

        [Fact]
        public void MakeString_GivesOneInstancePerValue()
        {
            var a = new string( new[] { 'v', 'a', 'l' } );
            var b = new string( new[] { 'v', 'a', 'l' } );
            Assert.NotSame( a, b );
            Assert.Same( StringUnifier.MakeString( a ), StringUnifier.MakeString( b ) );
            Assert.Null( StringUnifier.MakeString( null ) );
        }
    }
}
