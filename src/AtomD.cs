using System.DoubleNumerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Double-precision atom. CoordCart does not follow CoordFract by itself. Callers refresh it
    /// through a setCartesianCoord callback after each move.
    /// </summary>
    internal class AtomD : ICloneable<AtomD>
    {
        public string Symbol { get; set; }
        public string Label { get; set; } //i.e. O1, O2, C1, N1, ...

        // fractional coordinates of atom related to space for one specific cell
        public Vector3 CoordFract { get; set; } 
        public Vector3 CoordCart { get; set; }

        public AtomD()
        {
        }

        /// <summary>
        /// CoordCart stays zero until a caller sets it.
        /// </summary>
        public AtomD(Atom atom)
        { 
            Symbol = atom.Symbol;
            Label = atom.Label;
            // Coordinates conversion double <from> float
            CoordFract = new Vector3(DoubleHelper.ToDouble(atom.CoordFract.X), DoubleHelper.ToDouble(atom.CoordFract.Y), DoubleHelper.ToDouble(atom.CoordFract.Z));  
        }

        public AtomD Clone()
        {
            return new AtomD
            {
                Symbol = this.Symbol,
                Label = this.Label,
                CoordFract = this.CoordFract,
                CoordCart = this.CoordCart
            };
        }
    }
}
