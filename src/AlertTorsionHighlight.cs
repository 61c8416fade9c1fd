/*
 * Builds the overlay for a torsion-angle alert over input atoms a–b–c–d. It holds a label with the
 * absolute torsion difference to two decimals, eight line segments and a label position, all
 * computed in the constructor from Cartesian coordinates.
 */
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
	internal class AlertTorsionHighlight : ITorsionHighlight
	{
		public string Text { get; private set; }
		public Vector3 TextPosition { get; private set; }
		public IReadOnlyList<MeasurementAtom> HighlightAtoms { get; }
		public List<Line> Lines { get; private set; }

		public AlertTorsionHighlight(TorsionAngleComparison torsionAngleComparison)
		{
			this.Text = torsionAngleComparison.TorsionAnglesAbsDifference.ToString("0.00");

			Atom a = torsionAngleComparison.Atom1;
			Atom b = torsionAngleComparison.Atom2;
			Atom c = torsionAngleComparison.Atom3;
			Atom d = torsionAngleComparison.Atom4;
			this.HighlightAtoms = new List<MeasurementAtom>
			{
				new MeasurementAtom(a, StructureModel.Input),
				new MeasurementAtom(b, StructureModel.Input),
				new MeasurementAtom(c, StructureModel.Input),
				new MeasurementAtom(d, StructureModel.Input)
			};

			Vector3 midAB = (a.CoordCart + b.CoordCart) / 2;
			Vector3 midBC = (b.CoordCart + c.CoordCart) / 2;
			Vector3 midCD = (c.CoordCart + d.CoordCart) / 2;

			// Each axis end is a bond midpoint plus the next bond midpoint minus the shared atom.
			// This completes the parallelograms b, midAB, axisEndAB, midBC and c, midBC,
			// axisEndCD, midCD.
			Vector3 axisEndAB = midAB - b.CoordCart + midBC;
			Vector3 axisEndCD = midBC - c.CoordCart + midCD;

			// The first four lines are the outer sides of the two parallelograms. The last four
			// are the inner sides running along the bonds.
			Line line1 = new Line(midAB, axisEndAB);
			Line line2 = new Line(axisEndAB, midBC);
			Line line3 = new Line(midBC, axisEndCD);
			Line line4 = new Line(axisEndCD, midCD);
			Line line5 = new Line(midAB, b.CoordCart);
			Line line6 = new Line(b.CoordCart, midBC);
			Line line7 = new Line(midBC, c.CoordCart);
			Line line8 = new Line(c.CoordCart, midCD);
			this.Lines = new List<Line> { line1, line2, line3, line4, line5, line6, line7, line8 };

			// The label sits halfway between the two outer corners, between the two bond planes.
			Vector3 textPosition = (axisEndAB + axisEndCD) / 2;
			this.TextPosition = textPosition;
		}
	}
}
