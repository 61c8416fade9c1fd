using System;
using System.Numerics;
using System.Text;

namespace checkCIF_DFT
{
	/// <summary>
	/// Draws the primitives with fixed-function OpenGL in the context that is current when it is
	/// constructed. The calls are also recorded into the engine's display lists, so no method
	/// reads GL state back, except DrawBillboardDashedCircle, which is drawn outside the lists.
	/// Every method restores the state it changes.
	/// </summary>
	internal class GlPrimitiveRenderer : IPrimitiveRenderer, IDisposable
	{
		private const int SphereSlices = 24;
		private const int SphereStacks = 16;
		private const int CylinderSlices = 16;
		private const int CircleSegments = 100;
		/// <summary>
		/// Eight pixels drawn, eight left out.
		/// </summary>
		private const ushort DashPattern = 0x00FF;
		private const int FontHeight = 14;
		private const int FontWeightNormal = 400;
		private const string FontFace = "Arial";
		/// <summary>
		/// One display list per Latin-1 character, so a text's Latin-1 bytes are its list offsets.
		/// </summary>
		private const int FontListCount = 256;
		private static readonly Encoding TextEncoding = Encoding.GetEncoding(28591);

		private readonly IntPtr quadric;
		private readonly uint fontListBase;

		/// <summary>
		/// Sets the GL state the scene relies on, and makes the quadric and the font lists now,
		/// because they cannot be made while a display list is being compiled.
		/// </summary>
		public GlPrimitiveRenderer(IntPtr hDC)
		{
			OpenGl32.glEnable(OpenGl32.Cap.GL_DEPTH_TEST);
			// Light 0 keeps its defaults: white, directional, and given in eye coordinates along
			// the view axis, so the lit side always faces the viewer.
			OpenGl32.glEnable(OpenGl32.Cap.GL_LIGHTING);
			OpenGl32.glEnable(OpenGl32.Cap.GL_LIGHT0);
			// glColor then sets the ambient and diffuse material colour.
			OpenGl32.glEnable(OpenGl32.Cap.GL_COLOR_MATERIAL);

			this.quadric = Glu32.gluNewQuadric();

			// The lists keep the glyphs, so the font is needed only while they are made.
			IntPtr font = Gdi32.CreateFont(-FontHeight, 0, 0, 0, FontWeightNormal, 0, 0, 0, 0, 0, 0, 0, 0, FontFace);
			IntPtr previousFont = Gdi32.SelectObject(hDC, font);
			this.fontListBase = OpenGl32.glGenLists(FontListCount);
			Wgl.wglUseFontBitmaps(hDC, 0, FontListCount, this.fontListBase);
			Gdi32.SelectObject(hDC, previousFont);
			Gdi32.DeleteObject(font);
			GlHelper.CheckGlError("GlPrimitiveRenderer");
		}

		public void DrawOverlay(Action draw)
		{
			OpenGl32.glPushAttrib(OpenGl32.AttribMask.GL_ENABLE_BIT);
			OpenGl32.glDisable(OpenGl32.Cap.GL_DEPTH_TEST);
			OpenGl32.glDisable(OpenGl32.Cap.GL_LIGHTING);
			draw();
			OpenGl32.glPopAttrib();
		}

		/// <summary>
		/// Nothing is drawn when position is outside the view volume.
		/// </summary>
		public void ShowText(Vector3 position, string text, ColorF color)
		{
			byte[] characters = TextEncoding.GetBytes(text);
			OpenGl32.glPushAttrib(OpenGl32.AttribMask.GL_ENABLE_BIT | OpenGl32.AttribMask.GL_LIST_BIT);
			// glRasterPos fixes the text colour, lit unless lighting is off, so the colour is
			// set before it.
			OpenGl32.glDisable(OpenGl32.Cap.GL_LIGHTING);
			this.SetColor(color);
			OpenGl32.glRasterPos3f(position.X, position.Y, position.Z);
			OpenGl32.glListBase(this.fontListBase);
			OpenGl32.glCallLists(characters.Length, OpenGl32.ListNameType.GL_UNSIGNED_BYTE, characters);
			OpenGl32.glPopAttrib();
		}

		public void DrawLine(Vector3 start, Vector3 end, ColorF color)
		{
			this.DrawLines(OpenGl32.BeginMode.GL_LINES, new[] { start, end }, color, false);
		}

		public void DrawLine(Line line, ColorF color)
		{
			this.DrawLine(line.A, line.B, color);
		}

