/*
 * Represents one atom with its symbol, label, fractional and Cartesian positions, and an optional
 * link to the atom it came from. It can be built from an AtomD and shallow-copied with Clone.
 */
using System.Numerics;

namespace checkCIF_DFT
{
    class Atom : IAtomIdentity, ICloneable<Atom>
    {
        public string Symbol { get; set; }

        public string Label { get; set; }

        public Vector3 CoordFract { get; set; }

        public Vector3 CoordCart { get; set; }

        /// <summary>
        /// Clone copies this reference rather than the atom it points to, so clones keep pointing
        /// at the same source.
        /// </summary>
        public Atom SourceAtom { get; set; }

        public Atom() { }

        /// <summary>
        /// Each fractional component is cast to float. CoordCart stays at the zero vector until a
        /// caller computes it.
        /// </summary>
        public Atom(AtomD atomD)
        {
            Symbol = atomD.Symbol;
            Label = atomD.Label;
            CoordFract = new Vector3((float)atomD.CoordFract.X,
                (float)atomD.CoordFract.Y, (float)atomD.CoordFract.Z);
        }

        public Atom Clone()
        {
            return new Atom
            {
                Symbol = Symbol,
                Label = Label,
                CoordFract = CoordFract,
                CoordCart = CoordCart,
                SourceAtom = SourceAtom
            };
        }
    }
}
