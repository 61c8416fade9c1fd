using System;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
	/// <summary>
	/// The gdi32.dll functions for the GL pixel format, buffer swaps and the bitmap font of the
	/// text labels.
	/// </summary>
	internal static class Gdi32
	{
		private const string Library = "gdi32.dll";

		[Flags]
		public enum PixelFlags : uint
		{
			PFD_DOUBLEBUFFER = 0x00000001,
			PFD_DRAW_TO_WINDOW = 0x00000004,
			PFD_SUPPORT_OPENGL = 0x00000020
		}

		public enum PixelType : byte
		{
			PFD_TYPE_RGBA = 0
		}

		public enum LayerType : byte
		{
			PFD_MAIN_PLANE = 0
		}

		public enum DeviceCap
		{
			BITSPIXEL = 12
		}

		/// <summary>
		/// 40 bytes, laid out field by field as in wingdi.h.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PIXELFORMATDESCRIPTOR
		{
			public ushort nSize;
			public ushort nVersion;
			public PixelFlags dwFlags;
			public byte iPixelType;
			public byte cColorBits;
			public byte cRedBits;
			public byte cRedShift;
			public byte cGreenBits;
			public byte cGreenShift;
			public byte cBlueBits;
			public byte cBlueShift;
			public byte cAlphaBits;
			public byte cAlphaShift;
			public byte cAccumBits;
			public byte cAccumRedBits;
			public byte cAccumGreenBits;
			public byte cAccumBlueBits;
			public byte cAccumAlphaBits;
			public byte cDepthBits;
			public byte cStencilBits;
			public byte cAuxBuffers;
			public byte iLayerType;
			public byte bReserved;
			public uint dwLayerMask;
			public uint dwVisibleMask;
			public uint dwDamageMask;
		}

		/// <summary>
		/// Returns a 1-based pixel format index, or 0 when nothing matches.
		/// </summary>
		[DllImport(Library)]
		public static extern int ChoosePixelFormat(IntPtr hdc, ref PIXELFORMATDESCRIPTOR pfd);

		/// <summary>
		/// Returns 0 on failure. A window's pixel format can be set only once.
		/// </summary>
		[DllImport(Library)]
		public static extern int SetPixelFormat(IntPtr hdc, int format, ref PIXELFORMATDESCRIPTOR pfd);

		[DllImport(Library)]
		public static extern bool SwapBuffers(IntPtr hdc);

		[DllImport(Library)]
		public static extern int GetDeviceCaps(IntPtr hdc, int index);

		/// <summary>
		/// A negative height asks for that character height in pixels. Returns IntPtr.Zero on
		/// failure.
		/// </summary>
		[DllImport(Library, CharSet = CharSet.Unicode)]
		public static extern IntPtr CreateFont(int height, int width, int escapement, int orientation, int weight,
			uint italic, uint underline, uint strikeOut, uint charSet, uint outPrecision, uint clipPrecision,
			uint quality, uint pitchAndFamily, string faceName);

		/// <summary>
		/// Returns the object that was selected before.
		/// </summary>
		[DllImport(Library)]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

		[DllImport(Library)]
		public static extern bool DeleteObject(IntPtr obj);
	}
}
