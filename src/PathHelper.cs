/*
 * Turns Windows backslashes into forward slashes; for example, C:\a\b becomes C:/a/b.
 */
namespace checkCIF_DFT
{
    internal static class PathHelper
    {
        public static string TransformToUnixPath(string path)
        {
            return path.Replace('\\', '/');
        }
    }
}
