/*
 * Keeps the view state for a fixed-function OpenGL scene. The eye sits fixed on the +z axis
 * looking at the origin, and the scene gets a trackball-driven rotation, a uniform scale and a
 * shift. ApplyProjection sets the projection matrix and ApplyToGl multiplies the model-view
 * matrix. GetPickingRay inverts those same transforms to turn a pixel into a model-space ray. A
 * drag runs BeginDrag, then UpdateDrag any number of times, then EndDrag, which commits the
 * rotation so the next drag builds on it.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
	internal class GlCamera
	{
		private readonly double[] eye = new double[] { 0, 0, 30 };
		private readonly double[] center = new double[] { 0, 0, 0 };
		private readonly double[] up = new double[] { 0, 1, 0 };

		private Trackball trackball = new Trackball();
		private Quaternion currentRotation = Quaternion.Identity;
		/// <summary>
		/// committedRotation is the rotation at the end of the last drag. currentRotation is that
		/// rotation combined with the live drag, and it is what gets drawn and picked.
		/// </summary>
		private Quaternion committedRotation = Quaternion.Identity;
		private Quaternion dragDelta = Quaternion.Identity;

		/// <summary>
		/// Holds the scale for which GL_NORMALIZE was last set, so the GL state only changes when
		/// Scale changes.
		/// </summary>
		private float appliedScale = 1.0f;

		private int dragBeginX;
		private int dragBeginY;

		private int viewportWidth = 1;
		private int viewportHeight = 1;
		private const float MoveStep = 0.5f;
		private const float ZoomStep = 0.05f;

		public Vector3 Shift { get; set; } = Vector3.Zero;
		public float Scale { get; set; } = 1.0f;
		public ProjectionMode ProjectionMode { get; set; } = ProjectionMode.Orthographic;

		public void SetViewportSize(int width, int height)
		{
			// Zero sizes become 1 so the divisions in picking and drag normalisation never divide
			// by zero.
			this.viewportWidth = width == 0 ? 1 : width;
			this.viewportHeight = height == 0 ? 1 : height;
		}

		public void ApplyProjection(int width, int height, bool preserveMatrix = false)
		{
			// With preserveMatrix, the projection is multiplied onto whatever matrix is current
			// instead of replacing the projection matrix.
			if (!preserveMatrix) {
				OpenGl32.glMatrixMode(OpenGl32.MatrixMode.GL_PROJECTION);
				OpenGl32.glLoadIdentity();
			}

			if (this.ProjectionMode == ProjectionMode.Perspective) {
				Glu32.gluPerspective(45.0, (double) width / height, 0.1f, 100.0);
			}
			else if (this.ProjectionMode == ProjectionMode.Orthographic) {
				const float scale = 20.0f;
				// The half-width is fixed at 20 units and the half-height follows the aspect
				// ratio. For example, 800×600 gives ±20 by ±15.
				float orthoY = scale * height / width;
				OpenGl32.glOrtho(-scale, scale, -orthoY, orthoY, 0.1f, 100.0);
			}
			GlHelper.CheckGlError("ApplyProjection");
		}

		public void ApplyToGl()
		{
			Glu32.gluLookAt(eye[0], eye[1], eye[2],
				center[0], center[1], center[2],
				up[0], up[1], up[2]);

			var rotation = Matrix4x4.CreateFromQuaternion(this.currentRotation);
			OpenGl32.glMultMatrixf(Matrix4x4.Transpose(rotation).CopyToArray());

			// glScalef also scales normals, which upsets lighting, so GL_NORMALIZE is enabled
			// whenever the scale differs from 1.
			if (this.Scale != this.appliedScale) {
				if (this.Scale == 1.0f) {
					OpenGl32.glDisable(OpenGl32.Cap.GL_NORMALIZE);
				}
				else {
					OpenGl32.glEnable(OpenGl32.Cap.GL_NORMALIZE);
				}
				this.appliedScale = this.Scale;
			}

			// GL applies these in order, so a vertex v ends up at rotation(Shift + Scale·v). Shift
			// is therefore expressed in rotated, unscaled units.
			OpenGl32.glTranslatef(this.Shift.X, this.Shift.Y, this.Shift.Z);
			OpenGl32.glScalef(this.Scale, this.Scale, this.Scale);
			GlHelper.CheckGlError("ApplyToGl");
		}

		public Ray GetPickingRay(int screenX, int screenY)
		{
			// Convert screen coords (0..w-1, 0..h-1) to NDC (-1..1)
			float ndcX = (2.0f * screenX) / this.viewportWidth - 1.0f;
			// The y axis is flipped because screen y grows downward.
			float ndcY = 1.0f - (2.0f * screenY) / this.viewportHeight;

			Quaternion camRotation = currentRotation;

			if (ProjectionMode == ProjectionMode.Orthographic) {
				const float orthoScale = 20.0f;
				float orthoY = orthoScale * viewportHeight / viewportWidth;

				// In orthographic mode every ray starts at the pixel's spot on the eye plane at z
				// = 30, and all rays share the view direction.
				Vector3 rayOrigin = Vector3.Transform(new Vector3(ndcX * orthoScale, ndcY * orthoY, (float)eye[2]), camRotation);
				// This inverts ApplyToGl step by step: rotate, remove the shift, then divide by
				// the scale.
				rayOrigin = (rayOrigin - Shift) / Scale;
				Vector3 rayDirection = Vector3.Normalize(Vector3.Transform(new Vector3(0, 0, -1), camRotation));
				return new Ray(rayOrigin, rayDirection);
			}

			float aspect = (float)viewportWidth / viewportHeight;
			// Matches the 45° vertical field of view passed to gluPerspective; tanHalfFov is about
			// 0.414.
			float tanHalfFov = (float)Math.Tan(45.0 * Math.PI / 180.0 / 2.0);
			Vector3 perspOrigin = Vector3.Transform(new Vector3(0, 0, (float)eye[2]), camRotation);
			perspOrigin = (perspOrigin - Shift) / Scale;
			Vector3 perspDir = Vector3.Normalize(Vector3.Transform(
				Vector3.Normalize(new Vector3(ndcX * aspect * tanHalfFov, ndcY * tanHalfFov, -1)), camRotation));
			return new Ray(perspOrigin, perspDir);
		}

		public void BeginDrag(int x, int y)
		{
			this.dragBeginX = x;
			this.dragBeginY = y;
			this.dragDelta = Quaternion.Identity;
		}

		public void UpdateDrag(int x, int y)
		{
			// Both drag points are mapped to −1..1 with y up, the range the trackball projection
			// expects.
			float x1 = (2.0f * this.dragBeginX - this.viewportWidth) / this.viewportWidth;
			float y1 = (this.viewportHeight - 2.0f * this.dragBeginY) / this.viewportHeight;

			float x2 = (2.0f * x - this.viewportWidth) / this.viewportWidth;
			float y2 = (this.viewportHeight - 2.0f * y) / this.viewportHeight;

			this.dragDelta = this.trackball.SimulateTrackball(x1, y1, x2, y2);
			// The delta is always combined with the committed rotation, so each update replaces
			// the previous drag step instead of piling it up.
			this.currentRotation = Quaternion.Normalize(this.trackball.CombineQuats(this.dragDelta, this.committedRotation));
		}

		public void EndDrag()
		{
			this.committedRotation = this.currentRotation;
			this.dragDelta = Quaternion.Identity;
		}

		public void Zoom(float wheelDelta)
		{
			if (wheelDelta > 0) {
				// Each wheel event scales by a fixed 5% in or out, whatever the size of
				// wheelDelta.
				this.Scale *= (1.0f + ZoomStep);
			}
			else if (wheelDelta < 0) {
				this.Scale *= (1.0f - ZoomStep);
			}
		}

		public void Move(Direction direction)
		{
			// to move the direction relative to the current rotation
			// create a rotation matrix from the current rotation
			var rotation = Matrix4x4.CreateFromQuaternion(this.currentRotation);
			Vector3 moveVector;
			switch (direction) {
				case Direction.Up:
					moveVector = new Vector3(0, 1, 0);
					break;
				case Direction.Down:
					moveVector = new Vector3(0, -1, 0);
					break;
				case Direction.Left:
					moveVector = new Vector3(-1, 0, 0);
					break;
				case Direction.Right:
					moveVector = new Vector3(1, 0, 0);
					break;
				default:
					return;
			}
			// transform the move vector by the rotation matrix
			var transformedMove = Vector3.Transform(moveVector, rotation);
			// MoveStep is added to Shift, which is applied before scaling, so one step covers the
			// same model distance at any zoom.
			this.Shift += transformedMove * MoveStep;

		}

		public void ResetPosition()
		{
			this.Shift = Vector3.Zero;
		}

		public ViewState GetView()
		{
			return new ViewState(this.currentRotation, this.Scale, this.Shift);
		}

		public void SetView(ViewState view)
		{
			this.currentRotation = view.Rotation;
			// Committing the restored rotation makes the next drag start from the restored view.
			this.committedRotation = view.Rotation;
			this.dragDelta = Quaternion.Identity;
			this.Scale = view.Scale;
			this.Shift = view.Shift;
		}
	}
}
