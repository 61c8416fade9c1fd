using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT {
    /// <summary>
    /// Provides methods to generate periodic copies of atoms across a lattice,
    /// supporting both fixed-size and distance-based extension strategies.
    /// </summary>
    internal class AtomExtender {
        /// <summary>
        /// Generates extended copies of atoms by duplicating them across a defined lattice.
        /// </summary>
        public List<Atom> GenerateExtension(List<Atom> atoms, LatticeSize latticeSize, bool includeOriginalAtoms = true) {
            return GenerateExtension(atoms, latticeSize, out _, includeOriginalAtoms);
        }


        /// <summary>
        /// Generates extended copies of atoms by duplicating them across a defined lattice
        /// (implements LatticeSize strategy).
        /// Returns an extendedToOriginalMap (psudo-dictionary) which maps index of an atom
        /// in the array of extended atoms to the index of its original in atoms collection.
        /// </summary>
        public List<Atom> GenerateExtension(List<Atom> atoms, LatticeSize latticeSize, out List<int> extendedToOriginalMap, bool includeOriginalAtoms = true) {
            extendedToOriginalMap = new List<int>();
            List<Atom> atomsExtended = new List<Atom>();
            // The lower bounds are truncated to int and the upper bounds are exclusive, so X=-1,
            // Y=2 yields shifts -1, 0 and 1 on that axis.
            int minA = (int)latticeSize.sizeA.X;
            float maxA = latticeSize.sizeA.Y;

            int minB = (int)latticeSize.sizeB.X;
            float maxB = latticeSize.sizeB.Y;

            int minC = (int)latticeSize.sizeC.X;
            float maxC = latticeSize.sizeC.Y;
            // Shifts are the outer loops and atoms the inner one, so the output is grouped by
            // cell, with the input order kept inside each cell.
            for(int i = minA; i < maxA; i++) {
                for(int j = minB; j < maxB; j++) {
                    for(int k = minC; k < maxC; k++) {
                        for(int l = 0; l < atoms.Count; l++) {
                            Vector3 shift = new Vector3(x: i, y: j, z: k);
                            // The zero shift is the original cell, and it is skipped when
                            // includeOriginalAtoms is false.
                            if(includeOriginalAtoms || !Extensions.IsZero(shift)) {
                                Atom clonedAtom = atoms[l].Clone();
                                // A copy of a copy still points at the first source atom, never at
                                // an intermediate copy.
                                clonedAtom.SourceAtom = atoms[l].SourceAtom ?? atoms[l];
                                // Only CoordFract is shifted here; callers of this overload must
                                // recompute the Cartesian coordinates themselves.
                                clonedAtom.CoordFract += shift;
                                atomsExtended.Add(clonedAtom);
                                extendedToOriginalMap.Add(l);
                            }
                        }
                    }
                }
            }
            return atomsExtended;
        }


        /// <summary>
        /// Generates extended copies of atoms based on a distance cutoff.
        /// Calculates the minimum number of periodic duplicates required to
        /// ensure spatial overlap within the specified cutoff radius.
        /// A typical cut-off distance is 8 Å.
        /// </summary>
        /// <param name="atoms"></param>
        /// <param name="cutOffAngstrom"></param>
        /// <param name="setCartesianCoord"></param>
        /// <param name="includeOriginal"></param>
        /// <returns></returns>
        public List<Atom> GenerateExtension(List<Atom> atoms, float cutOffAngstrom, Action<Atom> setCartesianCoord, bool includeOriginal = true) {
            return GenerateExtension(atoms, cutOffAngstrom, setCartesianCoord, out _, includeOriginal);
        }



        /// <summary>
        /// Generates extended copies of atoms based on a distance cutoff.
        /// Calculates the minimum number of periodic duplicates required to
        /// ensure spatial overlap within the specified cutoff radius.
        /// A typical cut-off distance is 8 Å.
        /// Returns an extendedToOriginalMap (psudo-dictionary) which maps index of an atom
        /// in the array of extended atoms to the index of its original in atoms collection.
        /// </summary>
        public List<Atom> GenerateExtension(List<Atom> atoms, float cutOffAngstrom, Action<Atom> setCartesianCoord, out List<int> extendedToOriginalMap, bool includeOriginal = true) {
            // Cartesian coordinates are refreshed before filtering, because the filter measures
            // distances in Cartesian space.
            List<Atom> atomsExtended = GenerateExtension(atoms, LatticeSize.Get3x3x3(), out extendedToOriginalMap, includeOriginal);

            for(int i = 0; i < atomsExtended.Count; i++) {
                setCartesianCoord(atomsExtended[i]);
            }

            FilterExtendedAtoms(atomsExtended, extendedToOriginalMap, cutOffAngstrom, setCartesianCoord);
            return atomsExtended;
        }

        private void FilterExtendedAtoms(List<Atom> atomsExtended, List<int> extendedToOriginalMap, float distanceCartCutOff, Action<Atom> setCartesianCoord) {
            float distanceCartCutOffSquared = distanceCartCutOff * distanceCartCutOff;

            // Keeps only atoms lying within the cutoff distance of the basic (0-1) cell.
            for(int iExt = atomsExtended.Count - 1; iExt >= 0; iExt--) {
                // A clone is clamped so the stored atom keeps its position. Atoms already inside
                // the cell clamp onto themselves, so their distance is zero and they are always
                // kept.
                Atom atomClone = atomsExtended[iExt].Clone();
                //clamp the coordinates into (0,1) interval
                atomClone.CoordFract = new Vector3() {
                    X = MathHelper.Clamp(atomClone.CoordFract.X, 0, 1),
                    Y = MathHelper.Clamp(atomClone.CoordFract.Y, 0, 1),
                    Z = MathHelper.Clamp(atomClone.CoordFract.Z, 0, 1),
                };
                //update the clone's cartesian part of the coords
                setCartesianCoord(atomClone);

                // Squared distances avoid a square root: a cutoff of 8 Å compares against 64. An
                // atom exactly at the cutoff is kept.
                double distanceSquared = Vector3.DistanceSquared(atomsExtended[iExt].CoordCart, atomClone.CoordCart);
                if(distanceSquared > distanceCartCutOffSquared) {
                    atomsExtended.RemoveAt(iExt);
                    extendedToOriginalMap.RemoveAt(iExt);
                }
            }
        }
    }
}