		public void DrawDashedLine(Vector3 start, Vector3 end, ColorF color)
		{
			this.DrawLines(OpenGl32.BeginMode.GL_LINES, new[] { start, end }, color, true);
		}

		public void DrawLineStripDashed(Vector3[] points, ColorF color)
		{
			this.DrawLines(OpenGl32.BeginMode.GL_LINE_STRIP, points, color, true);
		}

		public void DrawLineLoopDashed(Vector3[] points, ColorF color)
		{
			this.DrawLines(OpenGl32.BeginMode.GL_LINE_LOOP, points, color, true);
		}

		public void DrawSphere(Vector3 center, float radius, ColorF color)
		{
			this.SetColor(color);
			OpenGl32.glPushMatrix();
			OpenGl32.glTranslatef(center.X, center.Y, center.Z);
			Glu32.gluSphere(this.quadric, radius, SphereSlices, SphereStacks);
			OpenGl32.glPopMatrix();
		}

		/// <summary>
		/// Nothing is drawn when start and end coincide.
		/// </summary>
		public void DrawCylinder(Vector3 start, Vector3 end, float radius, ColorF color)
		{
			float length = Vector3.Distance(start, end);
			if (length == 0) {
				return;
			}

			// gluCylinder runs along +z. It is turned onto the direction about the axis normal to
			// both; when they are parallel, any normal axis such as x does.
			Vector3 direction = (end - start) / length;
			Vector3 axis = Vector3.Cross(Vector3.UnitZ, direction);
			if (axis.LengthSquared() == 0) {
				axis = Vector3.UnitX;
			}
			float angle = (float) (Math.Acos(Math.Max(-1.0, Math.Min(1.0, direction.Z))) * 180.0 / Math.PI);

			this.SetColor(color);
			OpenGl32.glPushMatrix();
			OpenGl32.glTranslatef(start.X, start.Y, start.Z);
			OpenGl32.glRotatef(angle, axis.X, axis.Y, axis.Z);
			Glu32.gluCylinder(this.quadric, radius, radius, length, CylinderSlices, 1);
			OpenGl32.glPopMatrix();
		}

		/// <summary>
		/// A dashed circle that faces the viewer, drawn on top of the scene. It reads the current
		/// modelview, so it must not be recorded into a display list.
		/// </summary>
		public void DrawBillboardDashedCircle(Vector3 center, float radius, ColorF color)
		{
			// The modelview is column-major. Its first two rows are the screen's right and up
			// directions in model coordinates, lengthened by the camera scale.
			float[] modelview = new float[16];
			OpenGl32.glGetFloatv(OpenGl32.GetPName.GL_MODELVIEW_MATRIX, modelview);
			Vector3 right = Vector3.Normalize(new Vector3(modelview[0], modelview[4], modelview[8]));
			Vector3 up = Vector3.Normalize(new Vector3(modelview[1], modelview[5], modelview[9]));

			Vector3[] points = new Vector3[CircleSegments];
			for (int i = 0; i < CircleSegments; i++) {
				double angle = 2 * Math.PI * i / CircleSegments;
				points[i] = center + radius * ((float) Math.Cos(angle) * right + (float) Math.Sin(angle) * up);
			}

			this.DrawOverlay(() => this.DrawLineLoopDashed(points, color));
		}

		/// <summary>
		/// Must be called while the context is still current.
		/// </summary>
		public void Dispose()
		{
			OpenGl32.glDeleteLists(this.fontListBase, FontListCount);
			Glu32.gluDeleteQuadric(this.quadric);
		}

		/// <summary>
		/// Lines are drawn unlit, in their plain colour.
		/// </summary>
		private void DrawLines(OpenGl32.BeginMode mode, Vector3[] points, ColorF color, bool dashed)
		{
			OpenGl32.glPushAttrib(OpenGl32.AttribMask.GL_ENABLE_BIT | OpenGl32.AttribMask.GL_LINE_BIT);
			OpenGl32.glDisable(OpenGl32.Cap.GL_LIGHTING);
			if (dashed) {
				OpenGl32.glEnable(OpenGl32.Cap.GL_LINE_STIPPLE);
				OpenGl32.glLineStipple(1, DashPattern);
			}

			this.SetColor(color);
			OpenGl32.glBegin(mode);
			foreach (Vector3 point in points) {
				OpenGl32.glVertex3f(point.X, point.Y, point.Z);
			}
			OpenGl32.glEnd();
			OpenGl32.glPopAttrib();
		}

		private void SetColor(ColorF color)
		{
			OpenGl32.glColor4f(color.R, color.G, color.B, color.alpha);
		}
	}
}
