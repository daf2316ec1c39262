namespace Encryption
{
#region Using Directives

using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

#endregion

/// <summary>
/// Text encryption and hashing helpers.
/// </summary>
internal abstract partial class StringEncryptor
{
#region Methods

    /// <summary>
    /// Encrypts a text value with a password and returns it as base64.
    /// </summary>
    /// <param name="value">The text value.</param>
    /// <param name="password">The password.</param>
    /// <returns>The base64 result.</returns>
    internal static string DecryptValue(string value, string password)
    {
        // The value is read as UTF-8 text and the result is base64, so the output of this method
        // is the input expected by EncryptText.
        return DecryptText(Encoding.UTF8.GetBytes(value), password);
    }

    /// <summary>
    /// Encrypts bytes with a password and returns them as base64.
    /// </summary>
    /// <param name="bytes">The input bytes.</param>
    /// <param name="password">The password.</param>
    /// <returns>The base64 result.</returns>
    internal static string DecryptText(byte[] bytes, string password)
    {
        // The password is hashed with SHA-256 to a 32-byte key, so any password length gives the
        // same key size.
        var key = Encoding.UTF8.GetBytes(password);
        key = SHA256.Create().ComputeHash(key);
        return Convert.ToBase64String(EncryptBytes(bytes, key));
    }

    /// <summary>
    /// Decrypts a base64 value with a password and returns the text.
    /// </summary>
    /// <param name="base64">The base64 input.</param>
    /// <param name="password">The password.</param>
    /// <returns>The text result.</returns>
    internal static string EncryptText(string base64, string password)
    {
        // Throws FormatException when the input is not valid base64.
        var bytes = Convert.FromBase64String(base64);
        var key = Encoding.UTF8.GetBytes(password);
        key = SHA256.Create().ComputeHash(key);
        var result = DecryptBytes(bytes, key);
        // Bytes are read back as UTF-8, matching the encoding used by DecryptValue.
        return Encoding.UTF8.GetString(result);
    }

    /// <summary>
    /// Decrypts a base64 value with a password and returns the bytes.
    /// </summary>
    /// <param name="base64">The base64 input.</param>
    /// <param name="password">The password.</param>
    /// <returns>The resulting bytes.</returns>
    internal static byte[] TransformBytes(string base64, string password)
    {
        // Same key derivation as the other methods; it must stay identical or earlier output
        // cannot be read back.
        var bytes = Convert.FromBase64String(base64);
        var key = Encoding.UTF8.GetBytes(password);
        key = SHA256.Create().ComputeHash(key);
        return DecryptBytes(bytes, key);
    }

    /// <summary>
    /// Computes the MD5 hash of a text as upper-case hex.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <returns>The hex string.</returns>
    internal static string ComputeMd5Hash(string text)
    {
        // Text is read as ASCII, so non-ASCII characters become '?' before hashing and distinct
        // texts can share a hash.
        var hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(text));
        // Two upper-case hex digits per byte give 32 characters for the 16-byte hash.
        return hash.Aggregate(string.Empty, (current, b) => current + b.ToString("X2"));
    }

#endregion
}
}
