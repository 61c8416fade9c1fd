/*
 * Carries the loader's diagnostic list along with the message; TryLoadForComparisonTable uses this
 * list as the row's load diagnostics.
 */
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    internal class StructureLoadException : System.Exception
    {
        public List<Diagnostic> Diagnostics { get; }

        public StructureLoadException(string message, List<Diagnostic> diagnostics) : base(message)
        {
            Diagnostics = diagnostics;
        }
    }
}
