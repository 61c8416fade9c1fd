/*
 * Owns an OpenGL context for a Win32 window and draws the structure scene into it. The constructor
 * makes the context current before it creates display lists and the renderer. Redraw clears the
 * buffers, applies the camera, then replays or re-records cached display lists for the structures
 * and for the labels. It draws restriction, selection and measurement overlays between the two
 * lists and then swaps buffers. Structure and display-mode setters mark both lists stale through
 * InvalidateScene, and the next Redraw rebuilds them. Dispose releases the renderer, then the
 * rendering context, then the device context.
 */
using System;
using System.Drawing;
using System.Numerics;

namespace checkCIF_DFT
{
	internal class OpenGlEngine : IDisposable
	{
		public Size Size
		{
			get => _size;
			set => SetSize(value);
		}
		/// <summary>
		/// The camera is exposed so callers can drag, zoom and resize it directly. Redraw reads it
		/// on every frame.
		/// </summary>
		public GlCamera Camera { get; } = new GlCamera();

		private readonly GlPrimitiveRenderer primitiveRenderer;
		private readonly DualStructureVisualizer dualStructureVisualizer;
		private bool disposed;

		/// <summary>
		/// Both stay null until they are set, and Redraw skips the matching overlays while they are
		/// null.
		/// </summary>
		private SelectionState selectionState = null;
		private MeasurementCollection measurementCollection = null;

		private IntPtr hwnd;
		private IntPtr hDC;
		private IntPtr hRC;
		/// <summary>
		/// The structure and label display lists are cached separately, each with its own stale
		/// flag. Both flags are raised together by InvalidateScene.
		/// </summary>
		private bool requireNewGlList = false;
		private uint sceneGlList;
		private bool requireNewLabelList = false;
		private uint labelGlList;
		private Size _size;

		public OpenGlEngine(IntPtr hwnd, VisualConfig visualConfig)
		{
			// GL calls go to the current context, so the context must be created and made current
			// before glGenLists.
			this.SetContext(hwnd);
			this.sceneGlList = OpenGl32.glGenLists(1);
			this.labelGlList = OpenGl32.glGenLists(1);

			this.primitiveRenderer = new GlPrimitiveRenderer(hDC);
			this.dualStructureVisualizer = new DualStructureVisualizer(primitiveRenderer, visualConfig);
		}

		public void Redraw()
		{
			OpenGl32.glClear(OpenGl32.ClearBufferMask.GL_COLOR_BUFFER_BIT | OpenGl32.ClearBufferMask.GL_DEPTH_BUFFER_BIT);
			GlHelper.CheckGlError("Redraw");

			this.SetDefaultModelView();
			if (!this.dualStructureVisualizer.HasInputStructure) {
				this.DrawDummyScene();
			}
			else if (this.requireNewGlList) {
				// The old list is freed and a fresh name is taken. GL_COMPILE_AND_EXECUTE records
				// the list and draws it in the same frame.
				OpenGl32.glDeleteLists(this.sceneGlList, 1);
				this.sceneGlList = OpenGl32.glGenLists(1);
				OpenGl32.glNewList(this.sceneGlList, OpenGl32.ListMode.GL_COMPILE_AND_EXECUTE);

				// SceneCenter is read after RecalculateScene. The centring translation is recorded
				// into the list so that later replays stay centred.
				this.dualStructureVisualizer.RecalculateScene();
				var center = this.dualStructureVisualizer.SceneCenter;
				OpenGl32.glTranslatef(-center.X, -center.Y, -center.Z);
				this.dualStructureVisualizer.DrawStructures();
				OpenGl32.glEndList();
				this.requireNewGlList = false;
			}
			else {
				OpenGl32.glCallList(this.sceneGlList);
			}
			// These overlays are drawn every frame outside the scene list. The translation from
			// the scene list stays on the model-view matrix, so they share its centred frame.
			if (this.dualStructureVisualizer.HasInputStructure) {
				if (this.dualStructureVisualizer.DisplayMode == DisplayMode.RadiusRestricted) {
					this.primitiveRenderer.DrawBillboardDashedCircle(this.dualStructureVisualizer.RestrictionCenter,
						this.dualStructureVisualizer.RestrictionRadius, ColorF.Magenta);
				}

				if (this.selectionState != null) {
					this.dualStructureVisualizer.DrawSelectionHighlights(this.selectionState);
				}
				if (this.measurementCollection != null) {
					this.dualStructureVisualizer.DrawMeasurements();
				}

				// The labels follow the same rebuild-or-replay pattern as the scene list, after
				// the overlays.
				if (this.requireNewLabelList) {
					OpenGl32.glDeleteLists(this.labelGlList, 1);
					this.labelGlList = OpenGl32.glGenLists(1);
					OpenGl32.glNewList(this.labelGlList, OpenGl32.ListMode.GL_COMPILE_AND_EXECUTE);

					this.dualStructureVisualizer.DrawLabels();
					OpenGl32.glEndList();
					this.requireNewLabelList = false;
				}
				else {
					OpenGl32.glCallList(this.labelGlList);
				}
			}

			// Swapping relies on the double-buffered pixel format requested in SetupPixelFormat.
			Gdi32.SwapBuffers(hDC);
		}

