using System;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
	/// <summary>
	/// The opengl32.dll functions the renderer calls, with their GLenum values as nested enums.
	/// Every call needs a current rendering context on the calling thread.
	/// </summary>
	internal static class OpenGl32
	{
		/// <summary>
		/// Every function here belongs to OpenGL 1.1, which opengl32.dll exports directly; later
		/// functions would have to be loaded through wglGetProcAddress instead.
		/// </summary>
		private const string Library = "opengl32.dll";

		/// <summary>
		/// Flags, so both bits can be OR-ed to clear colour and depth in one glClear call.
		/// </summary>
		[Flags]
		public enum ClearBufferMask : uint
		{
			GL_DEPTH_BUFFER_BIT = 0x0100,
			GL_COLOR_BUFFER_BIT = 0x4000
		}

		public enum ListMode : uint
		{
			GL_COMPILE = 0x1300,
			GL_COMPILE_AND_EXECUTE = 0x1301
		}

		public enum MatrixMode : uint
		{
			GL_MODELVIEW = 0x1700,
			GL_PROJECTION = 0x1701
		}

		public enum Cap : uint
		{
			GL_LINE_STIPPLE = 0x0B24,
			GL_LIGHTING = 0x0B50,
			GL_COLOR_MATERIAL = 0x0B57,
			GL_DEPTH_TEST = 0x0B71,
			GL_NORMALIZE = 0x0BA1,
			/// <summary>
			/// Same value as GL_COLOR_BUFFER_BIT; the separate enum types keep the two from being
			/// mixed without a cast.
			/// </summary>
			GL_LIGHT0 = 0x4000
		}

		public enum GlError : uint
		{
			NoError = 0,
			InvalidEnum = 0x0500,
			InvalidValue = 0x0501,
			InvalidOperation = 0x0502,
			StackOverflow = 0x0503,
			StackUnderflow = 0x0504,
			OutOfMemory = 0x0505
		}

		public enum BeginMode : uint
		{
			GL_LINES = 0x0001,
			GL_LINE_LOOP = 0x0002,
			GL_LINE_STRIP = 0x0003
		}

		[Flags]
		public enum AttribMask : uint
		{
			GL_CURRENT_BIT = 0x00000001,
			GL_LINE_BIT = 0x00000004,
			GL_ENABLE_BIT = 0x00002000,
			GL_LIST_BIT = 0x00020000
		}

		public enum GetPName : uint
		{
			GL_MODELVIEW_MATRIX = 0x0BA6
		}

		public enum ListNameType : uint
		{
			GL_UNSIGNED_BYTE = 0x1401
		}

		/// <summary>
		/// Returns the first of range consecutive list names, or 0 when none could be allocated or
		/// range is 0.
		/// </summary>
		[DllImport(Library)]
		public static extern uint glGenLists(int range);

		[DllImport(Library)]
		public static extern void glDeleteLists(uint list, int range);

		[DllImport(Library)]
		public static extern void glNewList(uint list, ListMode mode);

		[DllImport(Library)]
		public static extern void glEndList();

		[DllImport(Library)]
		public static extern void glCallList(uint list);

		/// <summary>
		/// Each byte is added to the base set by glListBase to give the list called; n must not
		/// exceed lists.Length.
		/// </summary>
		[DllImport(Library)]
		public static extern void glCallLists(int n, ListNameType type, byte[] lists);

		[DllImport(Library)]
		public static extern void glListBase(uint listBase);

		[DllImport(Library)]
		public static extern void glClear(ClearBufferMask mask);

		/// <summary>
		/// Returns one recorded error and clears it; loop until NoError to drain them all.
		/// </summary>
		[DllImport(Library)]
		public static extern GlError glGetError();

		/// <summary>
		/// For GL_MODELVIEW_MATRIX, data needs at least 16 elements, filled in column-major order.
		/// </summary>
		[DllImport(Library)]
		public static extern void glGetFloatv(GetPName pname, float[] data);

		[DllImport(Library)]
		public static extern void glMatrixMode(MatrixMode mode);

		[DllImport(Library)]
		public static extern void glLoadIdentity();

		[DllImport(Library)]
		public static extern void glPushMatrix();

		[DllImport(Library)]
		public static extern void glPopMatrix();

		[DllImport(Library)]
		public static extern void glTranslatef(float x, float y, float z);

		[DllImport(Library)]
		public static extern void glRotatef(float angle, float x, float y, float z);

		[DllImport(Library)]
		public static extern void glScalef(float x, float y, float z);

		/// <summary>
		/// m holds 16 values in column-major order.
		/// </summary>
		[DllImport(Library)]
		public static extern void glMultMatrixf(float[] m);

		[DllImport(Library)]
		public static extern void glOrtho(double left, double right, double bottom, double top, double zNear, double zFar);

		[DllImport(Library)]
		public static extern void glViewport(int x, int y, int width, int height);

		[DllImport(Library)]
		public static extern void glEnable(Cap cap);

		[DllImport(Library)]
		public static extern void glDisable(Cap cap);

		[DllImport(Library)]
		public static extern void glPushAttrib(AttribMask mask);

		[DllImport(Library)]
		public static extern void glPopAttrib();

		[DllImport(Library)]
		public static extern void glBegin(BeginMode mode);

		[DllImport(Library)]
		public static extern void glEnd();

		[DllImport(Library)]
		public static extern void glVertex3f(float x, float y, float z);

		[DllImport(Library)]
		public static extern void glColor4f(float red, float green, float blue, float alpha);

		[DllImport(Library)]
		public static extern void glLineStipple(int factor, ushort pattern);

		[DllImport(Library)]
		public static extern void glRasterPos3f(float x, float y, float z);
	}
}
