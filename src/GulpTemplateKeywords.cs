/*
 * Markers matched by substring in GULP template lines: the first three trigger inserted data after
 * the line, and the last one is replaced in place.
 */
namespace checkCIF_DFT
{
    internal class GulpTemplateKeywords
    {
        public const string Vectors = "vectors";
        public const string SpaceGroup = "spacegroup";
        public const string Fractional = "fractional";
        public const string OutFileNameNoExt = "<out_file_name_no_ext>";
    }
}