		public void InvalidateScene()
		{
			this.requireNewGlList = true;
			this.requireNewLabelList = true;
		}

		public void SetStructure(Structure structure, StructureModel structureModel)
		{
			this.dualStructureVisualizer.SetStructure(structure, structureModel);
			this.InvalidateScene();
		}

		public void ClearStructure(StructureModel structureModel)
		{
			this.dualStructureVisualizer.ClearStructure(structureModel);
			this.InvalidateScene();
		}

		/// <summary>
		/// This only forwards to the visualizer and does not call InvalidateScene or Redraw.
		/// SetStructureAnalysis does the same.
		/// </summary>
		public void SetStructureColoring(StructureModel structureModel, StructureColoring structureColoring)
		{
			this.dualStructureVisualizer.SetStructureColoring(structureModel, structureColoring);
		}

		/// <summary>
		/// Display-mode changes rebuild and draw immediately, whereas SetStructure and
		/// ClearStructure leave the Redraw to the caller.
		/// </summary>
		public void SetDisplayModeRegular()
		{
			this.dualStructureVisualizer.SetDisplayModeRegular();
			this.InvalidateScene();
			this.Redraw();
		}

		public void SetDisplayModeRadiusRestricted(Vector3 centerCart, float radius)
		{
			this.dualStructureVisualizer.SetDisplayModeRadiusRestricted(centerCart, radius);
			this.InvalidateScene();
			this.Redraw();
		}

		public void SetStructureAnalysis(StructuresAnalysis analysis)
		{
			this.dualStructureVisualizer.SetStructureAnalysis(analysis);
		}

		public void SetSelectionState(SelectionState selectionState)
		{
			this.selectionState = selectionState;
		}

		public void SetMeasurementCollection(MeasurementCollection measurementCollection)
		{
			this.measurementCollection = measurementCollection;
			this.dualStructureVisualizer.SetMeasurementCollection(measurementCollection);
		}

		public MeasurementAtom? PickAtom(int screenX, int screenY)
		{
			Ray pickingRay = this.Camera.GetPickingRay(screenX, screenY);
			var sceneCenter = this.dualStructureVisualizer.SceneCenter;
			// The camera's ray is in centred model space. Adding SceneCenter undoes the
			// translation recorded in the scene list so the ray meets the structure's own
			// coordinates.
			var adjustedRay = new Ray(pickingRay.Origin + sceneCenter, pickingRay.Direction);
			return this.dualStructureVisualizer.PickAtom(adjustedRay);
		}

		public void MoveModel(Direction direction)
		{
			this.Camera.Move(direction);
			this.Redraw();
		}

		public void ResetModelPosition()
		{
			Camera.ResetPosition();
			this.Redraw();
		}

		public ViewState GetView()
		{
			return Camera.GetView();
		}

		public void SetView(ViewState view)
		{
			Camera.SetView(view);
			this.Redraw();
		}

		public void Dispose()
		{
			// A second Dispose call returns immediately.
			if (this.disposed) {
				return;
			}

			this.primitiveRenderer?.Dispose();

			if (this.hRC != IntPtr.Zero) {
				// The context is released from being current before it is deleted. The device
				// context is then returned to the window it came from.
				Wgl.wglMakeCurrent(IntPtr.Zero, IntPtr.Zero);
				Wgl.wglDeleteContext(this.hRC);
				this.hRC = IntPtr.Zero;
			}
			if (this.hDC != IntPtr.Zero) {
				User32.ReleaseDC(this.hwnd, this.hDC);
				this.hDC = IntPtr.Zero;
			}

			this.disposed = true;
		}

