/*
 * Builds the overlay for a bond-angle alert over input-structure atoms a–b–c. It holds a label
 * with the absolute angle difference to one decimal, the two bond lines, an arc around the middle
 * atom b, and a label position just outside that arc. All of this geometry is computed once, in
 * the constructor, from the atoms' Cartesian coordinates.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
	internal class AlertAngleHighlight : IAngleHighlight
	{
		private const float RadiusFactor = 0.6f;

		public string Text { get; }
		public Vector3 TextPosition { get; }
		public PartialCircle PartialCircle { get; }
		public List<Line> Lines { get; }
		public IReadOnlyList<MeasurementAtom> HighlightAtoms { get; }

		public AlertAngleHighlight(BondAngleComparison bondAngleComparison)
		{
			this.Text = bondAngleComparison.BondAnglesAbsDifference.ToString("0.0");

			Atom a = bondAngleComparison.Atom1;
			Atom b = bondAngleComparison.Atom2;
			Atom c = bondAngleComparison.Atom3;
			this.HighlightAtoms = new List<MeasurementAtom>
			{
				new MeasurementAtom(a, StructureModel.Input),
				new MeasurementAtom(b, StructureModel.Input),
				new MeasurementAtom(c, StructureModel.Input)
			};

			float bondLength1 = Vector3.Distance(a.CoordCart, b.CoordCart);
			float bondLength2 = Vector3.Distance(b.CoordCart, c.CoordCart);
			// The arc radius is 60% of the shorter bond, so the arc ends stay on both bonds. For
			// example, bonds of 1.5 and 2.0 give a radius of 0.9.
			float circleRadius = Math.Min(bondLength1 * RadiusFactor, bondLength2 * RadiusFactor);

			// Each ratio scales a bond vector so that it ends exactly circleRadius from b. With
			// the example above, ratio1 = 0.6 and ratio2 = 0.45.
			float ratio1 = circleRadius / bondLength1;
			float ratio2 = circleRadius / bondLength2;

			Vector3 partialCirclePoint1 = b.CoordCart + (a.CoordCart - b.CoordCart) * ratio1;
			Vector3 partialCirclePoint2 = b.CoordCart + (c.CoordCart - b.CoordCart) * ratio2;

			this.PartialCircle = new PartialCircle(partialCirclePoint1, partialCirclePoint2, b.CoordCart);

			var line1 = new Line(a.CoordCart, b.CoordCart);
			var line2 = new Line(b.CoordCart, c.CoordCart);
			this.Lines = new List<Line> { line1, line2 };

			// The chord midpoint lies on the angle bisector. For a 180° angle it coincides with b,
			// so the middle of the semicircle that the renderer draws is taken instead.
			Vector3 circleCenter = partialCirclePoint1 + (partialCirclePoint2 - partialCirclePoint1) * 0.5f;
			float circleDistance = Vector3.Distance(circleCenter, b.CoordCart);
			// The tolerance is relative to the radius, so the near-straight-angle test behaves the
			// same for small and large structures.
			if (circleDistance < circleRadius * 1e-3f)
			{
				circleCenter = b.CoordCart + GeometryHelper.PerpendicularOfLength(a.CoordCart - b.CoordCart, circleRadius);
				circleDistance = circleRadius;
			}
			// Scaling the vector from b to the chord midpoint by circleRadius / circleDistance
			// reaches the arc. The extra 0.05 pushes the label a further 5% of the midpoint
			// distance beyond it.
			float ratioToCircle = circleRadius / circleDistance;

			Vector3 textPosition = b.CoordCart + (circleCenter - b.CoordCart) * (ratioToCircle + 0.05f);
			this.TextPosition = textPosition;
		}
	}
}
