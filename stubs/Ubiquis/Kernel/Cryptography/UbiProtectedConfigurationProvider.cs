// Stand-in for the Ubiquis framework's protected configuration provider: an XML element encrypted with AES under a key
// derived from a pass phrase, kept as <EncryptedData> with the seed and the cipher text.
using System;
using System.Text;
using System.Xml;

namespace Ubiquis.Kernel.Cryptography
{
    public static class UbiProtectedConfigurationProvider
    {
        static readonly byte[] _salt = Encoding.ASCII.GetBytes( "UbiProtectedConfiguration" );

        /// <summary>The element as &lt;EncryptedData&gt;&lt;CipherData&gt;&lt;Seed/&gt;&lt;CipherValue/&gt;&lt;/CipherData&gt;&lt;/EncryptedData&gt;.</summary>
        public static XmlNode Encrypt( XmlNode node, string passPhrase )
        {
            var cipher = new UbiRijndael( null, passPhrase, _salt );
            var data = cipher.Encrypt( Encoding.UTF8.GetBytes( node.OuterXml ) );
            var document = new XmlDocument();
            document.LoadXml( "<EncryptedData><CipherData><Seed>" + Convert.ToBase64String( cipher.Seed ) + "</Seed><CipherValue>"
                              + Convert.ToBase64String( data ) + "</CipherValue></CipherData></EncryptedData>" );
            return document.DocumentElement;
        }

        /// <summary>The element that Encrypt was given.</summary>
        public static XmlNode Decrypt( XmlNode encryptedNode, string passPhrase )
        {
            var seed = Convert.FromBase64String( encryptedNode.SelectSingleNode( "//CipherData/Seed" ).InnerText );
            var data = Convert.FromBase64String( encryptedNode.SelectSingleNode( "//CipherData/CipherValue" ).InnerText );
            var document = new XmlDocument();
            document.LoadXml( Encoding.UTF8.GetString( new UbiRijndael( seed, passPhrase, _salt ).Decrypt( data ) ) );
            return document.DocumentElement;
        }
    }
}
