using System;
using System.Numerics;

namespace checkCIF_DFT
{
	/// <summary>
	/// Draws the basic shapes of the 3D view at positions in the current model coordinates.
	/// </summary>
	internal interface IPrimitiveRenderer
	{
		/// <summary>
		/// Runs draw on top of the scene: without depth test and lighting. The state is restored
		/// afterwards.
		/// </summary>
		void DrawOverlay(Action draw);

		/// <summary>
		/// Bitmap text whose lower-left corner sits at position.
		/// </summary>
		void ShowText(Vector3 position, string text, ColorF color);

		void DrawLine(Vector3 start, Vector3 end, ColorF color);

		void DrawLine(Line line, ColorF color);

		void DrawDashedLine(Vector3 start, Vector3 end, ColorF color);

		void DrawLineStripDashed(Vector3[] points, ColorF color);

		/// <summary>
		/// Like DrawLineStripDashed, but the last point is joined back to the first.
		/// </summary>
		void DrawLineLoopDashed(Vector3[] points, ColorF color);

		void DrawSphere(Vector3 center, float radius, ColorF color);

		/// <summary>
		/// An open cylinder from start to end.
		/// </summary>
		void DrawCylinder(Vector3 start, Vector3 end, float radius, ColorF color);
	}
}
