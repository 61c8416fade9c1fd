/*
 * Resolves a space group from whatever identifying data is available, trying sources in a fixed
 * order: parsed symmetry operations, then the Hall symbol, then Hermann–Mauguin symbols, then the
 * international number. Both public TryFindMatch overloads reduce their input to these fields and
 * pass them to the private TryFindMatch, which stops at the first source that gives a result. Raw
 * string operations are first parsed into SymmetryOperation values and compared with the second
 * operation list the data may carry. Lookups go through SgDatabaseSearcher. Failed and fallback
 * steps record diagnostics through AddDiagnostic, which does nothing when the collector is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;

namespace checkCIF_DFT
{
    /// <summary>
    /// Contains functions for validating the space group.
    /// </summary>
    internal class SpaceGroupValidator
    {
        #region Public Methods

        /// <summary>
        /// Re-resolves an existing SpaceGroup from its own fields. Because operations are tried
        /// first, a group with at least one operation always resolves from them.
        /// </summary>
        public bool TryFindMatch(SpaceGroup spaceGroup, out SpaceGroup match, DiagnosticCollector collector = null)
        {
            int sgNumber = spaceGroup.IntNumber;
            string hall = spaceGroup.HallSymbol;
            List<string> fullHm = spaceGroup.HmSymbolsFull;
            List<string> shortHm = spaceGroup.HmSymbolsShort;
            List<SymmetryOperation> symmetryOps = spaceGroup.SymmetryOperations;

            return TryFindMatch(sgNumber, fullHm, shortHm, hall, symmetryOps, out match, collector);
        }

        /// <summary>
        /// Tries to find the most accurate space group match from the given data.
        /// </summary>
        /// <returns><see langword="true"/> if a space group match was found, otherwise <see langword="false"/>.</returns>
        public bool TryFindMatch(ISpaceGroupData spaceGroupData, out SpaceGroup match, DiagnosticCollector collector = null)
        {
            // A missing number becomes -1, which IsValidSgNumber rejects, so the number fallback
            // cannot succeed for it.
            int sgNumber = spaceGroupData.NumberInternational ?? -1;
            string hall = spaceGroupData.SymbolHall;
            // The single H-M symbol is treated as a full symbol, and no short symbols are
            // supplied.
            List<string> hmFull = spaceGroupData.SymbolHermannMauguin == null ? null : new List<string>() { spaceGroupData.SymbolHermannMauguin };
            List<string> hmShort = null;
            // A single unparsable operation discards the whole list, which moves matching on to
            // the symbol and number fallbacks.
            if (!TryConstructSymmetryOperations(spaceGroupData.SymmetryOperations, out var symmetryOps, collector))
                symmetryOps = null;

            // Runs after parsing so that it compares against the operations that were actually
            // chosen. It returns early when either list is null.
            CheckIgnoredSymmetryOperations(symmetryOps, spaceGroupData.IgnoredSymmetryOperations, collector);

            return TryFindMatch(sgNumber, hmFull, hmShort, hall, symmetryOps, out match, collector);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true whenever at least one symmetry operation is present, even if none matches
        /// the database, because an unknown group is then built from them. It returns false only
        /// after every source fails, and in that case match is SpaceGroup.Unknown().
        /// </summary>
        private bool TryFindMatch(int sgNumber, List<string> hmSymbolsFull, List<string> hmSymbolsShort, string hallSymbol, List<SymmetryOperation> symmetryOperations, out SpaceGroup match, DiagnosticCollector collector = null)
        {
            match = null;

            if (symmetryOperations != null
                && symmetryOperations.Count > 0)
            {
                if (ValidateSymmetryOperations(symmetryOperations, out match, collector))
                {
                    return true;
                }
                else
                {
                    match = GetUnrecognizedSpaceGroup(symmetryOperations, collector);
                    return true;
                }
            }

            // The Hall symbol is tried before any H-M symbol. A failed Hall lookup adds a warning
            // and falls through.
            if (!string.IsNullOrWhiteSpace(hallSymbol)
                && ValidateHallSymbol(hallSymbol, out match, collector))
            {
                return true;
            }

            List<string> hmSymbols = new List<string>();
            if (hmSymbolsFull != null) hmSymbols.AddRange(hmSymbolsFull);
            if (hmSymbolsShort != null) hmSymbols.AddRange(hmSymbolsShort);

            if (hmSymbols.Count > 0)
            {
                // Full symbols come before short ones, and each unrecognized symbol adds its own
                // warning before the next one is tried.
                for (int i = 0; i < hmSymbols.Count; i++)
                {
                    if (ValidateHmSymbol(hmSymbols[i], out match, collector))
                    {
                        return true;
                    }
                }
            }

            if (TryGetStandardSpaceGroup(sgNumber, out match, collector))
            {
                return true;
            }
            else
            {
                match = SpaceGroup.Unknown();
                string code = "SPACE_GROUP.SPACE_GROUP_NOT_FOUND";
                string message = $"No space group could be found!";
                AddDiagnostic(code, message, DiagnosticSeverity.Error, collector);

                return false;
            }
        }

        /// <summary>
        /// All or nothing: the first string that fails to parse adds a warning and yields a null
        /// list, even if earlier strings parsed. A null input returns false without a diagnostic,
        /// and an empty input returns true with an empty list.
        /// </summary>
        private bool TryConstructSymmetryOperations(List<string> symOpStrs, out List<SymmetryOperation> result, DiagnosticCollector collector)
        {
            if (symOpStrs == null)
            {
                result = null;
                return false;
            }

            result = new List<SymmetryOperation>();
            for (int i = 0; i < symOpStrs.Count; i++)
            {
                if (TryConstructSymmetryOperation(symOpStrs[i], out var symOp))
                {
                    result.Add(symOp);
                }
                else
                {
                    string code = "SPACE_GROUP.INVALID_SYMMETRY_OPERATION_FOUND";
                    string message = $"Unable to parse the symmetry operation \"{symOpStrs[i]}\"!";
                    AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);

                    result = null;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Empty pieces between commas are dropped, and whitespace is removed inside each piece.
        /// For example, " -X, y+1/2 ,z" gives -X, y+1/2 and z, which pass the character check and
        /// are lower-cased to -x, y+1/2 and z before GetStandardized runs.
        /// </summary>
        private bool TryConstructSymmetryOperation(string line, out SymmetryOperation symOp)
        {
            symOp = default;

            if (string.IsNullOrWhiteSpace(line))
                return false;

            var symComps = line
                .Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(s => new string(s.Where(c => !char.IsWhiteSpace(c)).ToArray()))
                .ToArray();

            if (symComps.Length != 3)
                return false;

            for (int i = 0; i < symComps.Length; i++)
            {
                if (!LooksLikeValidSymmetryComponent(symComps[i]))
                    return false;
            }

            symOp = new SymmetryOperation()
            {
                x = symComps[0].ToLower(),
                y = symComps[1].ToLower(),
                z = symComps[2].ToLower()
            };
            symOp = symOp.GetStandardized();

            return true;
        }

        /// <summary>
        /// Checks only which characters appear, not how they are arranged. Digits, + - . / and x, y
        /// or z in either case are accepted.
        /// </summary>
        private bool LooksLikeValidSymmetryComponent(string component)
        {
            for (int i = 0; i < component.Length; i++)
            {
                if (char.IsDigit(component[i])) continue;

                switch (char.ToLowerInvariant(component[i]))
                {
                    case '+':
                    case '-':
                    case '.':
                    case '/':
                    case 'x':
                    case 'y':
                    case 'z':
                        continue;
                    default:
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Compares the two lists as sets of matrices, so order and duplicates do not matter and
        /// matrices must be exactly equal. If the ignored list does not parse, the lists count as
        /// different. Parsing here gets a null collector, so its own parse warnings are not
        /// reported.
        /// </summary>
        private void CheckIgnoredSymmetryOperations(List<SymmetryOperation> usedOperations, List<string> ignoredOpStrs, DiagnosticCollector collector)
        {
            if (usedOperations == null || ignoredOpStrs == null)
                return;

            bool opsSame = TryConstructSymmetryOperations(ignoredOpStrs, out var ignoredOps, null);
            if (opsSame)
            {
                var usedOpMatrices = new HashSet<Matrix4x4>(usedOperations.Select(op => op.GetMatrix()));
                var ignoredOpMatrices = new HashSet<Matrix4x4>(ignoredOps.Select(op => op.GetMatrix()));
                opsSame = usedOpMatrices.SetEquals(ignoredOpMatrices);
            }

            if (opsSame)
                return;

            string code = "SPACE_GROUP.SYMMETRY_OPERATION_LISTS_DISAGREE";
            string message = "The file gives two different lists of symmetry operations. " +
                $"\"_space_group_symop_operation_xyz\" ({usedOperations.Count} operations) was used, " +
                $"\"_symmetry_equiv_pos_as_xyz\" ({ignoredOpStrs.Count} operations) was ignored.";
            AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
        }

        #region Validation Functions

        /// <summary>
        /// The international tables number space groups from 1 to 230 inclusive.
        /// </summary>
        private bool IsValidSgNumber(int spaceGroupNumber)
        {
            return spaceGroupNumber >= 1 && spaceGroupNumber <= 230;
        }

        private bool ValidateHmSymbol(string spaceGroupNameHm, out SpaceGroup spaceGroup, DiagnosticCollector collector)
        {
            if (SgDatabaseSearcher.TryFindMatchByHm(spaceGroupNameHm, out spaceGroup))
            {
                return true;
            }
            else
            {
                string code = "SPACE_GROUP.UNRECOGNIZED_SYMBOL_HM";
                string message = $"Space group symbol in H-M notation \"{spaceGroupNameHm}\" could not be recognized.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);

                return false;
            }
        }

        private bool ValidateHallSymbol(string spaceGroupNameHall, out SpaceGroup result, DiagnosticCollector collector)
        {
            if (SgDatabaseSearcher.TryFindMatchByHall(spaceGroupNameHall, out result))
            {
                return true;
            }
            else
            {
                string code = "SPACE_GROUP.UNRECOGNIZED_SYMBOL_HALL";
                string message = $"Space group symbol in Hall notation \"{spaceGroupNameHall}\" could not be recognized.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);

                return false;
            }
        }

        /// <summary>
        /// The unrecognized operations are formatted into the message only when a collector exists,
        /// one operation per line.
        /// </summary>
        private bool ValidateSymmetryOperations(List<SymmetryOperation> symmetryOperations, out SpaceGroup spaceGroup, DiagnosticCollector collector)
        {
            if (SgDatabaseSearcher.FindMatchBySymmetry(symmetryOperations, out spaceGroup))
            {
                return true;
            }
            else
            {
                if (collector != null)
                {
                    string code = "SPACE_GROUP.UNRECOGNIZED_SYMMETRY_OPERATIONS";
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine("The given symmetry operations could not be recognized:");
                    for (int i = 0; i < symmetryOperations.Count; i++)
                    {
                        builder.AppendLine(symmetryOperations[i].GetString(","));
                    }
                    string message = builder.ToString();
                    AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
                }

                return false;
            }
        }

        /// <summary>
        /// Builds a placeholder group from the given operations and warns that the group was not
        /// identified.
        /// </summary>
        private SpaceGroup GetUnrecognizedSpaceGroup(List<SymmetryOperation> symmetryOps, DiagnosticCollector collector)
        {
            SpaceGroup result = SpaceGroup.Unknown(symmetryOps);

            if (collector != null)
            {
                string code = "SPACE_GROUP.UNKNOWN_SPACE_GROUP_WITH_SYMMETRY_CONSTRUCTED";
                string message = $"An unknown space group with the provided symmetry operations was constructed.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
            }

            return result;
        }

        /// <summary>
        /// Warns even on success, because the result rests on the number alone. An out-of-range
        /// number sets spaceGroup to null and returns false.
        /// </summary>
        private bool TryGetStandardSpaceGroup(int spaceGroupNumber, out SpaceGroup spaceGroup, DiagnosticCollector collector)
        {
            if (IsValidSgNumber(spaceGroupNumber))
            {
                spaceGroup = SpaceGroup.GetStandard(spaceGroupNumber);

                string code = "SPACE_GROUP.STANDARD_SPACE_GROUP_USED";
                string message = $"The standard space group with the number {spaceGroupNumber} was assigned, because no other information was recognized.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);

                return true;
            }
            else
            {
                spaceGroup = null;

                string code = "SPACE_GROUP.INVALID_SPACE_GROUP_NUMBER";
                string message = $"An invalid space group number \"{spaceGroupNumber}\" was found.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);

                return false;
            }
        }

        /// <summary>
        /// Shared null check for the collector, used by every path that does not guard against null
        /// itself.
        /// </summary>
        private void AddDiagnostic(string code, string message, DiagnosticSeverity severity, DiagnosticCollector collector)
        {
            if (collector == null)
                return;

            var diagnostic = new Diagnostic(code, message, severity);
            collector.Add(diagnostic);
        }

        #endregion

        #endregion
    }
}
