using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads new content from a text file incrementally.
    /// Each call to <see cref="ReadNewLines"/> returns lines added since the last call.
    /// </summary>
    internal class IncrementalFileReader
    {
        private readonly string pathFile;

        private long lastPosition;

        /// <param name="pathFile">The path of the file to read incrementally.</param>
        public IncrementalFileReader(string pathFile)
        {
            this.pathFile = pathFile;
            this.lastPosition = 0;
        }

        /// <summary>
        /// Reads any new content appended to the file since the last call and returns the new lines.
        /// </summary>
        /// <returns>New lines added since the last call; empty list if none.</returns>
        public List<string> ReadNewLines()
        {
            List<string> lines = new List<string>();

            // The position stays unchanged, so reading starts from 0 once the file appears.
            if (!File.Exists(pathFile))
            {
                return lines;
            }

            try
            {
                using (FileStream fs = new FileStream(pathFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // No new bytes means no lines. A file shorter than lastPosition also returns
                    // nothing until it grows past it.
                    if (lastPosition >= fs.Length)
                    {
                        return lines;
                    }

                    // Resume right after the last complete line already returned.
                    fs.Seek(lastPosition, SeekOrigin.Begin);

                    byte[] buffer = new byte[fs.Length - lastPosition];
                    int bytesRead = fs.Read(buffer, 0, buffer.Length);
                    // The position advances only past the last complete line among the bytes
                    // actually read; a line still being written is left for the next call.
                    int lastNewline = bytesRead > 0 ? Array.LastIndexOf(buffer, (byte)'\n', bytesRead - 1) : -1;
                    if (lastNewline < 0)
                    {
                        return lines;
                    }
                    lastPosition += lastNewline + 1;

                    string chunk = Encoding.UTF8.GetString(buffer, 0, lastNewline + 1);
                    // The chunk ends with a newline, so the last part is empty and is skipped.
                    string[] parts = chunk.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                    for (int i = 0; i < parts.Length - 1; i++)
                    {
                        lines.Add(parts[i]);
                    }
                }
            }
            catch
            {
                // File may be locked or temporarily unavailable; retry next tick.
            }

            return lines;
        }
    }
}
