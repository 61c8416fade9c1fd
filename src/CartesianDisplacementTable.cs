/*
 * Builds a lookup from the atoms on one side of a structures analysis to their cartesian
 * displacement values, and keeps the smallest and largest value for scaling. The two factory
 * methods differ only in whether each displacement's Atom1 or Atom2 becomes the key. Both return
 * null when there is nothing to look up.
 */
using System.Collections.Generic;

namespace checkCIF_DFT
{
    internal class CartesianDisplacementTable
    {
        private readonly Dictionary<Atom, float> valuesByAtom;

        private CartesianDisplacementTable(Dictionary<Atom, float> valuesByAtom, float min, float max)
        {
            this.valuesByAtom = valuesByAtom;
            Min = min;
            Max = max;
        }

        public float Min { get; }
        public float Max { get; }

        public static CartesianDisplacementTable CreateForStructure1(StructuresAnalysis analysis)
        {
            return Create(analysis, cartDisp => cartDisp.Atom1);
        }

        public static CartesianDisplacementTable CreateForStructure2(StructuresAnalysis analysis)
        {
            return Create(analysis, cartDisp => cartDisp.Atom2);
        }

        public bool TryGetValue(Atom atom, out float value)
        {
            if (atom == null) {
                value = 0f;
                return false;
            }
            // An atom that has a SourceAtom is looked up through it, so an atom derived from
            // another shares that atom's value.
            return valuesByAtom.TryGetValue(atom.SourceAtom ?? atom, out value);
        }

        private static CartesianDisplacementTable Create(StructuresAnalysis analysis,
            System.Func<CartesianDisplacement, Atom> selectAtom)
        {
            List<CartesianDisplacement> cartesianDisplacements = analysis?.CartesianDisplacements;
            if (cartesianDisplacements == null || cartesianDisplacements.Count == 0) {
                return null;
            }

            Dictionary<Atom, float> valuesByAtom = new Dictionary<Atom, float>(
                cartesianDisplacements.Count);
            float min = float.MaxValue;
            float max = float.MinValue;
            // A repeated atom keeps its last value, while Min and Max still take every value seen
            // into account.
            for (int i = 0; i < cartesianDisplacements.Count; i++) {
                Atom atom = selectAtom(cartesianDisplacements[i]);
                if (atom == null) {
                    continue;
                }
                float value = cartesianDisplacements[i].Value;
                valuesByAtom[atom] = value;
                if (value < min) {
                    min = value;
                }
                if (value > max) {
                    max = value;
                }
            }

            // Null when every displacement lacked an atom on this side. This also keeps Min and
            // Max from being left at their float.MaxValue and float.MinValue starting points.
            if (valuesByAtom.Count == 0) {
                return null;
            }

            return new CartesianDisplacementTable(valuesByAtom, min, max);
        }
    }
}
