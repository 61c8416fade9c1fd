/*
 * Pairs each atom of a first structure with an atom of a second one and returns the result as an
 * index array: entry i holds the position in the second structure's atom list of the atom paired
 * with atom i of the first. FindPairingIndices drives the work. It checks the configuration,
 * optionally compares atom and element counts, then tries matching by list order, by label and by
 * distance, in that order, and returns the first result that succeeds. Each failed attempt adds a
 * warning to the supplied DiagnosticCollector, and an overall failure adds an error and yields
 * null. Elements are compared through ElementProperties.GetChemicalSymbol throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace checkCIF_DFT
{
    internal class AtomPairer
    {
        /// <summary>
        /// Read on every call. Its flags choose which mechanisms run, whether counts are checked
        /// first, and which cell and solver distance pairing uses.
        /// </summary>
        private readonly AtomPairingConfig config;

        public AtomPairer(AtomPairingConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// Returns null instead of throwing when pairing fails, so callers must check for null. A
        /// solver value that the switch in TryPairByDistance does not handle still throws
        /// NotSupportedException out of this method.
        /// </summary>
        public int[] FindPairingIndices(Structure structure1, Structure structure2,
            DiagnosticCollector diagnostics)
        {
            if (!config.AttemptPairingByOrder && !config.AttemptPairingByLabels
                && !config.AttemptPairingByDistance) {
                diagnostics.Add(new Diagnostic(
                    "PAIRING.ALL_MECHANISMS_DISABLED",
                    "Cannot pair atoms: all pairing mechanisms are disabled in the configuration.",
                    DiagnosticSeverity.Error, DiagnosticCategory.AtomPairing));
                return null;
            }

            // With the check on, a count mismatch stops here. CheckAtomCompatibility has already
            // logged the error, so no mechanism is tried and no per-mechanism warnings are added.
            if (config.CheckAtomCount
                && !CheckAtomCompatibility(structure1.Atoms, structure2.Atoms, diagnostics)) {
                return null;
            }

            // The order of these three blocks sets the priority. A successful order match is
            // returned even if labels or distances would pair the atoms differently.
            if (config.AttemptPairingByOrder) {
                if (TryPairByOrder(structure1.Atoms, structure2.Atoms, out int[] indices, out string error)) {
                    return indices;
                }
                diagnostics.Add(new Diagnostic("PAIRING.BY_ORDER_FAILED", error,
                    DiagnosticSeverity.Warning, DiagnosticCategory.AtomPairing));
            }

            if (config.AttemptPairingByLabels) {
                if (TryPairByLabels(structure1.Atoms, structure2.Atoms, out int[] indices, out string error)) {
                    return indices;
                }
                diagnostics.Add(new Diagnostic("PAIRING.BY_LABELS_FAILED", error,
                    DiagnosticSeverity.Warning, DiagnosticCategory.AtomPairing));
            }

            if (config.AttemptPairingByDistance) {
                if (TryPairByDistance(structure1, structure2, out int[] indices, out string error)) {
                    return indices;
                }
                diagnostics.Add(new Diagnostic("PAIRING.BY_DISTANCE_FAILED", error,
                    DiagnosticSeverity.Warning, DiagnosticCategory.AtomPairing));
            }

            // Reached only when at least one mechanism was enabled and each enabled one failed.
            // The log then holds one warning per attempt before this error.
            diagnostics.Add(new Diagnostic("PAIRING.ALL_MECHANISMS_FAILED",
                "Cannot pair atoms: all attempted pairing mechanisms failed.",
                DiagnosticSeverity.Error, DiagnosticCategory.AtomPairing));
            return null;
        }

        /// <summary>
        /// Identity pairing. It succeeds only if both lists have the same length and the chemical
        /// symbol agrees at each position, and it then gives [0, 1, 2, ...].
        /// </summary>
        private bool TryPairByOrder(List<Atom> atoms1, List<Atom> atoms2, out int[] pairingIndices, out string error)
        {
            if (atoms1.Count != atoms2.Count) {
                error = $"Cannot pair atoms by order: atom count mismatch ({atoms1.Count} vs {atoms2.Count}).";
                pairingIndices = null;
                return false;
            }

            pairingIndices = new int[atoms1.Count];
            for (int i = 0; i < atoms1.Count; i++) {
                if (ElementProperties.GetChemicalSymbol(atoms1[i].Symbol) != ElementProperties.GetChemicalSymbol(atoms2[i].Symbol)) {
                    error = $"Cannot pair atoms by order: symbol mismatch at index {i} ({atoms1[i].Symbol} vs {atoms2[i].Symbol}).";
                    pairingIndices = null;
                    return false;
                }
                pairingIndices[i] = i;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Matches by exact, case-sensitive label equality. atoms2 may hold extra atoms that stay
        /// unpaired, but every atom of atoms1 must find its label with the same element.
        /// </summary>
        private bool TryPairByLabels(List<Atom> atoms1, List<Atom> atoms2, out int[] pairingIndices, out string error)
        {
            pairingIndices = new int[atoms1.Count];
            for (int i = 0; i < atoms1.Count; i++) {
                // FindIndex returns the first atom with that label, so when a label repeats in
                // atoms2, only its first occurrence can ever be chosen.
                int index = atoms2.FindIndex(atom => atom.Label == atoms1[i].Label);
                if (index == -1) {
                    error = "Cannot pair atoms by labels: label \"" + atoms1[i].Label + "\" not found in the output structure.";
                    pairingIndices = null;
                    return false;
                }
                if (ElementProperties.GetChemicalSymbol(atoms2[index].Symbol) != ElementProperties.GetChemicalSymbol(atoms1[i].Symbol)) {
                    error = "Cannot pair atoms by labels: symbol mismatch for label \"" + atoms1[i].Label + "\" (" + atoms1[i].Symbol + " vs " + atoms2[index].Symbol + ").";
                    pairingIndices = null;
                    return false;
                }
                pairingIndices[i] = index;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Pairs the atoms of each element separately by solving an assignment problem on squared
        /// cartesian distances, so atoms are never paired across elements.
        /// </summary>
        private bool TryPairByDistance(Structure structure1, Structure structure2,
            out int[] pairingIndices, out string error)
        {
            // Rows always use structure1's own cell. With UseExperimentalCell, the second
            // structure's fractional coordinates are also converted with structure1's cell;
            // otherwise they use structure2's cell.
            CellParameters costCellParams = config.DistancePairingCellMode
                == AtomPairingCellMode.UseExperimentalCell
                ? structure1.CellParameters
                : structure2.CellParameters;
            IAssignmentSolver solver;
            switch (config.DistancePairingSolver) {
                case DistancePairingSolver.Hungarian:
                    solver = new HungarianSolver();
                    break;
                case DistancePairingSolver.Naive:
                    solver = new NaiveSolver();
                    break;
                default:
                    // Not caught in this class, so an unknown solver value propagates out of
                    // FindPairingIndices instead of becoming a warning.
                    throw new NotSupportedException(
                        $"Distance pairing solver '{config.DistancePairingSolver}' is not supported.");
            }

            // Species are taken from structure1 only, so each structure1 atom falls into exactly
            // one group, and every entry of pairingIndices is filled on success.
            List<string> species = GetDistinctSpecies(structure1.Atoms);
            CostMatrixBuilder costMatrixBuilder = new CostMatrixBuilder();
            pairingIndices = new int[structure1.Atoms.Count];

            for (int s = 0; s < species.Count; s++) {
                List<int> atomIndices1 = new List<int>();
                List<Atom> subAtoms1 = new List<Atom>();
                for (int i = 0; i < structure1.Atoms.Count; i++) {
                    if (ElementProperties.GetChemicalSymbol(structure1.Atoms[i].Symbol) == species[s]) {
                        atomIndices1.Add(i);
                        subAtoms1.Add(structure1.Atoms[i]);
                    }
                }

                List<int> atomIndices2 = new List<int>();
                List<Atom> subAtoms2 = new List<Atom>();
                for (int i = 0; i < structure2.Atoms.Count; i++) {
                    if (ElementProperties.GetChemicalSymbol(structure2.Atoms[i].Symbol) == species[s]) {
                        atomIndices2.Add(i);
                        subAtoms2.Add(structure2.Atoms[i]);
                    }
                }

                // Rows are this element's structure1 atoms and columns its structure2 atoms. More
                // rows than columns would leave rows without a partner, so that case fails here,
                // while extra structure2 atoms simply stay unpaired.
                if (subAtoms1.Count > subAtoms2.Count) {
                    error = $"Cannot pair atoms by distance: the input structure has more {species[s]} atoms than the output structure ({subAtoms1.Count} vs {subAtoms2.Count}).";
                    pairingIndices = null;
                    return false;
                }

                float[,] costMatrix = costMatrixBuilder.Build(subAtoms1, structure1.CellParameters,
                    subAtoms2, costCellParams);

                AssignmentResult result;
                try {
                    // Any exception from the solver turns into a failed attempt carrying its
                    // message, so the next mechanism runs or the final error is logged.
                    result = solver.Solve(costMatrix);
                } catch (Exception ex) {
                    error = "Cannot pair atoms by distance: assignment failed for element " + species[s] + ".\n" + ex.Message;
                    pairingIndices = null;
                    return false;
                }

                // Assignment[i] is a column index within this element's group, and both sides are
                // translated back to full-list indices. Example: O atoms at structure1 indices [1,
                // 3] and structure2 indices [0, 2, 4] with Assignment [2, 0] give
                // pairingIndices[1] = 4 and pairingIndices[3] = 0.
                for (int i = 0; i < result.Assignment.Length; i++)
                    pairingIndices[atomIndices1[i]] = atomIndices2[result.Assignment[i]];
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Requires equal total counts and, for each element present in atoms1, equal per-element
        /// counts. The first mismatch found is reported as an error and ends the check.
        /// </summary>
        private bool CheckAtomCompatibility(List<Atom> atoms1, List<Atom> atoms2, DiagnosticCollector diagnostics)
        {
            if (atoms1.Count != atoms2.Count) {
                diagnostics.Add(new Diagnostic("PAIRING.ATOM_COUNT_MISMATCH",
                    $"Cannot pair atoms: the structures have different atom counts ({atoms1.Count} vs {atoms2.Count}).", DiagnosticSeverity.Error,
                    DiagnosticCategory.AtomPairing));
                return false;
            }

            List<string> species = GetDistinctSpecies(atoms1);
            for (int s = 0; s < species.Count; s++) {
                int count1 = atoms1.Count(a => ElementProperties.GetChemicalSymbol(a.Symbol) == species[s]);
                int count2 = atoms2.Count(a => ElementProperties.GetChemicalSymbol(a.Symbol) == species[s]);
                if (count1 != count2) {
                    diagnostics.Add(new Diagnostic("PAIRING.ELEMENT_COUNT_MISMATCH",
                        $"Cannot pair atoms: the structures have different counts of element {species[s]} ({count1} vs {count2}).",
                        DiagnosticSeverity.Error, DiagnosticCategory.AtomPairing));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns normalized chemical symbols in order of first appearance, without duplicates.
        /// Symbol strings that GetChemicalSymbol maps to the same symbol count as one species.
        /// </summary>
        private List<string> GetDistinctSpecies(List<Atom> atoms)
        {
            List<string> result = new List<string>();
            for (int i = 0; i < atoms.Count; i++) {
                string symbol = ElementProperties.GetChemicalSymbol(atoms[i].Symbol);
                if (!result.Contains(symbol)) {
                    result.Add(symbol);
                }
            }
            return result;
        }
    }
}
