/*
 * Wraps a caught exception for handlers; the Exception itself is hidden from COM, so COM clients
 * read it through ExceptionAsXml, which ToXml serialises anew on every read.
 */
using System;
using System.Runtime.InteropServices;

using ExceptionSerialization;
using NORLELIN.Abstracts.EventArgs;

namespace NORLELIN.Entities.EventArgs
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class ExceptionCatchedEventArgs : System.EventArgs, IExceptionCatchedEventArgs
    {
        internal ExceptionCatchedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        [ComVisible(false)]
        public Exception Exception { get; }

        public string ExceptionAsXml
        {
            get { return Exception.ToXml(); }
        }
    }
}
