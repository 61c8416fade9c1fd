/*
 * Builds the display geometry for an angle over three atoms, with the second atom as vertex. The
 * constructor derives the label text, the two arm lines, an arc and a label position from
 * Cartesian coordinates once, so later changes to the atoms are not reflected.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    class AngleMeasurement : Measurement, IAngleHighlight
    {
        /// <summary>
        /// Arc radius as a fraction of the shorter arm; arms of 1.5 and 2.0 give a radius of 0.9.
        /// </summary>
        const float RadiusFactor = 0.6f;

        public MeasurementAtom Atom1 => Atoms[0];
        public MeasurementAtom Atom2 => Atoms[1];
        public MeasurementAtom Atom3 => Atoms[2];

        /// <summary>
        /// The angle formatted as floating point number, for display.
        /// </summary>
        public string Text { get; }
        public Vector3 TextPosition { get; }

        public PartialCircle PartialCircle { get; }
        public List<Line> Lines { get; }

        public AngleMeasurement(MeasurementAtom atom1, MeasurementAtom atom2, MeasurementAtom atom3)
            : base(new List<MeasurementAtom> { atom1, atom2, atom3 })
        {
            Vector3 point1 = atom1.Atom.CoordCart;
            Vector3 point2 = atom2.Atom.CoordCart;
            Vector3 point3 = atom3.Atom.CoordCart;
            Text = GeometryHelper.GetAngle(point1, point2, point3).ToString("0.0");

            float magnitude12 = Vector3.Distance(point1, point2);
            float magnitude23 = Vector3.Distance(point2, point3);
            float magnitudeMin = Math.Min(magnitude12, magnitude23);

            float radius = magnitudeMin * RadiusFactor;
            // Both arc ends sit at exactly radius from the vertex, which the arc drawing needs
            // because it takes its radius from the start point.
            Vector3 circlePoint1 = point2 + (point1 - point2) * (radius / magnitude12);
            Vector3 circlePoint2 = point2 + (point3 - point2) * (radius / magnitude23);
            PartialCircle = new PartialCircle(circlePoint1, circlePoint2, point2);
            Lines = new List<Line>
            {
                new Line(point1, point2),
                new Line(point2, point3)
            };

            // The chord midpoint lies inside the arc; for a 90° angle with radius 1 it is about
            // 0.707 from the vertex.
            Vector3 middle = circlePoint1 + (circlePoint2 - circlePoint1) / 2f;
            float radiusActual = Vector3.Distance(middle, point2);
            // For a straight angle the chord midpoint is the vertex, so the label goes to the
            // middle of the semicircle that the renderer draws instead.
            if (radiusActual < radius * 1e-3f)
            {
                middle = point2 + GeometryHelper.PerpendicularOfLength(point1 - point2, radius);
                radiusActual = radius;
            }
            // The label lies along the line through the chord midpoint at distance radius + 0.05 *
            // radiusActual from the vertex; for the 90° example that is about 1.035, just outside
            // the arc.
            TextPosition = point2 + (middle - point2) * (radius / radiusActual + 0.05f);
        }
    }
}
