/*
 * Builds the display geometry of a torsion over four atoms: the signed torsion angle as text with
 * two decimals, a set of lines and a label position. The lines trace the inner halves of the first
 * and last bonds, the whole middle bond, and two parallelograms, one at atom 2 spanned by the
 * half-bonds toward atoms 1 and 3, the other at atom 3 spanned by the half-bonds toward atoms 2
 * and 4. The label sits midway between the far corners of these parallelograms.
 */
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    class TorsionMeasurement : Measurement, ITorsionHighlight
    {
        public MeasurementAtom Atom1 => Atoms[0];
        public MeasurementAtom Atom2 => Atoms[1];
        public MeasurementAtom Atom3 => Atoms[2];
        public MeasurementAtom Atom4 => Atoms[3];

        /// <summary>
        /// The torsion angle formatted as floating point number, for display.
        /// </summary>
        public string Text { get; }
        public Vector3 TextPosition { get; }
        public List<Line> Lines { get; }

        public TorsionMeasurement(MeasurementAtom atom1, MeasurementAtom atom2, MeasurementAtom atom3, MeasurementAtom atom4)
            : base(new List<MeasurementAtom> { atom1, atom2, atom3, atom4 })
        {
            Vector3 point1 = atom1.Atom.CoordCart;
            Vector3 point2 = atom2.Atom.CoordCart;
            Vector3 point3 = atom3.Atom.CoordCart;
            Vector3 point4 = atom4.Atom.CoordCart;
            // The sign comes from GetTorsionAngle's Atan2 and follows the turning sense along
            // atoms 1 to 4.
            Text = GeometryHelper.GetTorsionAngle(point1, point2, point3, point4).ToString("0.00");
            Vector3 midpoint12 = (point1 + point2) / 2f;
            Vector3 midpoint23 = (point2 + point3) / 2f;
            Vector3 midpoint34 = (point3 + point4) / 2f;
            // Completes the parallelogram at point2; with point2 at the origin, midpoint12 at
            // (0.5,0,0) and midpoint23 at (0,0.5,0) the corner is (0.5,0.5,0).
            Vector3 corner123 = midpoint12 - point2 + midpoint23;
            Vector3 corner234 = midpoint23 - point3 + midpoint34;
            Lines = new List<Line>
            {
                new Line(midpoint12, corner123),
                new Line(corner123, midpoint23),
                new Line(midpoint23, corner234),
                new Line(corner234, midpoint34),
                new Line(midpoint12, point2),
                new Line(point2, midpoint23),
                new Line(midpoint23, point3),
                new Line(point3, midpoint34)
            };
            TextPosition = (corner123 + corner234) / 2f;
        }
    }
}
