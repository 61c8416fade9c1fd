/*
 * Tracks the atoms picked so far, in pick order, and tells whether enough have been picked for the
 * current picking mode.
 */
using System.Collections.Generic;

namespace checkCIF_DFT
{
    class SelectionState
    {
        public List<MeasurementAtom> PickedAtoms { get; } = new List<MeasurementAtom>();

        /// <summary>
        /// Picking needs 1 atom, a distance 2, an angle 3 and a torsion 4; any other mode needs 0,
        /// so IsComplete is true for it even with no atoms.
        /// </summary>
        public static int GetRequiredCount(PickingMode mode)
        {
            switch (mode)
            {
                case PickingMode.PickAtoms:
                    return 1;
                case PickingMode.MeasureDistances:
                    return 2;
                case PickingMode.MeasureAngles:
                    return 3;
                case PickingMode.MeasureTorsions:
                    return 4;
                default:
                    return 0;
            }
        }

        public bool IsComplete(PickingMode mode)
        {
            return PickedAtoms.Count >= GetRequiredCount(mode);
        }

        /// <summary>
        /// Compares only the Atom field, ignoring the structure model.
        /// </summary>
        public bool ContainsAtom(Atom atom)
        {
            for (int i = 0; i < PickedAtoms.Count; i++)
            {
                if (PickedAtoms[i].Atom == atom)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes just the first matching entry, found by the same comparison as ContainsAtom.
        /// </summary>
        public void RemoveAtom(Atom atom)
        {
            for (int i = 0; i < PickedAtoms.Count; i++)
            {
                if (PickedAtoms[i].Atom == atom)
                {
                    PickedAtoms.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Appends without any duplicate check.
        /// </summary>
        public void AddAtom(MeasurementAtom atom)
        {
            PickedAtoms.Add(atom);
        }

        public void Clear()
        {
            PickedAtoms.Clear();
        }
    }
}
