/*
 * Bundles the tag, readable parameter name, diagnostic code and optional flag that
 * CifStructureParser hands to CifParser for each value; all four are fixed at construction.
 */
namespace checkCIF_DFT
{
    internal class ParameterContext
    {
        public string Keyword { get; }
        public string ParameterName { get; }
        public string DiagnosticCode { get; }
        public bool IsOptional { get; }

        public ParameterContext(string keyword, string parameterName, string diagnosticCode, bool isOptional = false)
        {
            this.Keyword = keyword;
            this.ParameterName = parameterName;
            this.DiagnosticCode = diagnosticCode;
            this.IsOptional = isOptional;
        }
    }
}
