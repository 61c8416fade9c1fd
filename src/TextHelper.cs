namespace checkCIF_DFT
{
    internal static class TextHelper
    {
        /// <summary>
        /// Returns the corresponding characters representing the given line break option.
        /// </summary>
        /// <param name="lineBreak">Option specifying the type of line break</param>
        /// <returns>String with corresponding line break characters</returns>
        public static string GetLineBreakCharacter(LineBreak lineBreak)
        {
            switch (lineBreak)
            {
                case LineBreak.LF:
                    return "\n";
                case LineBreak.CRLF:
                    return "\r\n";
                default:
                    // Any value other than LF or CRLF throws, so a new LineBreak member needs a
                    // case here.
                    throw new System.ArgumentOutOfRangeException("LineBreak", lineBreak, "Unknown LineBreak value!");
            }
        }
    }
}
