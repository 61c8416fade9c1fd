/*
 * Loads a map from chemical symbol to pseudopotential file stem, once, from a text file of
 * "symbol: stem" lines, and shares it as a static dictionary. Initialize runs under a lock and
 * returns at once when the map already exists, so repeated or concurrent calls load it at most
 * once. Until Initialize succeeds, Pseudopotentials is null.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace checkCIF_DFT
{
    internal static class QePseudopotentialDatabase
    {
        private static readonly object initializeLock = new object();
        public static Dictionary<string, string> Pseudopotentials { get; private set; }
        
        //Methods
        public static void Initialize()
        {
            lock (initializeLock)
            {
                if (Pseudopotentials != null) return;
                
                // The relative path is resolved against the process working directory.
                const string dbPath = @"PseudopotentialDatabase/PseudopotentialList.txt";
                if (!File.Exists(dbPath))
                {
                    // This check comes before the try, so a missing file reaches callers as
                    // FileNotFoundException rather than wrapped.
                    throw new FileNotFoundException("QE pseudopotential database file not found.", dbPath);
                }

                try
                {
                    using (var reader = new StreamReader(dbPath))
                    {
                        Pseudopotentials = ParseDatabase(reader);
                    }
                }
                catch (Exception ex)
                {
                    // Pseudopotentials is assigned only after parsing completes, so it stays null
                    // on failure and a later call tries again.
                    throw new InvalidOperationException("Failed to load QE pseudopotential database.", ex);
                }
            }
        }
        
        private static Dictionary<string, string> ParseDatabase(StreamReader reader)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                // Only the first two colon-separated parts are used. Lines without a colon are
                // skipped, and a later line for the same symbol overwrites the earlier one.
                var parts = line.Split(':');
                if (parts.Length >= 2)
                {
                    string chemicalSymbol = parts[0].Trim();
                    string pseudoFileStem = parts[1].Trim();
                    dict[chemicalSymbol] = pseudoFileStem;
                }
            }
            
            return dict;
        }
    }
}
