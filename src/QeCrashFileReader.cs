using System.Collections.Generic;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads the CRASH file that pw.x writes in its working directory when it stops on an error.
    /// </summary>
    internal static class QeCrashFileReader
    {
        private const string CrashFileName = "CRASH";

        /// <summary>
        /// Only whether the file exists is checked.
        /// </summary>
        public static bool HasCrashed(string dirOutput)
        {
            return File.Exists(Path.Combine(dirOutput, CrashFileName));
        }

        /// <summary>
        /// Returns the message lines of the CRASH file without the '%' frames and "task #" lines,
        /// each distinct line once, so the block that every MPI task writes appears once:
        /// "from readpp : error #         1\nfile /x/H.UPF not found". An unreadable file gives an
        /// empty string.
        /// </summary>
        public static string GetCrashMessage(string dirOutput)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(Path.Combine(dirOutput, CrashFileName));
            }
            catch
            {
                // File may be locked or deleted between the check and the read.
                return string.Empty;
            }

            List<string> messageLines = new List<string>();
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("%") || line.StartsWith("task #")) continue;
                if (!messageLines.Contains(line)) messageLines.Add(line);
            }
            return string.Join("\n", messageLines);
        }
    }
}
