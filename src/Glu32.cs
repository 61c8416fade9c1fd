using System;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
	/// <summary>
	/// The glu32.dll functions the renderer calls. A quadric is an opaque pointer from gluNewQuadric.
	/// </summary>
	internal static class Glu32
	{
		private const string Library = "glu32.dll";

		[DllImport(Library)]
		public static extern void gluPerspective(double fovy, double aspect, double zNear, double zFar);

		[DllImport(Library)]
		public static extern void gluLookAt(double eyeX, double eyeY, double eyeZ,
			double centerX, double centerY, double centerZ,
			double upX, double upY, double upZ);

		[DllImport(Library)]
		public static extern IntPtr gluNewQuadric();

		[DllImport(Library)]
		public static extern void gluDeleteQuadric(IntPtr quadric);

		[DllImport(Library)]
		public static extern void gluSphere(IntPtr quadric, double radius, int slices, int stacks);

		/// <summary>
		/// The cylinder runs along +z from 0 to height, open at both ends.
		/// </summary>
		[DllImport(Library)]
		public static extern void gluCylinder(IntPtr quadric, double baseRadius, double topRadius, double height,
			int slices, int stacks);
	}
}
