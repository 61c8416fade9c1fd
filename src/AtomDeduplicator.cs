/*
 * Removes atoms that lie closer than a tolerance to an earlier atom with the same Symbol. It
 * handles three cases: plain space, lattice periodicity, and periodicity combined with symmetry
 * operations. Each public method builds a list of candidate positions and bins it with the
 * tolerance as bin size. It then gives FindDuplicateIndices a resolver that maps any candidate
 * back to an index in the input list. That method returns removal indices in descending order,
 * each paired with a kept index. RecordRemovals turns these into an atom-to-atom map before the
 * atoms are removed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace checkCIF_DFT
{
    internal class AtomDeduplicator
    {
        /// <param name="toleranceAngstrom">Tolerance in angstroms</param>
        public void RemoveDuplicates(List<Atom> atoms, float toleranceAngstrom)
        {
            if (atoms == null)
            {
                throw new ArgumentNullException("atoms");
            }

            if (atoms.Count == 0)
            {
                return;
            }

            var atomBins = new AtomBinCollection(atoms: atoms, binSize: toleranceAngstrom);

            int[] atomIndices = new int[atoms.Count];

            List<int> indicesToRemove = new List<int>();

            // Without periodic images every bin index is already an index into atoms, so the
            // resolver is the identity and the kept indices are discarded.
            FindDuplicateIndices(
                atoms: atoms,
                atomsForBins: atoms,
                bins: atomBins,
                toleranceAng: toleranceAngstrom,
                atomIndices: atomIndices,
                resolveIndex: j => j,
                indicesToRemove: indicesToRemove,
                keptIndices: new List<int>());

            // indicesToRemove is in descending order, so each RemoveAt leaves the positions of the
            // smaller indices still pending unchanged; removing 5 and then 2 from six atoms
            // deletes the intended two.
            for (int ii = 0; ii < indicesToRemove.Count; ii++)
            {
                atoms.RemoveAt(indicesToRemove[ii]);
            }
        }

        /// <param name="toleranceAngstrom">Tolerance in angstroms</param>
        public void RemoveDuplicatesPeriodic(List<Atom> atoms, float toleranceAngstrom, Action<Atom> setCartesianCoord, Dictionary<Atom, Atom> removedToKept = null)
        {
            if (atoms == null)
            {
                throw new ArgumentNullException("atoms");
            }

            if (setCartesianCoord == null)
            {
                throw new ArgumentNullException("setCartesianCoord");
            }

            if (atoms.Count == 0)
            {
                return;
            }

            // Works on clones so the caller's atoms keep their coordinates; the clones keep list
            // order, so an index into atomsInCell is also an index into atoms.
            var atomsInCell = atoms.Select(a => a.Clone()).ToList();
            CrystalCellOperations.MoveAtomsToBasicCell(atoms: atomsInCell, setCartesianCoord: setCartesianCoord);

            var atomExtender = new AtomExtender();

            List<int> ghostToOriginalMap;
            // The extension uses the tolerance as its cut-off and leaves out the originals;
            // ghostToOriginalMap gives each returned atom's source index in atomsInCell, so a
            // match against a periodic copy can be traced back.
            var ghostsOutCell = atomExtender.GenerateExtension(
                atoms: atomsInCell,
                cutOffAngstrom: toleranceAngstrom,
                setCartesianCoord: setCartesianCoord,
                extendedToOriginalMap: out ghostToOriginalMap,
                includeOriginal: false);

            // Cell atoms come first, so a bin index below atomsInCell.Count is a cell atom and any
            // higher index is a ghost; the resolver depends on this layout.
            List<Atom> atomsForBins = new List<Atom>();
            atomsForBins.AddRange(atomsInCell);
            atomsForBins.AddRange(ghostsOutCell);

            var atomBins = new AtomBinCollection(atomsForBins, toleranceAngstrom);
            int[] atomIndices = new int[atomsForBins.Count];

            List<int> indicesToRemove = new List<int>();
            List<int> keptIndices = new List<int>();

            FindDuplicateIndices(
                atoms: atomsInCell,
                atomsForBins: atomsForBins,
                bins: atomBins,
                toleranceAng: toleranceAngstrom,
                atomIndices: atomIndices,
                resolveIndex: j =>
                {
                    if (j < atomsInCell.Count)
                    {
                        return j;
                    }
                    else
                    {
                        // Example: with 10 cell atoms, bin index 13 is ghost 3 and resolves to
                        // ghostToOriginalMap[3].
                        return ghostToOriginalMap[j - atomsInCell.Count];
                    }
                },
                indicesToRemove: indicesToRemove,
                keptIndices: keptIndices);

            // Must run before the removals below, because it reads atoms by their indices before
            // removal.
            RecordRemovals(atoms: atoms, indicesToRemove, keptIndices, removedToKept);

            for (int ii = 0; ii < indicesToRemove.Count; ii++)
            {
                atoms.RemoveAt(indicesToRemove[ii]);
            }
        }

        public void RemoveDuplicatesSymmetrical(List<Atom> atoms, float toleranceAngstrom, List<SymmetryOperation> operations, Action<Atom> setCartesianCoord, Dictionary<Atom, Atom> removedToKept = null)
        {
            if (atoms == null)
            {
                throw new ArgumentNullException(nameof(atoms));
            }

            if (operations == null)
            {
                throw new ArgumentNullException(nameof(operations));
            }

            if (setCartesianCoord == null)
            {
                throw new ArgumentNullException(nameof(setCartesianCoord));
            }

            if (operations.Count == 0)
            {
                throw new ArgumentException("Operations list must not be empty.", nameof(operations));
            }

            if (atoms.Count == 0)
            {
                return;
            }

            var atomsInCell = atoms.Select(a => a.Clone()).ToList();
            CrystalCellOperations.MoveAtomsToBasicCell(atoms: atomsInCell, setCartesianCoord: setCartesianCoord);

            var atomSym = new AtomSymmetrizer();

            List<int> symmetryToOriginalMap;
            // Identity operations are dropped, so only real images are generated;
            // symmetryToOriginalMap gives each image's source index in atomsInCell.
            var atomsInCellSym = atomSym.CreateSymmetrizedAtoms(
                atoms: atomsInCell,
                operations: operations,
                setCartesianCoord: setCartesianCoord,
                symmetryToOriginalMap: out symmetryToOriginalMap,
                includeOriginal: false);
            // Just to be sure
            CrystalCellOperations.MoveAtomsToBasicCell(atoms: atomsInCellSym, setCartesianCoord: setCartesianCoord);

            // Layout is cell atoms, then symmetry images, then the ghosts of both; the resolver's
            // index ranges follow this order.
            var atomsInCellWithSym = new List<Atom>();
            atomsInCellWithSym.AddRange(atomsInCell);
            atomsInCellWithSym.AddRange(atomsInCellSym);

            var atomExtender = new AtomExtender();

            List<int> ghostToOriginalMap;
            // Ghost indices from this call point into atomsInCellWithSym, not atomsInCell, so they
            // may need a second mapping step.
            var ghostsOutCell = atomExtender.GenerateExtension(
                atoms: atomsInCellWithSym,
                cutOffAngstrom: toleranceAngstrom,
                setCartesianCoord: setCartesianCoord,
                extendedToOriginalMap: out ghostToOriginalMap,
                includeOriginal: false);

            List<Atom> atomsForBins = new List<Atom>();
            atomsForBins.AddRange(atomsInCellWithSym);
            atomsForBins.AddRange(ghostsOutCell);

            var atomBins = new AtomBinCollection(atomsForBins, toleranceAngstrom);
            int[] atomIndices = new int[atomsForBins.Count];

            List<int> indicesToRemove = new List<int>();
            List<int> keptIndices = new List<int>();

            // Assigned null first so the lambda can call itself, since C# does not allow a local
            // to be read inside its own initializer.
            Func<int, int> resolveIndex = null;
            resolveIndex = j =>
            {
                if (j < atomsInCell.Count)
                {
                    return j;
                }
                else if (j < atomsInCellWithSym.Count)
                {
                    return symmetryToOriginalMap[j - atomsInCell.Count];
                }
                else
                {
                    // A ghost maps to a cell atom or an image, so the recursion is at most two
                    // levels deep. Example: 4 cell atoms and one operation give images 4 to 7, and
                    // a ghost mapped to 6 resolves to symmetryToOriginalMap[2], which is 2.
                    var indexToSymmetry = ghostToOriginalMap[j - atomsInCellWithSym.Count];
                    return resolveIndex(indexToSymmetry);
                }
            };

            FindDuplicateIndices(
                atoms: atomsInCell,
                atomsForBins: atomsForBins,
                bins: atomBins,
                toleranceAng: toleranceAngstrom,
                atomIndices: atomIndices,
                resolveIndex: resolveIndex,
                indicesToRemove: indicesToRemove,
                keptIndices: keptIndices);

            RecordRemovals(atoms: atoms, indicesToRemove, keptIndices, removedToKept);

            for (int ii = 0; ii < indicesToRemove.Count; ii++)
            {
                atoms.RemoveAt(indicesToRemove[ii]);
            }
        }

        /// <summary>
        /// Walks atoms from last to first and marks each atom at most once. A binned candidate
        /// marks atom ii for removal when it resolves to a strictly smaller index, has the same
        /// Symbol and lies closer than the tolerance; its resolved index is recorded as the kept
        /// atom. Because ii descends, indicesToRemove comes out in descending order. A kept atom
        /// may itself be removed later when its own index is reached.
        /// </summary>
        void FindDuplicateIndices(
            List<Atom> atoms,
            List<Atom> atomsForBins,
            AtomBinCollection bins,
            float toleranceAng,
            int[] atomIndices,
            Func<int, int> resolveIndex,
            List<int> indicesToRemove,
            List<int> keptIndices)
        {
            // Squared distances are compared, so no square root is needed.
            var fltTolerSqr = toleranceAng * toleranceAng;

            for (int ii = atoms.Count - 1; ii >= 0; ii--)
            {
                var atom = atoms[ii];
                var neighborCount = bins.Fill3x3x3NeighborIndices(atom, atomIndices);
                for (int jj = 0; jj < neighborCount; jj++)
                {
                    var neighborIndex = resolveIndex(atomIndices[jj]);
                    // Only earlier atoms can be kept; this also skips the atom itself and any
                    // image of it.
                    if (neighborIndex >= ii)
                    {
                        continue;
                    }
                    var neighbor = atoms[neighborIndex];
                    if (neighbor.Symbol != atom.Symbol)
                    {
                        continue;
                    }
                    // The distance uses the binned entry's own position, which for a ghost or
                    // image differs from the resolved atom's position; this is how matches across
                    // the cell boundary or through symmetry are found.
                    var atomForBins = atomsForBins[atomIndices[jj]];
                    var distSqr = Vector3.DistanceSquared(atom.CoordCart, atomForBins.CoordCart);
                    if (distSqr >= fltTolerSqr)
                    {
                        continue;
                    }
                    // The break keeps each index in indicesToRemove at most once, which the
                    // RemoveAt loops rely on.
                    indicesToRemove.Add(ii);
                    keptIndices.Add(neighborIndex);
                    break;
                }
            }
        }

        /// <summary>
        /// Maps each removed atom object to the atom that finally survives by following chains: if
        /// 2 was removed for 1 and 1 for 0, then 2 maps to 0. Chains end because each kept index is
        /// smaller than its removed index. Does nothing when no dictionary is given.
        /// </summary>
        void RecordRemovals(List<Atom> atoms, List<int> indicesToRemove, List<int> keptIndices, Dictionary<Atom, Atom> removedToKept)
        {
            if (removedToKept == null)
            {
                return;
            }

            var removedIndexToTarget = new Dictionary<int, int>();
            for (int ii = 0; ii < indicesToRemove.Count; ii++)
            {
                removedIndexToTarget[indicesToRemove[ii]] = keptIndices[ii];
            }

            for (int ii = indicesToRemove.Count - 1; ii >= 0; ii--)
            {
                var targetIndex = keptIndices[ii];
                while (removedIndexToTarget.TryGetValue(key: targetIndex, value: out var nested))
                {
                    targetIndex = nested;
                }
                // Reads atoms before removal, so keys and values are the caller's own objects, not
                // the clones.
                removedToKept[atoms[indicesToRemove[ii]]] = atoms[targetIndex];
            }
        }
    }
}
