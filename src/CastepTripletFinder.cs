using System;
using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Groups a folder listing into CIF + CASTEP input + CASTEP output triplets ({base}.cif with
    /// {base}.cell and {base}-out.cell), falling back to the primitive-cell file name used
    /// when the centred-to-primitive transform is applied.
    /// </summary>
    internal static class CastepTripletFinder
    {
        /// <summary>
        /// Finds CIF + CASTEP triplets in the given file paths. Each result array
        /// holds three paths: the CIF, the CASTEP input {base}.cell, and the CASTEP
        /// output {base}-out.cell. If these are not found, the primitive-cell file
        /// names are tried instead. All comparisons are case-insensitive.
        /// </summary>
        public static List<string[]> FindTriplets(string[] paths)
        {
            // The set gives case-insensitive lookups. Paths must still match exactly, directory
            // included.
            HashSet<string> pathSet = new HashSet<string>(paths, StringComparer.OrdinalIgnoreCase);
            List<string[]> pairs = new List<string[]>();

            for (int i = 0; i < paths.Length; i++)
            {
                if (!paths[i].EndsWith(".cif", StringComparison.OrdinalIgnoreCase))
                    continue;

                // Only ".cif" is stripped, so the input and output are looked up in the CIF's own
                // folder.
                string baseName = paths[i].Substring(0, paths[i].Length - ".cif".Length);

                string pathInput = baseName + CastepCellWriter.Extension;
                string pathOutput = baseName + "-out.cell";

                // Both files must exist. A CIF with only an input file yields no triplet.
                if (pathSet.Contains(pathInput) && pathSet.Contains(pathOutput))
                {
                    pairs.Add(new[] { paths[i], pathInput, pathOutput });
                    continue;
                }

                // The primitive-cell names are tried only when the standard pair is incomplete.
                string primBase = CentToPrimNamingHelper.GetPrimitiveFileName(baseName);
                string pathPrimInput = primBase + CastepCellWriter.Extension;
                string pathPrimOutput = primBase + "-out.cell";

                if (pathSet.Contains(pathPrimInput) && pathSet.Contains(pathPrimOutput))
                    pairs.Add(new[] { paths[i], pathPrimInput, pathPrimOutput });
            }

            return pairs;
        }
    }
}
