using System.Collections.Generic;
using System.Text;

namespace Documents
{
    /// <summary>
    /// Interne Fehlerklasse
    /// </summary>
    internal class DocumentBuilder
    {
        /// <summary>
        /// Objekt zur Wiederspiegelung des Fehlertextes
        /// </summary>
        private readonly object text;

        /// <summary>
        /// Objekt zur Aufnahme der Angehängten Objekte
        /// </summary>
        private readonly List<object> items;

        /// <summary>
        /// Statusvariable zum darstellen von einem Error
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Variable zum abspeichern des Fehlerstart-Zeitpunkts
        /// </summary>
        private double x;

        /// <summary>
        /// Variable zum abspeichern des Fehlerende-Zeitpunkts
        /// </summary>
        private double y;

        /// <summary>
        /// Speichern des Fehlergrunds
        /// </summary>
        private vlOXrlss3nIwqGbNwP.kTeDAIla3fErNtGhyO format;

        /// <summary>
        /// Konstruktor für AggregatError
        /// </summary>
        public DocumentBuilder()
        {
            // The text field is typed as object but always holds a StringBuilder created here; the
            // helper calls below receive it in that form.
            text = new StringBuilder();
            items = new List<object>();
        }

        /// <summary>
        /// Returns a copy of the attached objects, so callers cannot add to or remove from the
        /// internal list through the returned array.
        /// </summary>
        internal object[] Snapshot
        {
            // Each read allocates a new array.
            get { return items.ToArray(); }
        }

        internal string Text
        {
            get { return AttributeValueReader.H0X1xMZ01(text, AttributeValueReader.h8Bn2DSh5); }
        }

        internal bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        internal double X
        {
            get { return x; }
            set { x = value; }
        }

        internal double Y
        {
            get { return y; }
            set { y = value; }
        }

        internal vlOXrlss3nIwqGbNwP.kTeDAIla3fErNtGhyO Format
        {
            get { return format; }
            set { format = value; }
        }

        internal void AppendFormatted(string b, params object[] param)
        {
            // Returns without touching the text when the check on the format string succeeds, so
            // that case adds nothing to the message.
            if (D9ELkQPwcLUy2q7kO2.H0X1xMZ01(b, D9ELkQPwcLUy2q7kO2.HJGkDTVUj))
            {
                return;
            }
            GGYvADnDU91TCS8F8Tf.H0X1xMZ01(text, b, param, GGYvADnDU91TCS8F8Tf.swonnWSchx);
        }

        /// <summary>
        /// Setzten einer Referenz auf ein Object zwecks Fehleranalyse
        /// </summary>
        /// <param name="b">Zuzuweissende Referenz</param>
        internal void AddItem(object b)
        {
            // Null references are dropped, so the snapshot never contains null entries.
            if (b != null)
            {
                items.Add(b);
            }
        }

        internal void AppendText(string b)
        {
            if (!D9ELkQPwcLUy2q7kO2.H0X1xMZ01(b, D9ELkQPwcLUy2q7kO2.HJGkDTVUj))
            {
                // Appends only when the same check used for formatted text fails, so both append
                // paths skip the same inputs.
                cDLvkN0m6PLRoUeYlK.H0X1xMZ01(text, b, cDLvkN0m6PLRoUeYlK.AbfE6cvma);
            }
        }
    }
}
