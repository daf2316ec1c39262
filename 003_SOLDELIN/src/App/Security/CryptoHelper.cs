/*
 * Encrypts strings and byte arrays through Encryption.StringEncryptor, reverses that from Base64
 * text, and computes MD5 hex digests. Every cipher method hashes the UTF-8 password with SHA-256,
 * so a password of any length gives a 32-byte key.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace App.Security
{
    internal abstract partial class CryptoHelper
    {
        /// <summary>
        /// Takes the UTF-8 bytes of the text and passes them on. An argument that is not a string
        /// fails the cast with InvalidCastException.
        /// </summary>
        internal static string DecryptText(object text, object password)
        {
            return DecryptBytesToString(Encoding.UTF8.GetBytes((string)text), password);
        }

        internal static string DecryptBytesToString(object data, object password)
        {
            byte[] passwordBytes = Encoding.UTF8.GetBytes((string)password);
            passwordBytes = SHA256.Create().ComputeHash(passwordBytes);

            // The output of EncryptBytes is Base64-encoded, which is the form DecryptFromBase64
            // and DecryptToBytes take as input.
            return Convert.ToBase64String(Encryption.StringEncryptor.EncryptBytes((byte[])data, passwordBytes));
        }

        internal static string DecryptFromBase64(object text, object password)
        {
            // Malformed Base64 throws FormatException before any key is derived.
            byte[] dataBytes = Convert.FromBase64String((string)text);
            byte[] passwordBytes = Encoding.UTF8.GetBytes((string)password);
            passwordBytes = SHA256.Create().ComputeHash(passwordBytes);
            byte[] resultBytes = Encryption.StringEncryptor.DecryptBytes(dataBytes, passwordBytes);

            return Encoding.UTF8.GetString(resultBytes);
        }

        internal static byte[] DecryptToBytes(object text, object password)
        {
            byte[] dataBytes = Convert.FromBase64String((string)text);
            byte[] passwordBytes = Encoding.UTF8.GetBytes((string)password);
            passwordBytes = SHA256.Create().ComputeHash(passwordBytes);

            return Encryption.StringEncryptor.DecryptBytes(dataBytes, passwordBytes);
        }

        #region Hash Methods

        internal static string ComputeMd5Hash(object data)
        {
            MD5 md5Hash = new MD5CryptoServiceProvider();
            byte[] bytes = md5Hash.ComputeHash(Encoding.ASCII.GetBytes((string)data));

            string hash = string.Empty;

            // Each byte becomes two uppercase hex digits, so 0x0A gives "0A" and the 16-byte
            // digest gives 32 characters.
            return bytes.Aggregate(hash, (current, t) => current + t.ToString("X2"));
        }

        #endregion
    }
}
