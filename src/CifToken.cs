/*
 * Pairs a token's text with the line number it was read from.
 */
namespace checkCIF_DFT {
    internal struct CifToken {
        public readonly string value;
        public readonly int lineNumber;
        public CifToken(string value, int line) {
            this.value = value;
            this.lineNumber = line;
        }
    }
}
