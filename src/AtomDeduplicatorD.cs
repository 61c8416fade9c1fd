using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.Linq;

namespace checkCIF_DFT
{
    // Duplicate means that 
    //  atom1.Coord = atom2.Coord
    //  atom1.Symbol = atom2.Symbol
    //
    // Duplicate marked atoms are removed from the atoms by AtomDeduplicator.
    internal class AtomDeduplicatorD
    {
        // Removes duplicates.
        public void RemoveDuplicatesPeriodic(List<AtomD> atoms, double toleranceAngstrom, Action<AtomD> setCartesianCoord)
        {
            RemoveDuplicatesPeriodic(atoms, toleranceAngstrom, setCartesianCoord, out _);
        }

        /// <summary>
        /// Keeps the first of any atoms that have the same symbol and lie within toleranceAngstrom,
        /// counting lattice images across cell faces. survivingIndices holds the original indices
        /// of kept atoms in ascending order.
        /// </summary>
        public void RemoveDuplicatesPeriodic(List<AtomD> atoms, double toleranceAngstrom, Action<AtomD> setCartesianCoord, out List<int> survivingIndices)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            if (setCartesianCoord == null) throw new ArgumentNullException(nameof(setCartesianCoord));

            if (atoms.Count == 0)
            {
                survivingIndices = new List<int>();
                return;
            }

            // Clones are moved into the cell, so the caller's coordinates stay as given and only
            // the removal touches the input list.
            List<AtomD> atomsInCell = atoms.Select(a => a.Clone()).ToList();
            CrystalCellOperationsD.MoveAtomsToBasicCell(atomsInCell, setCartesianCoord);

            AtomExtenderD atomExtender = new AtomExtenderD();
            // Ghosts are only the lattice images lying within the tolerance of the cell. Originals
            // are left out here and prepended below, so an extended index below atomsInCell.Count
            // means an original.
            List<AtomD> neighboringAtoms = atomExtender.GenerateExtension(atomsInCell, toleranceAngstrom, setCartesianCoord, out List<int> ghostToOriginalMap, includeOriginal: false);

            // Extended atoms contain original atoms too.
            List<AtomD> atomsExtended = new List<AtomD>();
            atomsExtended.AddRange(atomsInCell);
            atomsExtended.AddRange(neighboringAtoms);

            // Bins span the original atoms plus ghosts, so one lookup finds neighbours across a
            // cell face.
            AtomBinCollectionD atomBinCollection = new AtomBinCollectionD(atomsExtended, toleranceAngstrom);

            int[] atomIndices = new int[atomsExtended.Count];
            List<int> duplicateIndicesToRemove = new List<int>();

            FindDuplicateIndices(atomsInCell, atomsExtended, atomBinCollection, toleranceAngstrom, atomIndices, j =>
            {
                // Turns a bin hit into an original atom index. Example: with 4 originals, extended
                // index 6 is ghost 2, whose source is ghostToOriginalMap[2].
                switch (j < atomsInCell.Count ? AtomIdentity.Normal : AtomIdentity.Ghost)
                {
                    case AtomIdentity.Normal:
                        return j;

                    case AtomIdentity.Ghost:
                        return ghostToOriginalMap[j - atomsInCell.Count];

                    default:
                        throw new NotSupportedException(nameof(AtomIdentity));
                } 
            }, duplicateIndicesToRemove);

            // FindDuplicateIndices yields descending indices, which RemoveAtIndices depends on.
            RemoveAtIndices(atoms, duplicateIndicesToRemove, out survivingIndices);
        }

        // Deduplicates, but takes atoms as separate entities, with no regards to their mutual distance. No periodic distance is in effect.
        // Use only for deduplicating, for example, customized super cells, after extension, not for super cell generation purposes (generased cells keep atoms periodically related, and non of them are in a contradiction with each other!)
        public void RemoveDuplicates(List<AtomD> atoms, double toleranceAngstrom)
        {
            RemoveDuplicates(atoms, toleranceAngstrom, out _);
        }

        /// <summary>
        /// Plain distance check without lattice images, using the same keep-the-lowest-index rule.
        /// </summary>
        public void RemoveDuplicates(List<AtomD> atoms, double toleranceAngstrom, out List<int> survivingIndices)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));

            if (atoms.Count == 0)
            {
                survivingIndices = new List<int>();
                return;
            }

            AtomBinCollectionD atomBinCollection = new AtomBinCollectionD(atoms, toleranceAngstrom);

            int[] atomIndices = new int[atoms.Count];
            List<int> duplicateIndicesToRemove = new List<int>();

            FindDuplicateIndices(atoms, atoms, atomBinCollection, toleranceAngstrom, atomIndices, j => j, duplicateIndicesToRemove);
            RemoveAtIndices(atoms, duplicateIndicesToRemove, out survivingIndices);
        }

        /// <summary>
        /// indicesToRemove must be descending and free of repeats, so each RemoveAt leaves the
        /// remaining indices valid. Example: removing 5 then 2 from 6 atoms leaves survivors 0, 1,
        /// 3, 4.
        /// </summary>
        private void RemoveAtIndices(List<AtomD> atoms, List<int> indicesToRemove, out List<int> survivingIndices)
        {
            int atomCount = atoms.Count;
            bool[] removeMark = new bool[atomCount];

            for (int i = 0; i < indicesToRemove.Count; i++)
            {
                removeMark[indicesToRemove[i]] = true;
            }

            for (int i = 0; i < indicesToRemove.Count; i++)
            {
                atoms.RemoveAt(indicesToRemove[i]);
            }

            survivingIndices = new List<int>(atoms.Count);
            for (int i = 0; i < atomCount; i++)
            {
                if (!removeMark[i])
                {
                    survivingIndices.Add(i);
                }
            }
        }

        /// <summary>
        /// atomIndices index atomsForBins, the list the bins were built from, and resolveIndex maps
        /// them to indices in atoms. The break adds each i at most once.
        /// </summary>
        private void FindDuplicateIndices(List<AtomD> atoms, List<AtomD> atomsForBins, AtomBinCollectionD bins, double toleranceAng, int[] atomIndices, Func<int, int> resolveIndex, List<int> indicesToRemove)
        {
            // Comparing squared distances avoids a square root per pair.
            double tolSquared = toleranceAng * toleranceAng;

            // Iterating from back to front, so the collected indices are in descending order for removal.
            for (int i = atoms.Count - 1; i >= 0; i--)
            {
                int neighborCount = bins.Fill3x3x3NeighborIndices(atoms[i], atomIndices);

                for (int j = 0; j < neighborCount; j++)
                {
                    int neighborIndex = resolveIndex(atomIndices[j]);

                    // Skip when resolved target is this atom itself or with a greater index.
                    // Only lower index atoms are copy sources. Resolving to self in PBC mode happens for
                    // ghost A[i]=a and original A[k]=-a in the -Sxy corner (extra shift -1 maps it back to i).                    
                    //If not skipped atom could be removed by itself - all atoms would be removed from the crystal cell.
                    if (neighborIndex >= i) continue;

                    //Symbol matching check.
                    if (atoms[neighborIndex].Symbol != atoms[i].Symbol) continue;

                    // The distance is taken to the image that was actually found, not to its
                    // resolved original, so a copy across the cell face still counts as close.
                    if (Vector3.DistanceSquared(atoms[i].CoordCart, atomsForBins[atomIndices[j]].CoordCart) < tolSquared)
                    {
                        indicesToRemove.Add(i);
                        break;
                    }
                }
            }
        }
    }
}
