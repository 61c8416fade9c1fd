using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Places a hydrogen atom on the line from X1 to X2.
    /// </summary>
    internal class AddHydrogen
    {
        /// <summary>
        /// Absolute: distance in Å from X1; Ratio: distance as a fraction of X1-X2. The label is the
        /// lowest free "H&lt;n&gt;" among atoms; the caller adds the atom.
        /// </summary>
        public Atom CreateHydrogenAtom(AddHydrogenDistMode mode, Atom x1, Atom x2, float distance, List<Atom> atoms)
        {
            float t = mode == AddHydrogenDistMode.Absolute
                ? distance / Vector3.Distance(x1.CoordCart, x2.CoordCart)
                : distance;

            var labels = new HashSet<string>();
            foreach (Atom atom in atoms) labels.Add(atom.Label);
            int number = 1;
            while (labels.Contains("H" + number)) number++;

            return new Atom
            {
                Symbol = "H",
                Label = "H" + number,
                CoordFract = x1.CoordFract + t * (x2.CoordFract - x1.CoordFract),
                CoordCart = x1.CoordCart + t * (x2.CoordCart - x1.CoordCart)
            };
        }
    }
}
