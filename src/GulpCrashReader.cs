/*
 * Scans a GULP output file for the first line reporting that the run ended prematurely and returns
 * that line trimmed. A missing file, or no such line, gives false with a null message.
 */
using System.IO;

namespace checkCIF_DFT
{
    internal static class GulpCrashReader
    {
        public static bool TryGetCrashMessage(string pathOutput, out string crashMessage)
        {
            crashMessage = null;

            if (!File.Exists(pathOutput)) return false;

            var lines = File.ReadAllLines(pathOutput);
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Contains("ended prematurely and may have crashed"))
                {
                    crashMessage = lines[i].Trim();
                    return true;
                }
            }
            return false;
        }
    }
}
