/*
 * Turns an exception and its chain of inner exceptions into an XML string. ToXml creates an
 * XmlWriter over a StringWriter and passes it to WriteException. WriteException writes one element
 * per exception with its message, source and stack trace, and recurses into the inner exception.
 * Element names come from Lookup.LocalizedStrings by index.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

namespace ExceptionSerialization {

    internal static class ExceptionXml {

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ToXml(this global::System.Exception exception) {
            if (exception == null) {
                return null;
            }

            StringWriter _w = new StringWriter();
            // Disposing the XmlWriter at the end of the using block flushes it, so the
            // StringWriter is read only after the block.
            using (XmlWriter xml = XmlWriter.Create(_w)) {
                WriteException(xml, Lookup.LocalizedStrings.GetString(0), exception);
            }
            return _w.ToString();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void WriteException(XmlWriter writer, string elementName, global::System.Exception exception) {
            if (exception == null) { return; }

            writer.WriteStartElement(elementName);
            writer.WriteElementString(Lookup.LocalizedStrings.GetString(28), exception.Message);
            writer.WriteElementString(Lookup.LocalizedStrings.GetString(46), exception.Source);
            writer.WriteElementString(Lookup.LocalizedStrings.GetString(62), exception.StackTrace);
            // The recursive call runs before WriteEndElement, so each inner exception's element
            // nests inside its outer one.
            if (exception.InnerException != null) {
                WriteException(writer, Lookup.LocalizedStrings.GetString(86), exception.InnerException);
            }

            writer.WriteEndElement();
        }

    }
}
