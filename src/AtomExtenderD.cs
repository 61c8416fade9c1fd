/*
 * Makes lattice-translated copies of atoms and keeps only those lying near the home cell. The
 * public GenerateExtension clones each atom once per integer cell offset taken from
 * LatticeSize.Get3x3x3, sets Cartesian coordinates through the caller's callback, and then
 * FilterExtendedAtoms drops copies farther than the cutoff. The out map stays parallel to the
 * result: entry i is the input index of the atom that result i was cloned from.
 */
using System;
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    // Generates lattice translated atoms copies. Used by super cell generator, atom deduplicator etc.
    internal class AtomExtenderD
    {
        /// <summary>
        /// Cartesian coordinates must be set on every copy before filtering, because the filter
        /// measures in Cartesian space. With includeOriginal false, the offset (0, 0, 0) copies are
        /// left out, so only neighbours are returned.
        /// </summary>
        public List<AtomD> GenerateExtension(List<AtomD> atoms, double cutOffAngstrom, Action<AtomD> setCartesianCoord, out List<int> extendedToOriginalMap, bool includeOriginal = true)
        {
            List<AtomD> atomsExtended = GenerateExtension(atoms, LatticeSize.Get3x3x3(), out extendedToOriginalMap, includeOriginal);

            foreach (AtomD atom in atomsExtended)
            {
                setCartesianCoord(atom);
            }

            FilterExtendedAtoms(atomsExtended, extendedToOriginalMap, cutOffAngstrom, setCartesianCoord);
            return atomsExtended;
        }
      
        private List<AtomD> GenerateExtension(List<AtomD> atoms, LatticeSize latticeSize, out List<int> extendedToOriginalMap, bool includeOriginalAtoms = true)
        {
            extendedToOriginalMap = new List<int>();
            var atomsExtended = new List<AtomD>();
            
            // Each bound holds an inclusive start in X and an exclusive end in Y; the atom loop is
            // innermost, so copies are grouped by offset and keep input order within each group.
            for (int k = (int)latticeSize.sizeA.X; k < latticeSize.sizeA.Y; k++)
            {
                for (int l = (int)latticeSize.sizeB.X; l < latticeSize.sizeB.Y; l++)
                {
                    for (int m = (int)latticeSize.sizeC.X; m < latticeSize.sizeC.Y; m++)
                    {
                        for (int j = 0; j < atoms.Count; j++)
                        {
                            if (includeOriginalAtoms || k != 0 || l != 0 || m != 0)
                            {
                                AtomD atom = atoms[j].Clone();
                                atom.CoordFract += new Vector3(k, l, m);
                                atomsExtended.Add(atom);
                                extendedToOriginalMap.Add(j);
                            }
                        }
                    }
                }
            }

            return atomsExtended;
        }

        private void FilterExtendedAtoms(List<AtomD> atomsExtended, List<int> extendedToOriginalMap, double cutOffAngstrom, Action<AtomD> setCartesianCoord)
        {
            // Compare square distances for cheaper computation.
            double cutOffAngstromSquare = cutOffAngstrom * cutOffAngstrom;

            // Remove atoms that are more distant than specified value. Iterate from back to front!
            for (int j = atomsExtended.Count - 1; j >= 0; j--)
            {
                // The clamped clone is the point reached by pulling each fractional coordinate
                // into 0..1, so an atom inside the cell has distance zero and is kept. Example: in
                // a cell with a = 10 Å along x, fractional x = 1.05 clamps to 1.0, a distance of
                // 0.5 Å, which is kept with a 0.6 Å cutoff and removed with 0.4 Å.
                AtomD atomClamped = atomsExtended[j].Clone();
                //clamps to 0-1.
                atomClamped.CoordFract = new Vector3(
                    MathHelper.Clamp(atomClamped.CoordFract.X, 0, 1),
                    MathHelper.Clamp(atomClamped.CoordFract.Y, 0, 1),
                    MathHelper.Clamp(atomClamped.CoordFract.Z, 0, 1));

                setCartesianCoord(atomClamped);

                if (Vector3.DistanceSquared(atomsExtended[j].CoordCart, atomClamped.CoordCart) > cutOffAngstromSquare)
                {
                    // Walking back to front keeps the unvisited indices valid, and removing at the
                    // same j from both lists keeps the map aligned.
                    atomsExtended.RemoveAt(j);
                    extendedToOriginalMap.RemoveAt(j);
                }
            }
        }
    }
}
