using System;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
	/// <summary>
	/// The wgl* functions, which opengl32.dll exports.
	/// </summary>
	internal static class Wgl
	{
		private const string Library = "opengl32.dll";

		/// <summary>
		/// The DC's pixel format must be set first. Returns IntPtr.Zero on failure.
		/// </summary>
		[DllImport(Library)]
		public static extern IntPtr wglCreateContext(IntPtr hdc);

		/// <summary>
		/// Passing IntPtr.Zero for hglrc releases the current context from the thread.
		/// </summary>
		[DllImport(Library)]
		public static extern bool wglMakeCurrent(IntPtr hdc, IntPtr hglrc);

		[DllImport(Library)]
		public static extern bool wglDeleteContext(IntPtr hglrc);

		/// <summary>
		/// Makes count display lists, from listBase on, that draw the glyphs first to first +
		/// count - 1 of the font selected into hdc at the raster position.
		/// </summary>
		[DllImport(Library, EntryPoint = "wglUseFontBitmapsW")]
		public static extern bool wglUseFontBitmaps(IntPtr hdc, uint first, uint count, uint listBase);
	}
}
