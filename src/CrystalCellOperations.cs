using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT {
    internal static class CrystalCellOperations {
        /// <summary>
        /// Moves every atom so that its fractional coordinates fall within the basic (0-1) crystal cell.
        /// It is a process involving adding and subtracting integer values to each dimension of fractional coordinates.
        /// setCartesianCoord delegate ensures that Atom.CoordFract and Atom.CoordCart are in sync.
        /// </summary>
        /// <param name="atoms"></param>
        public static void MoveAtomsToBasicCell(List<Atom> atoms, Action<Atom> setCartesianCoord) {
            if(atoms == null) {
                throw new ArgumentNullException(nameof(atoms));
            }
            if(setCartesianCoord == null) {
                throw new ArgumentNullException(nameof(setCartesianCoord));
            }

            for(int i = 0; i < atoms.Count; i++) {
                MoveAtomToBasicCell(atoms[i], setCartesianCoord);
            }
        }

        /// <summary>
        /// Moves one atom so that its fractional coordinates fall within the basic (0-1) crystal cell.
        /// It is a process involving adding and subtracting integer values to each dimension of fractional coordinates.
        /// setCartesianCoord delegate ensures that Atom.CoordFract and Atom.CoordCart are in sync.
        /// </summary>
        /// <param name="atom"></param>
        /// <param name="setCartesianCoord"></param>
        public static void MoveAtomToBasicCell(Atom atom, Action<Atom> setCartesianCoord) {
            if(setCartesianCoord == null) {
                throw new ArgumentNullException(nameof(setCartesianCoord));
            }

            // Floor moves negative coordinates up as well, so each component lands in [0,1): -0.25
            // becomes 0.75, and 1.0 becomes 0.
            atom.CoordFract += GetBasicCellShiftVector(atom.CoordFract);
            // Every change to CoordFract must be followed by this call, or CoordCart keeps the old
            // position.
            setCartesianCoord(atom);
        }

        /// <summary>
        /// Returns the integer lower corner of the cell that holds the coordinate, e.g. (1.3, -0.2,
        /// 0.5) gives (1, -1, 0). It is the negation of GetBasicCellShiftVector.
        /// </summary>
        public static Vector3 GetCellOrigin(Vector3 coordFract) {
            Vector3 origin = new Vector3(
                x: (float)Math.Floor(coordFract.X),
                y: (float)Math.Floor(coordFract.Y),
                z: (float)Math.Floor(coordFract.Z));
            return origin;
        }


        /// <summary>
        /// Moves atoms from the basic cell to a specified cell.
        /// setCartesianCoord delegate ensures that Atom.CoordFract and Atom.CoordCart are in sync.
        /// </summary>
        /// <param name="atoms"></param>
        /// <param name="cellOrigin"></param>
        /// <param name="setCartesianCoord"></param>
        public static void MoveAtomsToCell(List<Atom> atoms, Vector3 cellOrigin, Action<Atom> setCartesianCoord) {
            // The atoms are expected to be in the basic cell; adding the origin puts them in the
            // cell whose lower corner is cellOrigin.
            for(int i = 0; i < atoms.Count; i++) {
                atoms[i].CoordFract += cellOrigin;
                setCartesianCoord(atoms[i]);
            }
        }

        /// <summary>
        /// Returns a vector which when added to vector and if applicable to its
        /// shifted versions makes it fall with in the basic cell (0-1).
        /// </summary>
        /// <param name="vector"></param>
        /// <returns></returns>
        public static Vector3 GetBasicCellShiftVector(Vector3 vector) {
            // Example: (2.4, -0.1, 0.0) gives (-2, 1, 0), which moves the point to (0.4, 0.9,
            // 0.0).
            return new Vector3 {
                X = (float)-Math.Floor(vector.X),
                Y = (float)-Math.Floor(vector.Y),
                Z = (float)-Math.Floor(vector.Z)
            };
        }
    }
}
