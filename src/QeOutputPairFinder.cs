using System;
using System.Collections.Generic;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Pairs CIF files with Quantum ESPRESSO output (.out) files found on disk.
    /// </summary>
    internal static class QeOutputPairFinder
    {
        private const string CifExtension = ".cif";
        private const string OutExtension = ".out";
        private const string CifOutputSuffix = "-out";

        /// <summary>
        /// Finds all CIF + QE output pairs directly inside the given folder. Looks for
        /// "{base}.out" (or its primitive-cell file name) in the source folder itself and
        /// in the "{base}{exportFolderSuffix}" subfolder.
        /// </summary>
        public static List<string[]> FindPairs(string dirFolder, string exportFolderSuffix)
        {
            // Top level only, not recursive. Holds every file, and the CIF filter follows below.
            string[] cifPaths = Directory.GetFiles(dirFolder);
            List<string[]> pairs = new List<string[]>();

            for (int i = 0; i < cifPaths.Length; i++)
            {
                if (!cifPaths[i].EndsWith(CifExtension, StringComparison.OrdinalIgnoreCase))
                    continue;

                string baseName = Path.GetFileNameWithoutExtension(cifPaths[i]);
                // "{base}-out.cif" files are treated as results, not originals, so they never get
                // a pair of their own.
                if (baseName.EndsWith(CifOutputSuffix, StringComparison.OrdinalIgnoreCase))
                    continue;

                string pathOut = FindOutputFile(dirFolder, baseName, exportFolderSuffix);
                if (pathOut != null)
                    pairs.Add(new[] { cifPaths[i], pathOut });
            }

            return pairs;
        }

        private static string FindOutputFile(string dirFolder, string baseName, string exportFolderSuffix)
        {
            // Search order is the folder itself before the export subfolder, and within each the
            // standard name before the primitive-cell name. The first existing file wins.
            string[] searchDirs = { dirFolder, Path.Combine(dirFolder, baseName + exportFolderSuffix) };
            string[] fileBaseNames = { baseName, CentToPrimNamingHelper.GetPrimitiveFileName(baseName) };

            for (int d = 0; d < searchDirs.Length; d++)
            {
                for (int b = 0; b < fileBaseNames.Length; b++)
                {
                    string pathOut = Path.Combine(searchDirs[d], fileBaseNames[b] + OutExtension);
                    if (File.Exists(pathOut))
                        return pathOut;
                }
            }

            return null;
        }
    }
}
