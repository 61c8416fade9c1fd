using System;
using System.Collections.Generic;
using System.Text;

namespace checkCIF_DFT
{
    /// <summary>
    /// Description of a diagnostic (e.g. error in data). This object is used in conjunction with the
    /// DiagnosticCollector-object.
    /// </summary>
    class Diagnostic
    {
        /// <summary>
        /// Gets the diagnostics code of this diagnostic.
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// Gets the message linked to this diagnostic.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Gets the severity of this diagnostic (e.g. "Error").
        /// </summary>
        public DiagnosticSeverity Severity { get; }

        /// <summary>
        /// Gets the location where this diagnostic was triggered (i.e. line number and detailed context).
        /// </summary>
        public DiagnosticLocation Location { get; }

        /// <summary>
        /// Gets the category for this diagnostic.
        /// </summary>
        public DiagnosticCategory Category { get; }


        /// <summary>
        /// Initializes a Diagnostic-object.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="severity"></param>
        /// <param name="category"></param>
        public Diagnostic(string code, string message, DiagnosticSeverity severity, DiagnosticCategory category = DiagnosticCategory.None)
        {
            // Location stays null, so GetString prints no line number.
            Code = code;
            Message = message;
            Severity = severity;
            Category = category;
        }

        /// <summary>
        /// Initializes a Diagnostic-object.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="lineNumber"></param>
        /// <param name="severity"></param>
        /// <param name="category"></param>
        public Diagnostic(string code, string message, int lineNumber, DiagnosticSeverity severity, DiagnosticCategory category = DiagnosticCategory.None)
        {
            Code = code;
            Message = message;
            Severity = severity;
            // Context is left null.
            Location = new DiagnosticLocation(lineNumber);
            Category = category;
        }

        /// <summary>
        /// Initializes a Diagnostic-object.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="message"></param>
        /// <param name="location"></param>
        /// <param name="severity"></param>
        /// <param name="category"></param>
        public Diagnostic(string code, string message, DiagnosticLocation location, DiagnosticSeverity severity, DiagnosticCategory category = DiagnosticCategory.None)
        {
            Code = code;
            Message = message;
            Severity = severity;
            Location = location;
            Category = category;
        }

        public string GetString()
        {
            string returnString;

            if (Location != null)
                returnString = String.Format("{0}: {1}: at line {2}", Severity, Message, Location.LineNumber);
            else
                returnString = String.Format("{0}: {1}", Severity, Message);

            return returnString;
        }
    }


    /// <summary>
    /// This class defines a collection of diagnostic information.
    /// </summary>
    class DiagnosticCollector
    {
        /// <summary>
        /// The list is created on the first Add, so an untouched collector holds null. ToList,
        /// GetString and IsEmpty each treat null as empty.
        /// </summary>
        private List<Diagnostic> list;


        /// <summary>
        /// Adds a single diagnostic object to the collection.
        /// </summary>
        /// <param name="diagnostic"></param>
        public void Add(Diagnostic diagnostic)
        {
            if (list == null)
                list = new List<Diagnostic>();

            list.Add(diagnostic);
        }

        /// <summary>
        /// Returns a list of the diagnostics in this collector.
        /// </summary>
        /// <returns></returns>
        public List<Diagnostic> ToList()
        {
            // Once the list exists, the internal list itself is returned, so caller changes alter
            // the collector. Before the first Add, a fresh unconnected list is returned.
            if (list == null)
                return new List<Diagnostic>();
            else
                return list;
        }

        public string GetString()
        {
            if (list == null)
                return "";

            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < list.Count; i++)
            {
                // Each diagnostic takes its own line with a trailing newline.
                builder.AppendLine(list[i].GetString());
            }

            return builder.ToString();
        }

        public bool IsEmpty()
        {
            if (list == null || list.Count == 0)
                return true;
            else
                return false;
        }
    }


    /// <summary>
    /// This class defines additional information about location within file.
    /// </summary>
    class DiagnosticLocation
    {
        /// <summary>
        /// Gets the line where the diagnostics was raised.
        /// </summary>
        public int LineNumber { get; }

        /// <summary>
        /// Gets the extra info for the diagnostic message.
        /// </summary>
        public string Context { get; }


        /// <summary>
        /// Initializes a DiagnosticLocation object.
        /// </summary>
        /// <param name="lineNumber"></param>
        public DiagnosticLocation(int lineNumber, string context = null)
        {
            LineNumber = lineNumber;
            Context = context;
        }
    }
}
