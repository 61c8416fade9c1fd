/*
 * Wraps a bond-length comparison as one highlight: a line between two input-structure atoms,
 * labelled at its midpoint with the absolute length difference to three decimals.
 */
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
	internal class AlertBondHighlight : IBondHighlight
	{
		public string Text { get; }
		public Vector3 TextPosition { get; }
		public Line Line { get; }
		public IReadOnlyList<MeasurementAtom> HighlightAtoms { get; }

		public AlertBondHighlight(BondLengthComparison bondLengthComparison)
		{
			this.Text = bondLengthComparison.BondLengthsAbsDifference.ToString("0.000");
			this.TextPosition = (bondLengthComparison.Atom1.CoordCart + bondLengthComparison.Atom2.CoordCart) / 2f;
			this.Line = new Line(bondLengthComparison.Atom1.CoordCart, bondLengthComparison.Atom2.CoordCart);
			// Both atoms are tagged with StructureModel.Input, because the line is drawn on the
			// input structure.
			this.HighlightAtoms = new List<MeasurementAtom>
			{
				new MeasurementAtom(bondLengthComparison.Atom1, StructureModel.Input),
				new MeasurementAtom(bondLengthComparison.Atom2, StructureModel.Input)
			};
		}
	}
}
