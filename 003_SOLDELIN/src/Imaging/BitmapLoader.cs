namespace Imaging
{
#region Using Directives

using System;
using System.Drawing;
using System.IO;

#endregion

/// <summary>
/// A Bitmap loader class.
/// </summary>
internal abstract class BitmapLoader
{
#region Methods

/// <summary>
/// Base64 to bitmap.
/// </summary>
/// <param name="baseString">base64 encoded image string</param>
/// <returns>Bitmap image, or null if the string is empty or cannot be decoded</returns>
internal static Bitmap Base64ToBitmap(string baseString)
{
    try
    {
        // Null, empty or whitespace input gives null instead of an exception.
        if (string.IsNullOrWhiteSpace(baseString))
        {
            return null;
        }

        byte[] imgByteArray = Convert.FromBase64String(baseString);
        // The stream stays open because a Bitmap built from a stream needs it for its lifetime.
        MemoryStream ms = new MemoryStream(imgByteArray);
        return new Bitmap(ms);
    }
    catch (Exception)
    {
        // Any decode or image failure also gives null, so callers cannot tell bad input from empty
        // input.
        return null;
    }
}
#endregion
}
}
