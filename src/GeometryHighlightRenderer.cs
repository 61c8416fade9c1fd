/*
 * Draws alert highlights through their interfaces as dashed lines, an optional dashed arc and a
 * text label, all in one colour. Each Show method issues its drawing inside the primitive
 * renderer's DrawOverlay callback. The arc for angle highlights goes through an
 * AdvancedShapeRenderer that wraps the same primitive renderer.
 */
using System.Numerics;

namespace checkCIF_DFT
{
	internal class GeometryHighlightRenderer
	{
		private readonly IPrimitiveRenderer primitiveRenderer;
		private readonly AdvancedShapeRenderer advancedShapeRenderer;

		public GeometryHighlightRenderer(IPrimitiveRenderer primitiveRenderer)
		{
			this.primitiveRenderer = primitiveRenderer;
			// The shape renderer shares the primitive renderer, so its arcs land in the same
			// overlay pass as the lines and text.
			this.advancedShapeRenderer = new AdvancedShapeRenderer(primitiveRenderer);
		}

		public void ShowInteratomicHighlight(IInteratomicHighlight interatomicHighlight, ColorF color)
		{
			primitiveRenderer.DrawOverlay(() =>
			{
				primitiveRenderer.DrawDashedLine(interatomicHighlight.Line.A, interatomicHighlight.Line.B, color);
				primitiveRenderer.ShowText(interatomicHighlight.TextPosition, interatomicHighlight.Text, color);
			});
		}

		public void ShowBondHighlight(IBondHighlight bondHighlight, ColorF color)
		{
			primitiveRenderer.DrawOverlay(() =>
			{
				primitiveRenderer.DrawDashedLine(bondHighlight.Line.A, bondHighlight.Line.B, color);
				primitiveRenderer.ShowText(bondHighlight.TextPosition, bondHighlight.Text, color);
			});
		}

		public void ShowAngleHighlight(IAngleHighlight angleHighlight, ColorF color)
		{
			primitiveRenderer.DrawOverlay(() =>
			{
				// Every segment of the highlight is drawn dashed, before the arc and the label.
				for (int i = 0; i < angleHighlight.Lines.Count; i++) {
					Line line = angleHighlight.Lines[i];
					primitiveRenderer.DrawDashedLine(line.A, line.B, color);
				}

				this.advancedShapeRenderer.DrawPartialCircleDashed(angleHighlight.PartialCircle, color);

				primitiveRenderer.ShowText(angleHighlight.TextPosition, angleHighlight.Text, color);
			});
		}

		public void ShowTorsionHighlight(ITorsionHighlight torsionHighlight, ColorF color)
		{
			primitiveRenderer.DrawOverlay(() =>
			{
				// Torsion highlights have no arc; only the segments and the label are drawn.
				for (int i = 0; i < torsionHighlight.Lines.Count; i++) {
					Line line = torsionHighlight.Lines[i];
					primitiveRenderer.DrawDashedLine(line.A, line.B, color);
				}

				primitiveRenderer.ShowText(torsionHighlight.TextPosition, torsionHighlight.Text, color);
			});
		}
	}
}
