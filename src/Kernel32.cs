using System;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
	/// <summary>
	/// Job objects, so that a process and everything it starts can be ended together.
	/// </summary>
	internal static class Kernel32
	{
		private const string Library = "kernel32.dll";

		/// <summary>
		/// Returns IntPtr.Zero on failure.
		/// </summary>
		[DllImport(Library, CharSet = CharSet.Unicode)]
		public static extern IntPtr CreateJobObject(IntPtr lpJobAttributes, string lpName);

		[DllImport(Library)]
		public static extern bool AssignProcessToJobObject(IntPtr hJob, IntPtr hProcess);

		/// <summary>
		/// Ends every process in the job with the given exit code.
		/// </summary>
		[DllImport(Library)]
		public static extern bool TerminateJobObject(IntPtr hJob, uint uExitCode);

		[DllImport(Library)]
		public static extern bool CloseHandle(IntPtr hObject);
	}
}
