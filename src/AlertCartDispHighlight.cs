/*
 * Wraps a Cartesian displacement as a line from an atom to its counterpart, labelled at the
 * midpoint with the displacement value to four decimals.
 */
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
	internal class AlertCartDispHighlight : IInteratomicHighlight
	{
		public Line Line { get; }
		public string Text { get; }
		public Vector3 TextPosition { get; }
		public IReadOnlyList<MeasurementAtom> HighlightAtoms { get; }

		public AlertCartDispHighlight(CartesianDisplacement cartesianDisplacement)
		{
			this.Text = cartesianDisplacement.Value.ToString("0.0000");
			this.TextPosition = (cartesianDisplacement.Atom1.CoordCart + cartesianDisplacement.Atom2.CoordCart) / 2f;
			this.Line = new Line(cartesianDisplacement.Atom1.CoordCart, cartesianDisplacement.Atom2.CoordCart);
			// Atom1 is tagged as input and Atom2 as output, so the two highlighted atoms belong to
			// different structure models.
			this.HighlightAtoms = new List<MeasurementAtom>
			{
				new MeasurementAtom(cartesianDisplacement.Atom1, StructureModel.Input),
				new MeasurementAtom(cartesianDisplacement.Atom2, StructureModel.Output)
			};
		}
	}
}
