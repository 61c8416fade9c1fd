/*
 * Wraps fractional coordinates into the home cell, one atom or a whole list at a time, and
 * refreshes each atom's Cartesian coordinate through the caller's callback.
 * GetBasicCellShiftVector holds the wrapping rule and is also used on its own for symmetry
 * translations.
 */
using System;
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    internal static class CrystalCellOperationsD
    {
        //Structure atoms to CELL borders <0-1).
        public static void MoveAtomsToBasicCell(List<AtomD> atoms, Action<AtomD>  setCartesianCoord)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            if (setCartesianCoord == null) throw new ArgumentNullException(nameof(setCartesianCoord));

            for (int i = 0; i < atoms.Count; i++)
            {
                MoveAtomToBasicCell(atoms[i], setCartesianCoord);
            }
        }

        public static void MoveAtomToBasicCell(AtomD atom, Action<AtomD> setCartesianCoord)
        {
            if (setCartesianCoord == null) throw new ArgumentNullException(nameof(setCartesianCoord));

            // The callback must run after the shift, because the Cartesian coordinate is derived
            // from the new fractional one.
            atom.CoordFract += GetBasicCellShiftVector(atom.CoordFract);
            setCartesianCoord(atom);
        }

        public static Vector3 GetBasicCellShiftVector(Vector3 vector)
        {
            // Adding the negated floor gives each component a range of 0 inclusive to 1 exclusive:
            // 1.3 shifts by -1 to 0.3, -0.2 shifts by +1 to 0.8, and 1.0 shifts to 0.0.
            return new Vector3()
            {
                X = -Math.Floor(vector.X),
                Y = -Math.Floor(vector.Y),
                Z = -Math.Floor(vector.Z)
            };
        }
    }
}
