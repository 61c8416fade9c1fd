/*
 * Holds a two-atom distance measurement: the connecting line, the length as text with three
 * decimals and a label at the bond midpoint, all fixed at construction.
 */
using System.Numerics;

namespace checkCIF_DFT
{
    class BondMeasurement : Measurement, IBondHighlight
    {
        public MeasurementAtom Atom1 => Atoms[0];
        public MeasurementAtom Atom2 => Atoms[1];

        /// <summary>
        /// The bond length formatted as floating point number, for display.
        /// </summary>
        public string Text { get; }

        public Vector3 TextPosition { get; }
        public Line Line { get; }

        public BondMeasurement(MeasurementAtom atom1, MeasurementAtom atom2)
            : base(new System.Collections.Generic.List<MeasurementAtom> { atom1, atom2 })
        {
            Vector3 point1 = atom1.Atom.CoordCart;
            Vector3 point2 = atom2.Atom.CoordCart;
            Line = new Line(point1, point2);
            TextPosition = (point1 + point2) / 2f;
            // Atoms at (0,0,0) and (1,1,0) give "1.414", in the units of CoordCart.
            Text = (point2 - point1).Length().ToString("0.000");
        }
    }
}