		private void SetContext(IntPtr hwnd)
		{
			this.hwnd = hwnd;
			this.hDC = User32.GetDC(this.hwnd);
			if (this.hDC == IntPtr.Zero) {
				throw new Exception("Cannot create a GL device context.");
			}

			// The pixel format must be set on the device context before wglCreateContext can
			// create a matching context. Each failing step throws.
			this.SetupPixelFormat(this.hDC);
			this.hRC = Wgl.wglCreateContext(this.hDC);
			if (this.hRC == IntPtr.Zero) {
				throw new GlContextException("Cannot create a GL rendering context. This may be caused by not having the proper GPU driver installed.");
			}

			if (!Wgl.wglMakeCurrent(this.hDC, this.hRC)) {
				throw new Exception("Cannot activate the GL rendering context.");
			}
			GlHelper.CheckGlError("SetContext");
		}

		private void SetupPixelFormat(IntPtr hdc)
		{
			Gdi32.PIXELFORMATDESCRIPTOR pfd = new Gdi32.PIXELFORMATDESCRIPTOR();
			// The descriptor's nSize must hold its own marshalled size.
			pfd.nSize = (ushort) System.Runtime.InteropServices.Marshal.SizeOf(typeof(Gdi32.PIXELFORMATDESCRIPTOR));
			pfd.nVersion = 1;
			pfd.dwFlags = Gdi32.PixelFlags.PFD_DRAW_TO_WINDOW |
				Gdi32.PixelFlags.PFD_SUPPORT_OPENGL | Gdi32.PixelFlags.PFD_DOUBLEBUFFER;
			pfd.iPixelType = (byte)Gdi32.PixelType.PFD_TYPE_RGBA;
			// Colour depth follows the device's bits per pixel, and a 32-bit depth buffer is
			// requested. ChoosePixelFormat returns the closest available match.
			pfd.cColorBits = (byte) Gdi32.GetDeviceCaps(hdc, (int)Gdi32.DeviceCap.BITSPIXEL);
			pfd.cRedBits = 0;
			pfd.cRedShift = 0;
			pfd.cGreenBits = 0;
			pfd.cGreenShift = 0;
			pfd.cBlueBits = 0;
			pfd.cBlueShift = 0;
			pfd.cAlphaBits = 0;
			pfd.cAlphaShift = 0;
			pfd.cAccumBits = 0;
			pfd.cAccumRedBits = 0;
			pfd.cAccumGreenBits = 0;
			pfd.cAccumBlueBits = 0;
			pfd.cAccumAlphaBits = 0;
			pfd.cDepthBits = 32;
			pfd.cStencilBits = 0;
			pfd.cAuxBuffers = 0;
			pfd.iLayerType = (byte)Gdi32.LayerType.PFD_MAIN_PLANE;
			pfd.bReserved = 0;
			pfd.dwLayerMask = 0;
			pfd.dwVisibleMask = 0;
			pfd.dwDamageMask = 0;

			int pixelformat = Gdi32.ChoosePixelFormat(hdc, ref pfd);
			if (pixelformat == 0) {
				throw new Exception("Cannot find a suitable pixel format.");
			}

			if (Gdi32.SetPixelFormat(hdc, pixelformat, ref pfd) == 0) {
				throw new Exception("Cannot set the pixel format.");
			}
		}

		private void SetSize(Size size)
		{
			// Sizes are clamped to at least 1 so the aspect-ratio divisions in ApplyProjection
			// never see zero.
			var width = Math.Max(1, size.Width);
			var height = Math.Max(1, size.Height);
			this._size = new Size(width, height);
			OpenGl32.glViewport(0, 0, this._size.Width, this._size.Height);
			GlHelper.CheckGlError("SetSize");

			// ApplyProjection leaves GL_PROJECTION as the current matrix mode. SetDefaultModelView
			// switches back to GL_MODELVIEW on every Redraw.
			this.Camera.ApplyProjection(this._size.Width, this._size.Height);
			Camera.SetViewportSize(width, height);
		}

		private void SetDefaultModelView()
		{
			OpenGl32.glMatrixMode(OpenGl32.MatrixMode.GL_MODELVIEW);
			// The model-view matrix is reset each frame so camera transforms don't accumulate
			// between redraws.
			OpenGl32.glLoadIdentity();
			this.Camera.ApplyToGl();
		}

		private void DrawDummyScene()
		{
			// Loading the identity puts the placeholder text in eye coordinates, in front of the
			// camera and unaffected by rotation or zoom. The pop restores the camera matrix.
			OpenGl32.glPushMatrix();
			OpenGl32.glLoadIdentity();

			primitiveRenderer.DrawOverlay(() =>
			{
				primitiveRenderer.ShowText(new Vector3(-5.0f, 0, -10.0f), "No structure loaded", ColorF.White);
			});

			OpenGl32.glPopMatrix();
		}
	}
}
