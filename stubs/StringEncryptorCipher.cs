// Stand-in for the licence cipher core of Encryption.StringEncryptor, which is not in the tree.
// It always refuses, so no licence document can be decrypted or made; hashing stays real.
using System.Security.Cryptography;

namespace Encryption
{
    internal abstract partial class StringEncryptor
    {
        internal static byte[] EncryptBytes(byte[] bytes, byte[] key)
        {
            throw new CryptographicException("The licence cipher is not available.");
        }

        internal static byte[] DecryptBytes(byte[] bytes, byte[] key)
        {
            throw new CryptographicException("The licence cipher is not available.");
        }
    }
}
