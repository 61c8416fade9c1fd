using System;
using System.IO;
using System.Text;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads CASTEP .err files and extracts the error messages they contain.
    /// </summary>
    internal static class CastepErrorFileReader
    {
        /// <summary>
        /// Returns true if any .err file exists for the given seed name in the output directory.
        /// </summary>
        /// <param name="dirOutput">The output directory to search.</param>
        /// <param name="seedName">The seed name whose .err files to look for.</param>
        /// <returns>True if at least one .err file exists; otherwise false.</returns>
        public static bool HasCrashed(string dirOutput, string seedName)
        {
            // Only whether files exist is checked. An empty .err file still counts as a crash.
            return GetErrorFiles(dirOutput, seedName).Length > 0;
        }

        /// <summary>
        /// Reads all .err files for the given seed name and concatenates their text content.
        /// </summary>
        /// <param name="dirOutput">The output directory to search.</param>
        /// <param name="seedName">The seed name whose .err files to read.</param>
        /// <returns>The concatenated text of the .err files, or an empty string if none are found.</returns>
        public static string GetCrashMessage(string dirOutput, string seedName)
        {
            string[] files = GetErrorFiles(dirOutput, seedName);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    // Each file is trimmed and appended on its own line. The order follows
                    // Directory.GetFiles, which does not guarantee sorting.
                    builder.AppendLine(File.ReadAllText(files[i]).Trim());
                }
                catch
                {
                    // File may be locked or deleted between the check and the read.
                }
            }
            return builder.ToString().Trim();
        }

        private static string[] GetErrorFiles(string dirOutput, string seedName)
        {
            try
            {
                // This matches every file whose name starts with the seed name and ends in ".err".
                return Directory.GetFiles(dirOutput, seedName + "*.err");
            }
            catch
            {
                // A missing or inaccessible directory is treated as having no error files.
                return new string[0];
            }
        }
    }
}
