namespace checkCIF_DFT
{
    /// <summary>
    /// Contains functions related to creating validation messages.
    /// </summary>
    internal static class ValidationMessageHelper
    {
        /// <summary>
        /// Creates a diagnostic message which indicates that a value for a parameter couldn't be found.
        /// </summary>
        public static string CreateMissingValueMessage(string parameterName)
        {
            return $"The value for {parameterName} is missing";
        }

        /// <summary>
        /// The value arrives already as text. The cell validator passes float.ToString(), which
        /// formats with the current culture.
        /// </summary>
        public static string CreateInvalidValueMessage(string value, string parameterName)
        {
            return $"Invalid value {value} for {parameterName}";
        }
    }
}
