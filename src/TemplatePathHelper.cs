/*
 * Converts template paths between their stored form, which is relative to the application's base
 * directory when possible, and absolute paths. ToFullPath roots relative paths at the base
 * directory. ToStoredPath reverses this only when both paths share a root, compared
 * case-insensitively.
 */
using System;
using System.IO;

namespace checkCIF_DFT
{
    static class TemplatePathHelper
    {
        public static string ToFullPath(string storedPath)
        {
            if (string.IsNullOrEmpty(storedPath))
                return null;

            if (Path.IsPathRooted(storedPath))
                return storedPath;

            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, storedPath);
        }

        public static string ToStoredPath(string fullPath)
        {
            if (string.IsNullOrEmpty(fullPath))
                return fullPath;

            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (Path.GetPathRoot(baseDir).Equals(Path.GetPathRoot(fullPath), StringComparison.OrdinalIgnoreCase))
            {
                var baseUri = new Uri(baseDir);
                var targetUri = new Uri(fullPath);
                // With base C:\App\, C:\App\tpl\a b.tpl gives tpl/a%20b.tpl from the Uri, then
                // tpl\a b.tpl.
                return Uri.UnescapeDataString(baseUri.MakeRelativeUri(targetUri).ToString())
                       .Replace('/', Path.DirectorySeparatorChar);
            }

            return fullPath;
        }
    }
}
