using System;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.EventArgs
{
    /// <summary>
    /// Exception catched event args abstract class.
    /// </summary>
    [ComVisible(true)]
    [Guid("6FEEABF6-B557-4D15-88C0-0C5D4708EE5E")]
    public interface IExceptionCatchedEventArgs
    {
      /// <summary>
      /// Catched exception.
      /// </summary>
      [ComVisible(false)]
      Exception Exception { get; }

      /// <summary>
      /// Catched exception as XML sring.
      /// </summary>
      string ExceptionAsXml { get; }
    }
}
