using System;
using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Groups a folder listing into original/modified CIF pairs ({base}-out.cif next to
    /// {base}.cif).
    /// </summary>
    internal static class CifPairFinder
    {
        /// <summary>
        /// Finds all original/modified CIF pairs in the given file paths. Within each pair
        /// the original CIF comes first. The comparison is case-insensitive.
        /// </summary>
        public static List<string[]> FindPairs(string[] paths)
        {
            // The set gives case-insensitive lookups of the expected partner path.
            HashSet<string> pathSet = new HashSet<string>(paths, StringComparer.OrdinalIgnoreCase);
            List<string[]> pairs = new List<string[]>();

            for (int i = 0; i < paths.Length; i++)
            {
                // "-out.cif" files are candidates too, but they only pair if a "-out-out.cif"
                // exists.
                if (!paths[i].EndsWith(".cif", StringComparison.OrdinalIgnoreCase))
                    continue;

                // For example, "a.cif" pairs with "a-out.cif".
                string pathModified = paths[i].Substring(0, paths[i].Length - ".cif".Length)
                    + "-out.cif";

                if (pathSet.Contains(pathModified))
                    pairs.Add(new[] { paths[i], pathModified });
            }

            return pairs;
        }
    }
}
