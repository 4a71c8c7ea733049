// Stand-in for the Ubiquis framework's Rijndael (AES) cipher: a key derived from a password and salt, and a seed
// (initialisation vector) drawn at random unless one is given to decrypt with.
using System.IO;
using System.Security.Cryptography;

namespace Ubiquis.Kernel.Cryptography
{
    public sealed class UbiRijndael
    {
        readonly byte[] _key;

        public UbiRijndael( byte[] seed, string password, byte[] salt )
        {
            using( var derive = new Rfc2898DeriveBytes( password ?? "", salt, 1000 ) )
                _key = derive.GetBytes( 32 );
            if( seed == null )
            {
                seed = new byte[16];
                using( var random = RandomNumberGenerator.Create() )
                    random.GetBytes( seed );
            }
            Seed = seed;
        }

        public byte[] Seed { get; }

        public byte[] Encrypt( byte[] data )
        {
            using( var aes = new RijndaelManaged { Key = _key, IV = Seed } )
                return _run( aes.CreateEncryptor(), data );
        }

        public byte[] Decrypt( byte[] data )
        {
            using( var aes = new RijndaelManaged { Key = _key, IV = Seed } )
                return _run( aes.CreateDecryptor(), data );
        }

        static byte[] _run( ICryptoTransform transform, byte[] data )
        {
            using( transform )
            using( var output = new MemoryStream() )
            {
                using( var stream = new CryptoStream( output, transform, CryptoStreamMode.Write ) )
                    stream.Write( data, 0, data.Length );
                return output.ToArray();
            }
        }
    }
}
