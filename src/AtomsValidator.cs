/*
 * Cleans a list of atoms and reports each problem as a diagnostic. It accepts either ready Atom
 * objects or raw atom records whose fractional coordinates may be missing. Both entry points work
 * on clones and run the same steps in order: symbol and label repair, then removal of duplicates
 * by label, then removal of duplicates by position through the deduplicator, then a report of
 * shared positions. The result turns false only when no atoms are left, either at the start or
 * after the identity steps. SetCartesianCoord must be set before either position filter is
 * enabled, and SymmetryOperations must also be set before the symmetry filter is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace checkCIF_DFT {
    internal class AtomsValidator {
        /// <summary>
        /// A null value makes the symmetry position filter throw. An empty list only produces a
        /// warning, and that filter is skipped.
        /// </summary>
        public List<SymmetryOperation> SymmetryOperations { get; set; }
        public AtomsFilterConfig AtomsFilterConfig { get; set; } = new AtomsFilterConfig();
        /// <summary>
        /// Fills an atom's Cartesian coordinates from its fractional ones. Both position filters
        /// throw if it is null when they run.
        /// </summary>
        public System.Action<Atom> SetCartesianCoord { get; set; }
        private readonly AtomDeduplicator deduplicator = new AtomDeduplicator();

        // Coordinates closer than this are treated as the same position.
        private const float SharedPositionTolerance = 0.0001f;

        /// <summary>
        /// On a null or empty input this returns false and leaves atomsNew empty. Otherwise every
        /// removal and every label or symbol edit acts on the cloned list.
        /// </summary>
        public bool ValidateAtoms(List<Atom> atoms, out List<Atom> atomsNew, DiagnosticCollector collector = null) {
            atomsNew = new List<Atom>();
            bool status = true;
            // This check runs before cloning because CloneList returns null for a null list.
            if(!(status &= ValidateAtomExistency(atoms, collector))) {
                return false;
            }
            atomsNew = CloneList(atoms);
            status &= ValidateSymbolsAndLabels(atomsNew, collector);
            // The check runs again because the identity steps can remove every atom.
            if(!(status &= ValidateAtomExistency(atomsNew, collector))) {
                return false;
            }
            // The position filters and the shared-position report only add diagnostics or remove
            // atoms. They never change the returned status.
            ApplyPositionBasedFilters(atomsNew, collector);
            CheckSharedPositions(atomsNew, collector);
            return status;
        }

        /// <summary>
        /// The record type must supply identity, nullable fractional coordinates and its own Clone.
        /// The records are converted to Atom objects only after they have been cleaned.
        /// </summary>
        public bool ValidateAtomData<TAtomData>(
            List<TAtomData> cifAtoms,
            out List<Atom> atoms,
            DiagnosticCollector collector = null)where TAtomData : class, IAtomData, ICloneable<TAtomData> {

            atoms = new List<Atom>();
            bool status = true;
            if(!(status &= ValidateAtomExistency(cifAtoms, collector))) {
                return false;
            }

            List<TAtomData> cifAtomsNew = CloneList(cifAtoms);
            status &= ValidateSymbolsAndLabels(cifAtomsNew, collector);
            // Records with a missing coordinate must be removed before CreateAtomsFromData runs.
            // Casting an empty nullable to float throws InvalidOperationException.
            status &= TryValidateCoordinates(cifAtomsNew, collector);
            if(!(status &= ValidateAtomExistency(cifAtomsNew, collector))) {
                return false;
            }

            List<Atom> atomsNew = CreateAtomsFromData(cifAtomsNew);
            ApplyPositionBasedFilters(atomsNew, collector);
            CheckSharedPositions(atomsNew, collector);

            // The out list is replaced only here, so both early false returns leave it empty.
            atoms = atomsNew; //return filtered atoms

            return status;
        }


        /// <summary>
        /// A generic element type lets this check serve both raw records and Atom lists.
        /// </summary>
        private bool ValidateAtomExistency<T>(List<T> atoms, DiagnosticCollector collector) {
            if(atoms == null || atoms.Count == 0) {
                string code = "ATOMS.NO_ATOMS_FOUND";
                string message = "No atom data found!";
                AddDiagnostic(code, message, DiagnosticSeverity.Error, collector);
                return false;
            }
            return true;
        }

        private bool CheckUnidentifiable<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom : IAtomIdentity {
            bool status = true;
            // The loop walks backwards so that RemoveAt does not shift atoms that are still to be
            // visited.
            for(int i = atoms.Count - 1; i >= 0; i--) {
                if(string.IsNullOrWhiteSpace(atoms[i].Label) && string.IsNullOrWhiteSpace(atoms[i].Symbol)) {
                    string code = "ATOMS.UNIDENTIFIABLE_ATOM_FOUND";
                    string message = "Encountered an atom missing both symbol and label! The atom was skipped.";
                    AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
                    atoms.RemoveAt(i);
                }
            }
            return status;
        }

        /// <summary>
        /// The order matters. Ion charges are stripped first so the dictionary lookup sees plain
        /// letters. Atoms with no identity go next, so every atom still lacking a symbol has a
        /// non-blank label to derive one from. Labels are regenerated last, because they are built
        /// from the symbols.
        /// </summary>
        private bool ValidateSymbolsAndLabels<TAtomIdentity>(List<TAtomIdentity> atoms, DiagnosticCollector collector) where TAtomIdentity: class, IAtomIdentity {
            bool status = true;
            AdjustIons(atoms);
            status &= CheckUnidentifiable(atoms,  collector);
            status &= ValidateAndAdjustSymbols(atoms, collector);
            if(!AreAllSymbolsPresent(atoms)) {
                status &= TryCreateAndAssignSymbolsFromLabels(atoms, collector);
            }

            // The label filters rely on labels written in the input, so they run only when every
            // label is present and unique.
            var labelsMissingOrDuplicated = !AreAllLabelsPresent(atoms) || !AreAllLabelsUnique(atoms);
            if(labelsMissingOrDuplicated) {
                ReportRegeneratedLabels(atoms, collector);
                CreateAndAssignLabelsFromSymbols(atoms);
            } else {
                ApplyLabelBasedFilters(atoms, collector);
            }
            return status;
        }

        private bool AreAllSymbolsPresent<TAtom>(List<TAtom> atoms) where TAtom : IAtomIdentity {
            return !atoms.Exists(a => a.Symbol == null || string.IsNullOrWhiteSpace(a.Symbol));
        }

        /// <summary>
        /// Only atoms with a blank symbol are touched. Atoms whose label yields no symbol are
        /// removed, and TryCreateSymbolFromLabel reports each one.
        /// </summary>
        private bool TryCreateAndAssignSymbolsFromLabels<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom: class, IAtomIdentity {
            bool status = true;
            for(int i = atoms.Count - 1; i >= 0; i--) {
                if(string.IsNullOrWhiteSpace(atoms[i].Symbol)) {
                    if(TryCreateSymbolFromLabel(atoms[i].Label, out string symbol, collector)) {
                        atoms[i].Symbol = symbol;
                    } else {
                        atoms.RemoveAt(i);
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// The two-character prefix is tried before the one-character prefix. If "Cl" is a
        /// dictionary key, the label "Cl1" gives "Cl" before "C" is ever tried.
        /// </summary>
        private bool TryCreateSymbolFromLabel(string label, out string symbol, DiagnosticCollector collector) {
            symbol = null;
            if(label.Length >= 2) {
                TryFindSymbolInDatabase(label.Substring(0, 2), out symbol);
            }
            // The single letter is tried only when the two-letter prefix matched nothing.
            if(symbol == null && label.Length >= 1) {
                TryFindSymbolInDatabase(label.Substring(0, 1), out symbol);
            }

            // A label starting with "D" followed by a letter is not taken as deuterium.
            if(symbol == "D" && label.Length >= 2 && char.IsLetter(label[1])) {
                // This is reached only when the first two letters did not form a dictionary key.
                // Labels whose prefix is a known two-letter symbol are unaffected.
                symbol = null;
            }

            if(symbol == null) {
                string code = "ATOMS.UNABLE_TO_CREATE_ATOM_SYMBOL_FROM_LABEL";
                string message = "Unable to create a symbol for atom with the label \"" + label + "\"! The atom was skipped.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Numbers come from list position, not from a count per element. The symbols C, O, C
        /// become "C1", "O2", "C3".
        /// </summary>
        private void CreateAndAssignLabelsFromSymbols<TAtom>(List<TAtom> atoms) where TAtom : class, IAtomIdentity {
            for(int i = 0; i < atoms.Count; i++) {
                atoms[i].Label = $"{atoms[i].Symbol}{i + 1}";
            }
        }


        private bool AreAllLabelsPresent<TAtom>(List<TAtom> atoms) where TAtom : IAtomIdentity {
            return !atoms.Exists(a => a.Label == null || string.IsNullOrWhiteSpace(a.Label));
        }

        /// <summary>
        /// The || in ValidateSymbolsAndLabels short-circuits, so this runs only when every label is
        /// present.
        /// </summary>
        private bool AreAllLabelsUnique<TAtom>(List<TAtom> atoms) where TAtom : IAtomIdentity {
            var set = new HashSet<string>();
            for(int i = 0; i < atoms.Count; i++) {
                if(!set.Add(atoms[i].Label)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each duplicated label is listed once. Three atoms labelled "A" give one entry, "A". When
        /// more than five labels repeat, only the first five are named, followed by ", ...".
        /// </summary>
        private void ReportRegeneratedLabels<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom : IAtomIdentity {
            int missingLabels = 0;
            var seenLabels = new HashSet<string>();
            var duplicateLabels = new List<string>();
            for(int i = 0; i < atoms.Count; i++) {
                string label = atoms[i].Label;
                if(string.IsNullOrWhiteSpace(label)) {
                    missingLabels++;
                } else if (!seenLabels.Add(label) && !duplicateLabels.Contains(label)) {
                    duplicateLabels.Add(label);
                }
            }

            if(missingLabels > 0) {
                string code = "ATOMS.MISSING_LABELS_REGENERATED";
                string message = missingLabels + " atom(s) without a label found! "
                    + "All atom labels were regenerated from the element symbols and label-based atom filters were not applied.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
            }

            if(duplicateLabels.Count > 0) {
                string listed = string.Join(", ", duplicateLabels.Take(5));
                if(duplicateLabels.Count > 5) {
                    listed += ", ...";
                }
                string code = "ATOMS.DUPLICATE_LABELS_REGENERATED";
                string message = "Duplicate atom labels found (" + listed + ")! "
                    + "All atom labels were regenerated from the element symbols and label-based atom filters were not applied.";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
            }
        }


        /// <summary>
        /// A known symbol is replaced by the dictionary's elementSymbol, which may differ from the
        /// key that matched. Blank symbols are left for TryCreateSymbolFromLabel.
        /// </summary>
        private bool ValidateAndAdjustSymbols<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom: class, IAtomIdentity {
            bool status = true;
            for(int i = atoms.Count - 1; i >= 0; i--) {
                if(!string.IsNullOrWhiteSpace(atoms[i].Symbol)) {
                    if(ElementProperties.ElementDictionary.TryGetValue(atoms[i].Symbol, out var elementData)) {
                        atoms[i].Symbol = elementData.elementSymbol;
                    } else {
                        string code = "ATOMS.INVALID_ATOM_SYMBOL_FOUND";
                        string message = "An atom with an invalid symbol \"" + atoms[i].Symbol + "\" was found! The atom was skipped.";
                        AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
                        atoms.RemoveAt(i);
                    }
                }
            }
            return status;
        }

        private bool TryFindSymbolInDatabase(string line, out string symbol) {
            symbol = null;
            if(ElementProperties.ElementDictionary.TryGetValue(line, out ElementData element)) {
                symbol = element.elementSymbol;
                return true;
            }
            return false;
        }

        /// <summary>
        /// "Fe3+" becomes "Fe" and "O2-" becomes "O". A symbol made only of non-letters becomes
        /// empty and is later treated as missing.
        /// </summary>
        private void AdjustIons<TAtom>(List<TAtom> atoms) where TAtom : class, IAtomIdentity {
            // removes from the symbol all characters that are not letters, like digits and '+' or '-'
            for (int i = 0; i < atoms.Count; ++i) {
                if (!string.IsNullOrWhiteSpace(atoms[i].Symbol)) {
                    char[] validCharacters = Array.FindAll(atoms[i].Symbol.ToArray(), c => (char.IsLetter(c)));
                    atoms[i].Symbol = new string(validCharacters);
                }
            }
        }

        /// <summary>
        /// An atom is removed if any of its three coordinates is null. In the message, the missing
        /// values print as blanks.
        /// </summary>
        private bool TryValidateCoordinates<TAtomData>(List<TAtomData> atomData, DiagnosticCollector collector) where TAtomData: IAtomData {
            bool status = true;
            for(int i = atomData.Count - 1; i >= 0; i--) {
                var a = atomData[i];
                if(!a.FractX.HasValue || !a.FractY.HasValue || !a.FractZ.HasValue) {
                    string code = "ATOMS.INCOMPLETE_ATOM_COORDINATES_FOUND";
                    string message = $"An atom with incomplete coordinates \"{atomData[i].FractX} {atomData[i].FractY} {atomData[i].FractZ}\" was found! The atom was skipped.";
                    AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
                    atomData.RemoveAt(i);
                }
            }
            return status;
        }

        /// <summary>
        /// The three filters run in this order, and each one sees only the atoms kept by the
        /// previous one.
        /// </summary>
        private void ApplyLabelBasedFilters<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom : IAtomIdentity {
            if(AtomsFilterConfig.FilterDisorderedAtomsByLabel) {
                ApplyDisorderFilterLabels(atoms, collector);
            }

            if(AtomsFilterConfig.FilterEquivalentAtomsByLabel) {
                ApplyEquivalentFilterLabels(atoms, collector);
            }

            if(AtomsFilterConfig.FilterSymmetricalAtomsByLabel) {
                ApplySymmetricalFilterLabels(atoms, collector);
            }
        }

        private void ApplyDisorderFilterLabels<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom : IAtomIdentity {
            // A "?" anywhere in the label counts, not only at the end.
            var disordered = atoms.Where(atom => atom.Label.Contains("?")).Select(atom => atom.Label).ToList();
            atoms.RemoveAll(atom => atom.Label.Contains("?"));
            AddRemovedAtomsWarning("ATOMS.ATOMS_REMOVED_BY_DISORDER_LABEL_FILTER",
                "treated as disordered by label (\"?\")", disordered, collector);
        }

        private void ApplyEquivalentFilterLabels<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom : IAtomIdentity {
            var equivalent = atoms.Where(atom => atom.Label.Contains("*")).Select(atom => atom.Label).ToList();
            atoms.RemoveAll(atom => atom.Label.Contains("*"));
            AddRemovedAtomsWarning("ATOMS.ATOMS_REMOVED_BY_EQUIVALENT_LABEL_FILTER",
                "treated as equivalent copies by label (\"*\")", equivalent, collector);
        }

        /// <summary>
        /// Atom j is dropped as a copy of atom i when its label is i's label plus a non-empty
        /// suffix containing no digit, and it holds no "*" or "?". "C1A" is removed as a copy of
        /// "C1", but "C12" is kept. Atoms already marked are skipped as bases. Removal waits until
        /// the scan ends so that indices stay valid.
        /// </summary>
        private void ApplySymmetricalFilterLabels<TAtom>(List<TAtom> atoms, DiagnosticCollector collector) where TAtom : IAtomIdentity {
            bool[] isRemoved = new bool[atoms.Count];
            var symmetrical = new List<string>();
            for(int i = 0; i < atoms.Count; ++i) {
                if(isRemoved[i]) continue;

                for(int j = 0; j < atoms.Count; ++j) {
                    if(i == j || isRemoved[j]) continue;

                    bool startsWithI = atoms[j].Label.StartsWith(atoms[i].Label, StringComparison.Ordinal);
                    // The suffix is left empty when the labels share no prefix. Then startsWithI
                    // already blocks removal.
                    char[] diff = startsWithI ? atoms[j].Label.Substring(atoms[i].Label.Length).ToArray() : new char[] { };
                    bool diffNotDigits = !Array.Exists(diff, c => char.IsDigit(c));
                    if(startsWithI && !atoms[j].Label.Contains("*") && !atoms[j].Label.Contains("?") && diff.Length != 0 && diffNotDigits) {
                        isRemoved[j] = true;
                        symmetrical.Add(atoms[j].Label + " (copy of " + atoms[i].Label + ")");
                    }
                }
            }

            for(int i = atoms.Count - 1; i >= 0; --i) {
                if(isRemoved[i]) {
                    atoms.RemoveAt(i);
                }
            }
            AddRemovedAtomsWarning("ATOMS.ATOMS_REMOVED_BY_SYMMETRY_LABEL_FILTER",
                "treated as symmetry copies by label", symmetrical, collector);
        }

        /// <summary>
        /// The equivalent filter runs before the symmetrical one, so symmetry matching sees atoms
        /// already freed of lattice duplicates.
        /// </summary>
        private void ApplyPositionBasedFilters(List<Atom> atoms, DiagnosticCollector collector) {
            if(AtomsFilterConfig.FilterEquivalentAtoms) {
                ApplyEquivalentFilter(atoms, collector);
            }

            if(AtomsFilterConfig.FilterSymmetricalAtoms) {
                ApplySymmetricalFilter(atoms, collector);
            }
        }

        private void ApplyEquivalentFilter(List<Atom> atoms, DiagnosticCollector collector) {
            if(SetCartesianCoord == null) {
                throw new System.InvalidOperationException("SetCartesian must be set before applying the equivalent atoms filter.");
            }
            // The deduplicator receives this map. Its entries are read as removed atom to kept
            // atom.
            var removed = new Dictionary<Atom, Atom>();
            deduplicator.RemoveDuplicatesPeriodic(atoms, AtomsFilterConfig.DistanceTolerance, SetCartesianCoord, removed);
            AddRemovedAtomsWarning("ATOMS.ATOMS_REMOVED_BY_EQUIVALENT_POSITION_FILTER",
                "at lattice-equivalent positions", FormatRemovedCopies(removed), collector);
        }

        private void ApplySymmetricalFilter(List<Atom> atoms, DiagnosticCollector collector) {
            if(SymmetryOperations == null) {
                throw new System.InvalidOperationException("SymmetryOperations must be set before applying the symmetrical atoms filter.");
            }
            // An empty operation list only gives a warning, while a null list throws above.
            if(SymmetryOperations.Count == 0) {
                string code = "ATOMS.UNABLE_TO_APPLY_SYMMETRY_ATOMS_FILTER";
                string message = "Unable to apply symmetrical atoms filter due to symmetry operations missing!";
                AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
            } else {
                if(SetCartesianCoord == null) {
                    throw new System.InvalidOperationException("SetCartesian must be set before applying the symmetrical atoms filter.");
                }
                var removed = new Dictionary<Atom, Atom>();
                deduplicator.RemoveDuplicatesSymmetrical(atoms, AtomsFilterConfig.DistanceTolerance, SymmetryOperations, SetCartesianCoord, removed);
                AddRemovedAtomsWarning("ATOMS.ATOMS_REMOVED_BY_SYMMETRY_POSITION_FILTER",
                    "at symmetry-equivalent positions", FormatRemovedCopies(removed), collector);
            }
        }

        /// <summary>
        /// Each pair becomes text such as "C5 (copy of C1)", where the key is the removed atom and
        /// the value is the kept one.
        /// </summary>
        private List<string> FormatRemovedCopies(Dictionary<Atom, Atom> removedToKept) {
            return removedToKept.Select(pair => pair.Key.Label + " (copy of " + pair.Value.Label + ")").ToList();
        }

        /// <summary>
        /// Nothing is reported for an empty list. Otherwise the count line comes first, then one
        /// line for each removal.
        /// </summary>
        private void AddRemovedAtomsWarning(string code, string reason, List<string> removals, DiagnosticCollector collector) {
            if(removals.Count == 0) {
                return;
            }
            string message = string.Format("Removed {0} atom(s) {1}:", removals.Count, reason)
                + System.Environment.NewLine + string.Join(System.Environment.NewLine, removals);
            AddDiagnostic(code, message, DiagnosticSeverity.Warning, collector);
        }

        /// <summary>
        /// A null list gives null, and the caller must check for that. Otherwise each element is
        /// replaced by its own Clone.
        /// </summary>
        private List<T> CloneList<T>(List<T> list) where T : ICloneable<T> {
            if(list == null) {
                return null;
            }

            var cloned = new List<T>();
            for(int i = 0; i < list.Count; i++) {
                cloned.Add(list[i].Clone());
            }
            return cloned;
        }

        /// <summary>
        /// Reports atoms that are not symmetry related yet sit at (almozt) the same position
        /// (fractional coordinates), a mixed occupancy/disorder situation that the program does
        /// not support, so bonds, angles and label comparison become unreliable.
        /// </summary>
        private void CheckSharedPositions(List<Atom> atoms, DiagnosticCollector collector) {
            // The grouping is greedy. Each ungrouped atom starts a group and collects later atoms
            // near that atom itself, not near other members. Distances are fractional and are
            // taken as they stand, with no periodic wrap.
            bool[] grouped = new bool[atoms.Count];
            var groups = new List<string>();
            for(int i = 0; i < atoms.Count; i++) {
                if(grouped[i]) continue;

                var group = new List<string> { atoms[i].Label };
                for(int j = i + 1; j < atoms.Count; j++) {
                    if(grouped[j]) continue;
                    // Squared values are compared to avoid a square root. A tolerance of 0.0001
                    // becomes 1e-8.
                    if(Vector3.DistanceSquared(atoms[i].CoordFract, atoms[j].CoordFract) <= SharedPositionTolerance * SharedPositionTolerance) {
                        grouped[j] = true;
                        group.Add(atoms[j].Label);
                    }
                }

                // Lone atoms are not reported. A group such as "Fe1, Ni1" becomes one line of the
                // message.
                if(group.Count > 1) {
                    groups.Add(string.Join(", ", group));
                }
            }

            if(groups.Count == 0) {
                return;
            }

            string message = string.Format("Found {0} position(s) shared by several atoms (mixed occupancy or disorder,", groups.Count)
                + " not supported; bonds, angles and comparisons involving them are unreliable):" + System.Environment.NewLine
                + string.Join(System.Environment.NewLine, groups);
            AddDiagnostic("ATOMS.SHARED_ATOM_POSITIONS_FOUND", message, DiagnosticSeverity.Warning, collector);
        }

        /// <summary>
        /// Only the label, symbol and fractional coordinates are copied. The Cartesian coordinates
        /// are not set here.
        /// </summary>
        private List<Atom> CreateAtomsFromData<TAtomData>(List<TAtomData> atomData) where TAtomData : IAtomData {
            var atoms = new List<Atom>();
            for(int i = 0; i < atomData.Count; i++) {
                var atom = new Atom();
                atom.Label = atomData[i].Label;
                atom.Symbol = atomData[i].Symbol;
                atom.CoordFract = new Vector3(
                    x: (float)atomData[i].FractX,
                    y: (float)atomData[i].FractY,
                    z: (float)atomData[i].FractZ
                );
                atoms.Add(atom);
            }
            return atoms;
        }

        /// <summary>
        /// With no collector, the diagnostic is dropped. Every diagnostic from this class uses
        /// DiagnosticCategory.None.
        /// </summary>
        private void AddDiagnostic(string code, string message, DiagnosticSeverity severity, DiagnosticCollector collector) {
            if(collector == null) {
                return;
            }
            var diagnostic = new Diagnostic(code, message, severity, DiagnosticCategory.None);
            collector.Add(diagnostic);
        }
    }
}
