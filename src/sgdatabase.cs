using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace checkCIF_DFT
{
    /// <summary>
    /// Contains functionality for searching the space group database.
    /// </summary>
    static class SgDatabaseSearcher
    {
        /// <summary>
        /// The information for the standard setting of a space group with the specified space group
        /// number is returned. If the space group number is invalid or if no standard setting is
        /// found for the specified space group number, SpaceGroup.Unknown() is returned.
        ///
        /// This method is slower than SgDatabaseSearcher.GetStandard(List&lt;SpaceGroup&gt;, int) as
        /// it needs to check if the database is initialized before doing the search.
        /// </summary>
        /// <param name="spaceGroupNumber"></param>
        /// <returns></returns>
        public static SpaceGroup GetStandard(int spaceGroupNumber)
        {
            // Throws InvalidOperationException unless SpaceGroupDatabase.Initialize has already
            // succeeded, so the overload below is never handed a null list from here.
            CheckIfDatabaseLoaded();
            return GetStandard(SpaceGroupDatabase.SpaceGroups, spaceGroupNumber);
        }

        /// <summary>
        /// The information for the standard setting of a space group with the specified space group
        /// number is returned. If the space group number is invalid or if no standard setting is
        /// found for the specified space group number, SpaceGroup.Unknown() is returned.
        /// </summary>
        /// <param name="spaceGroups"></param>
        /// <param name="spaceGroupNumber"></param>
        /// <returns></returns>
        public static SpaceGroup GetStandard(List<SpaceGroup> spaceGroups, int spaceGroupNumber)
        {
            if (spaceGroups == null)
                throw new ArgumentNullException("spaceGroups");

            // Numbers outside 1..230 return Unknown without scanning the list.
            if (spaceGroupNumber < 1 || spaceGroupNumber > 230)
                return SpaceGroup.Unknown();

            // Only entries whose Setting line read exactly "Standard" qualify. If several share
            // the number, the first in file order wins.
            SpaceGroup result = spaceGroups.Find(sg => sg.IntNumber == spaceGroupNumber && sg.SgStatus == SgStatus.Standard);

            // Unknown (IntNumber 0, symbols "?") is returned instead of null, so callers can read
            // fields without a null check.
            if (result == null)
                return SpaceGroup.Unknown();
            else
                return result;
        }

        /// <summary>
        /// Tries to find the unique space group matching the specified Hall symbol.
        ///
        /// This method is slower than
        /// SgDatabaseSearcher.TryFindMatchByHall(List&lt;SpaceGroup&gt;, string, out SpaceGroup) as
        /// it needs to check if the database is initialized before doing the search.
        /// </summary>
        /// <param name="hallSymbol"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool TryFindMatchByHall(string hallSymbol, out SpaceGroup result)
        {
            CheckIfDatabaseLoaded();
            return TryFindMatchByHall(SpaceGroupDatabase.SpaceGroups, hallSymbol, out result);
        }

        /// <summary>
        /// Tries to find the unique space group matching the specified Hall symbol.
        /// </summary>
        /// <param name="spaceGroups"></param>
        /// <param name="hallSymbol"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool TryFindMatchByHall(List<SpaceGroup> spaceGroups, string hallSymbol, out SpaceGroup result)
        {
            if (spaceGroups == null)
                throw new ArgumentNullException("spaceGroups");

            // The first entry in file order wins. Case, underscores and runs of whitespace are
            // ignored, and a null hallSymbol matches nothing because CompareHallSymbols rejects
            // null.
            result = spaceGroups.Find(sg => SgDatabaseSymbolMatching.CompareHallSymbols(sg.HallSymbol, hallSymbol));

            if (result == null)
            {
                // The out value is never left null, even when the search fails.
                result = SpaceGroup.Unknown();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries to find the space group(s) matching the specified Hermann-Mauguin symbol. If
        /// multiple space groups match the specified symbol, the one with the specified setting
        /// suffix will be selected. In case the specified symbol includes no settings suffix the
        /// first matching space group is selected.
        ///
        /// This method is slower than
        /// SgDatabaseSearcher.TryFindMatchByHm(List&lt;SpaceGroup&gt;, string, out SpaceGroup) as
        /// it needs to check if the database is initialized before doing the search.
        /// </summary>
        /// <param name="hmSymbol"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool TryFindMatchByHm(string hmSymbol, out SpaceGroup result)
        {
            CheckIfDatabaseLoaded();
            return TryFindMatchByHm(SpaceGroupDatabase.SpaceGroups, hmSymbol, out result);
        }

        /// <summary>
        /// Tries to find the space group(s) matching the specified Hermann-Mauguin symbol. If
        /// multiple space groups match the specified symbol, the one with the specified setting
        /// suffix will be selected. In case the specified symbol includes no settings suffix the
        /// first matching space group is selected.
        /// </summary>
        /// <param name="spaceGroups"></param>
        /// <param name="hmSymbol"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool TryFindMatchByHm(List<SpaceGroup> spaceGroups, string hmSymbol, out SpaceGroup result)
        {
            if (spaceGroups == null)
                throw new ArgumentNullException("spaceGroups");

            // For example "P 4/n :2" gives base "P 4/n" and suffix "2". A null symbol leaves the
            // base null, which CompareSymbols never matches, so the search then fails.
            SgDatabaseSymbolMatching.SplitSettingSuffix(hmSymbol, out string baseSymbol, out string settingSuffix);

            // Short symbols are consulted only when no entry's full symbol matches, so a
            // full-symbol hit is preferred over any short-symbol hit.
            List<SpaceGroup> candidates = spaceGroups.FindAll(sg => sg.HmSymbolsFull.Exists(symbol => SgDatabaseSymbolMatching.CompareSymbols(symbol, baseSymbol)));
            // If no full symbol fits, check against the short symbol
            if (candidates.Count == 0)
                candidates = spaceGroups.FindAll(sg => sg.HmSymbolsShort.Exists(symbol => SgDatabaseSymbolMatching.CompareSymbols(symbol, baseSymbol)));
            // If no symbol match is found
            if (candidates.Count == 0)
            {
                result = SpaceGroup.Unknown();
                return false;
            }

            // Candidates is non-empty here, so the candidates[0] fallback in SelectBySettingSuffix
            // cannot go out of range.
            result = SelectBySettingSuffix(candidates, settingSuffix);
            return true;
        }

        /// <summary>
        /// Tries to find the space group matching the specified symmetry operations.
        ///
        /// This method is slower than
        /// SgDatabaseSearcher.FindMatchBySymmetry(List&lt;SpaceGroup&gt;, List&lt;SymmetryOperation&gt;, out SpaceGroup)
        /// as it needs to check if the database is initialized before doing the search.
        /// </summary>
        /// <param name="symmetryOperations"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool FindMatchBySymmetry(List<SymmetryOperation> symmetryOperations, out SpaceGroup result)
        {
            CheckIfDatabaseLoaded();
            return FindMatchBySymmetry(SpaceGroupDatabase.SpaceGroups, symmetryOperations, out result);
        }

        /// <summary>
        /// Tries to find the space group matching the specified symmetry operations.
        /// </summary>
        /// <param name="spaceGroups"></param>
        /// <param name="symmetryOperations"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool FindMatchBySymmetry(List<SpaceGroup> spaceGroups, List<SymmetryOperation> symmetryOperations, out SpaceGroup result)
        {
            if (spaceGroups == null)
                throw new ArgumentNullException("spaceGroups");

            if (symmetryOperations == null)
                throw new ArgumentNullException("symmetryOperations");

            // An empty input returns the plain Unknown, not Unknown(symmetryOperations).
            if (symmetryOperations.Count == 0)
            {
                result = SpaceGroup.Unknown();
                return false;
            }

            // A group can only match if it has the same number of operations as the input.
            // Filtering on the count first keeps matrix hashing to those groups.
            List<SpaceGroup> candidates = spaceGroups.Where(sg => sg.SymmetryOperations.Count == symmetryOperations.Count).ToList();

            for (int i = 0; i < candidates.Count; i++)
            {
                // A set is used as the order of the symmetry operations does not matter when
                // comparing the space groups
                HashSet<System.Numerics.Matrix4x4> candidateMatrices = new HashSet<System.Numerics.Matrix4x4>(candidates[i].SymmetryOperations.Select(op => op.GetMatrix()));

                // Matrices are compared by exact float equality. This works because both sides
                // pass through StandardizeTranslation, so -1/4 and 3/4 give the same 0.75. The
                // first candidate in file order that contains every input matrix is returned.
                if (symmetryOperations.All(op => candidateMatrices.Contains(op.GetMatrix())))
                {
                    result = candidates[i];
                    return true;
                }
            }

            // The input list itself, not a copy, is attached to the returned Unknown group.
            result = SpaceGroup.Unknown(symmetryOperations);
            return false;
        }

        private static SpaceGroup SelectBySettingSuffix(List<SpaceGroup> candidates, string settingSuffix)
        {
            int origin;
            SpaceGroup result = null;

            // A numeric suffix selects by Origin, so ":2" picks Origin 2. "H" and "R" choose the
            // rhombohedral setting, ignoring case. A null or empty suffix fails every test and
            // falls through.
            if (int.TryParse(settingSuffix, out origin))
            {
                result = candidates.Find(sg => sg.Origin == origin);
            }
            else if (string.Equals(settingSuffix, "H", StringComparison.OrdinalIgnoreCase))
            {
                result = candidates.Find(sg => sg.RhSetting == RhSetting.Hexagonal);
            }
            else if (string.Equals(settingSuffix, "R", StringComparison.OrdinalIgnoreCase))
            {
                result = candidates.Find(sg => sg.RhSetting == RhSetting.Rhombohedral);
            }

            // When the suffix is absent, unrecognised or matches no candidate, the first candidate
            // in file order is returned rather than failing.
            return result ?? candidates[0];
        }

        private static void CheckIfDatabaseLoaded()
        {
            // Only null is checked. Initialize assigns the list once and never clears it.
            if (SpaceGroupDatabase.SpaceGroups == null)
                throw new InvalidOperationException("Space group database is not initialized. Call SpaceGroupDatabase.Initialize() first.");
        }
    }


    /// <summary>
    /// Contains functionality to match Hermann-Mauguin and Hall symbols of a space group to the
    /// ones in the space group database.
    /// </summary>
    static class SgDatabaseSymbolMatching
    {
        /// <summary>
        /// This function is used for comparing space group symbols.
        ///
        /// This function returns true if the symbols are equal or if they are equal after removing
        /// spaces, underscores and parentheses and ignoring case. The two symbols are not allowed
        /// to have any settings suffix.
        /// </summary>
        /// <param name="databaseItemSymbol"></param>
        /// <param name="spaceGroupSymbol"></param>
        /// <returns></returns>
        public static bool CompareSymbols(string databaseItemSymbol, string spaceGroupSymbol)
        {
            // A null on either side never matches, even when both are null.
            if (spaceGroupSymbol == null || databaseItemSymbol == null)
                return false;

            // If result is early return true
            if (databaseItemSymbol == spaceGroupSymbol)
                return true;

            // If result is early return true
            if (CompressName(databaseItemSymbol) == CompressName(spaceGroupSymbol))
                return true;

            return false;
        }

        /// <summary>
        /// This function matches Hall space group symbols after normalizing their spacing and case.
        /// </summary>
        /// <param name="databaseItemSymbol"></param>
        /// <param name="spaceGroupSymbol"></param>
        /// <returns></returns>
        public static bool CompareHallSymbols(string databaseItemSymbol, string spaceGroupSymbol)
        {
            if (spaceGroupSymbol == null || databaseItemSymbol == null)
                return false;

            // Both "-P 2ac 2n" and "-p_2ac_2n" normalize to "-P 2AC 2N". Unlike CompressName,
            // single spaces are kept, so "P 2 2" and "P 22" differ.
            return NormalizeHallSymbol(databaseItemSymbol) == NormalizeHallSymbol(spaceGroupSymbol);
        }

        /// <summary>
        /// The split is at the first ':' only. Without a colon, the base is the input untrimmed and
        /// the suffix is null. "P 1:" gives an empty suffix rather than null.
        /// </summary>
        public static void SplitSettingSuffix(string symbol, out string baseSymbol, out string settingSuffix)
        {
            settingSuffix = null;
            baseSymbol = symbol;

            if (symbol == null)
                return;
            
            int colonPosition = symbol.IndexOf(':');

            // No settings suffix found
            if (colonPosition < 0)
                return;

            // For "R 3 :H" this gives base "R 3" and suffix "H".
            baseSymbol = symbol.Substring(0, colonPosition).Trim();
            settingSuffix = symbol.Substring(colonPosition + 1).Trim();
        }

        /// <summary>
        /// A null separator array makes Split break on any whitespace, so tabs and repeated spaces
        /// collapse to one space.
        /// </summary>
        private static string NormalizeHallSymbol(string symbol)
        {
            // Replace the underscores with spaces as that will not change the Hall symbol but it
            // allows us to normalize the spaces to single spaces by splitting using spaces as
            // delimiters
            string[] split = symbol.Replace("_", " ").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(" ", split).ToUpper();
        }

        /// <summary>
        /// Compresses names to a comparable form by removing white spaces, parenthesis and
        /// underlines and returns the result as uppercase.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string CompressName(string name)
        {
            // For example "P 21/c" and "P2_1/c" both compress to "P21/C". Slashes and minus signs
            // are kept, and null input throws here, which is why CompareSymbols checks for null
            // first.
            return name.
                Replace("_", "").
                Replace(" ", "").
                Replace(")", "").
                Replace("(", "").
                ToUpper();
        }
    }


    /// <summary>
    /// Single execution system for loading the space group database to RAM.
    /// </summary>
    static class SpaceGroupDatabase
    {
        /// <summary>
        /// Gets the current space group database in a list of SpaceGroup objects.
        /// </summary>
        public static List<SpaceGroup> SpaceGroups { get; private set; }


        /// <summary>
        /// This function initializes the space group database from "sgdatabase.txt".
        /// </summary>
        public static void Initialize()
        {
            // In case the database is already loaded, simply return
            if (SpaceGroups != null)
                return;

            // The path is relative, so it resolves against the process working directory, not the
            // executable folder.
            if (!File.Exists("SpaceGroupDatabase/sgdatabase.txt"))
                throw new FileNotFoundException("Space group database file not found.", "SpaceGroupDatabase/sgdatabase.txt");

            // SpaceGroups is assigned only after ParseSpaceGroups returns. On any failure it stays
            // null, so a later Initialize call retries the load.
            try
            {
                using (StreamReader sr = new StreamReader("SpaceGroupDatabase/sgdatabase.txt"))
                {
                    // Parse space groups
                    SpaceGroups = SpaceGroupParser.ParseSpaceGroups(sr);
                }
            }
            catch (Exception ex)
            {
                // Read and parse errors alike surface as InvalidOperationException, with the cause
                // kept as the inner exception.
                throw new InvalidOperationException("Failed to load space group database.", ex);
            }
        }
    }


    /// <summary>
    /// Contains functionality for parsing the space group file "sgdatabase.txt".
    /// </summary>
    static class SpaceGroupParser
    {
        /// <summary>
        /// Parses the space group information from the space group file "sgdatabase.txt".
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<SpaceGroup> ParseSpaceGroups(TextReader reader)
        {
            // Groups are blocks between the start and end marker lines. Lines outside a block are
            // ignored, and a block still open at end of file is discarded.
            List<SpaceGroup> spaceGroups = new List<SpaceGroup>();
            List<string> sgLines = new List<string>();

            bool readingSgInfo = false;
            string line;

            while ((line = reader.ReadLine()) != null)
            {
                // Ignore empty lines
                if (string.IsNullOrWhiteSpace(line))
                    continue;

                // Markers must match the whole line exactly. A marker with extra spaces is read as
                // ordinary content.
                if (line == "### Space group start ###")
                {
                    readingSgInfo = true;
                }
                else if (line == "### Space group end ###")
                {
                    // Add space group
                    AddSpaceGroup(sgLines, spaceGroups);
                    // Clearing is safe because AddSpaceGroup stores only strings and newly built
                    // lists, never sgLines itself. An end marker with no start adds a group built
                    // from an empty list (number -1, no symbols).
                    sgLines.Clear();
                    readingSgInfo = false;
                }
                else if (readingSgInfo)
                {
                    sgLines.Add(line);
                }
            }

            // File order is kept, and the searchers rely on it whenever several entries match.
            return spaceGroups;
        }

        private static void AddSpaceGroup(List<string> list, List<SpaceGroup> spaceGroups)
        {
            // Each field comes from the first line in the block containing its key. The keys are
            // case-sensitive, so "Setting" does not pick up the "R/H setting" line.
            SpaceGroup spaceGroup = new SpaceGroup
            {
                IntNumber = GetSgNumber(list),
                HallSymbol = GetSgSymbolHall(list),
                HmSymbolsFull = GetIntSymbolFull(list),
                HmSymbolsShort = GetIntSymbolShort(list),
                SgStatus = GetSetting(list),
                RhSetting = GetRhSetting(list),
                Origin = GetOrigin(list),
                SymmetryOperations = GetSymmetryOperations(list)
            };

            spaceGroups.Add(spaceGroup);
        }

        /// <summary>
        /// A missing line or missing colon gives -1.
        /// </summary>
        private static int GetSgNumber(List<string> list)
        {
            // Find "International number"
            string infoLine = list.Find(line => line.Contains("International number"));

            if (infoLine == null)
                return -1;

            // Split line at ':'
            string[] split = infoLine.Split(':');

            // Split part is expected to have index 1 providing the value
            if (split.Length < 2)
                return -1;

            int number;
            // TryParse sets number to 0 on failure, so a malformed value gives 0, which differs
            // from the -1 for a missing line.
            int.TryParse(split[1].Trim(), out number);
            return number;
        }

        private static string GetSgSymbolHall(List<string> list)
        {
            // Find "Hall symbol"
            string infoLine = list.Find(line => line.Contains("Hall symbol"));

            if (infoLine == null)
                return null;

            // Split line at ':'
            string[] split = infoLine.Split(':');

            // Split part is expected to have index 1 providing the value
            if (split.Length < 2)
                return null;

            // Only the text between the first and second colon is kept.
            return split[1].Trim();
        }

        /// <summary>
        /// '=' separates alternative spellings, so "P 1 21/c 1 = P 21/c" gives two entries. An
        /// empty value gives one empty string, not an empty list.
        /// </summary>
        private static List<string> GetIntSymbolFull(List<string> list)
        {
            // Find "Int. symbol full"
            string infoLine = list.Find(line => line.Contains("Int. symbol full"));

            if (infoLine == null)
                return new List<string>();

            // Split line at ':'
            string[] split = infoLine.Split(':');

            if (split.Length < 2)
                return new List<string>();

            // Use "=" as separators
            string[] symbols = split[1].Trim().Split('=');

            for (int i = 0; i < symbols.Length; i++)
                symbols[i] = symbols[i].Trim();

            return symbols.ToList();
        }

        /// <summary>
        /// Parsed the same way as the full symbols.
        /// </summary>
        private static List<string> GetIntSymbolShort(List<string> list)
        {
            // Find "Int. symbol short"
            string infoLine = list.Find(line => line.Contains("Int. symbol short"));

            if (infoLine == null)
                return new List<string>();

            // Split line at ':'
            string[] split = infoLine.Split(':');

            if (split.Length < 2)
                return new List<string>();

            // Use "=" as separators
            string[] symbols = split[1].Trim().Split('=');

            for (int i = 0; i < symbols.Length; i++)
                symbols[i] = symbols[i].Trim();

            return symbols.ToList();
        }

        private static SgStatus GetSetting(List<string> list)
        {
            // Find "Setting"
            string infoLine = list.Find(line => line.Contains("Setting"));

            if (infoLine == null)
                return SgStatus.Unknown;

            // Split line at ':'
            string[] split = infoLine.Split(':');

            // Split part is expected to have index 1 providing the value
            if (split.Length < 2)
                return SgStatus.Unknown;

            // Matching is exact and case-sensitive. Anything other than these two words becomes
            // Unknown, which GetStandard never selects.
            switch (split[1].Trim())
            {
                case "Standard":
                    return SgStatus.Standard;
                case "Non-standard":
                    return SgStatus.Nonstandard;
                default:
                    return SgStatus.Unknown;
            }
        }

        private static RhSetting GetRhSetting(List<string> list)
        {
            // Find "R/H setting"
            string infoLine = list.Find(line => line.Contains("R/H setting"));

            if (infoLine == null)
                return RhSetting.None;

            // Split line at ':'
            string[] split = infoLine.Split(':');

            // Split part is expected to have index 1 providing the value
            if (split.Length < 2)
                return RhSetting.None;

            // Anything else, including a missing line, becomes None.
            switch (split[1].Trim())
            {
                case "Hexagonal":
                    return RhSetting.Hexagonal;
                case "Rhombohedral":
                    return RhSetting.Rhombohedral;
                default:
                    return RhSetting.None;
            }
        }

        /// <summary>
        /// A missing line and an unparsable value both give 0, which is what a ":0" suffix would
        /// select.
        /// </summary>
        private static int GetOrigin(List<string> list)
        {
            // Find "Origin"
            string infoLine = list.Find(line => line.Contains("Origin"));

            if (infoLine == null)
                return 0;

            // Split line at ':'
            string[] split = infoLine.Split(':');

            // Split part is expected to have index 1 providing the value
            if (split.Length < 2)
                return 0;

            int value;
            int.TryParse(split[1].Trim(), out value);
            return value;
        }

        /// <summary>
        /// Every line after the "Symmetry operations" header is treated as an operation. Lines with
        /// fewer than two commas are skipped, and any parts after the third are ignored.
        /// </summary>
        private static List<SymmetryOperation> GetSymmetryOperations(List<string> list)
        {
            int operationsLineNumber = list.FindIndex(line => line.Contains("Symmetry operations"));

            if (operationsLineNumber == -1)
                return new List<SymmetryOperation>();

            List<SymmetryOperation> operations = new List<SymmetryOperation>();

            // The symmetry operations section begins after the line "Symmetry operations" so start
            // looping from the line after that
            for (int i = operationsLineNumber + 1; i < list.Count; i++)
            {
                string[] split = list[i].Split(',');

                // Each symmetry operation should contain the x, y and z operations so there is no
                // point adding operations with less than 3 parts
                if (split.Length < 3)
                    continue;

                // The stored text is rebuilt from the operation's double-precision matrix instead
                // of being copied from the file. The cache keys and the IsIdentity test therefore
                // see that form.
                operations.Add(
                    new SymmetryOperation()
                    { 
                        x = split[0].Trim(),
                        y = split[1].Trim(),
                        z = split[2].Trim()
                    }.GetStandardized());
            }

            return operations;
        }
    }
}
