/*
 * Opens Explorer with the file selected, or throws FileNotFoundException when File.Exists is
 * false, which includes directory paths.
 */
using System.Diagnostics;
using System.IO;

namespace checkCIF_DFT
{
    static class FormHelper
    {
        public static void OpenFileLocation(string path)
        {
            if (File.Exists(path))
            {
                // The path is quoted so spaces stay inside one argument.
                Process.Start("explorer.exe", "/select," + "\"" + path + "\"");
            }
            else
            {
                throw new FileNotFoundException("An error occurred!\nThe specified file was not found");
            }
        }
    }
}
