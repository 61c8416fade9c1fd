/*
 * Maps a file name to its primitive-cell form by appending "_P", and back again by removing it.
 * For example, "abc" becomes "abc_P" and "abc_P" becomes "abc"; a name without the suffix comes
 * back unchanged.
 */
namespace checkCIF_DFT
{
    internal class CentToPrimNamingHelper
    {
        public static string GetPrimitiveFileName(string fileName)
        {
            return fileName + "_P";
        }

        public static string GetCenteredFileName(string primitiveFileName)
        {
            if (primitiveFileName.EndsWith("_P"))
            {
                return primitiveFileName.Substring(0, primitiveFileName.Length - 2);
            }

            return primitiveFileName;
        }
    }
}
