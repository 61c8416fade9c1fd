using System;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
	/// <summary>
	/// Gets and releases the device context of a window.
	/// </summary>
	internal static class User32
	{
		private const string Library = "user32.dll";

		[DllImport(Library)]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport(Library)]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
	}
}
