/*
 * Computes camera rotations that look along a unit-cell axis, or along any direction with a chosen
 * up vector. The cell vectors a, b and c are the images of the unit axes under the cell matrix,
 * without translation.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
	public static class ViewOrientation
	{
		public static Quaternion AlongCellAxis(Matrix4x4 cellMatrix, CellAxis axis)
		{
			Vector3 a = Vector3.TransformNormal(Vector3.UnitX, cellMatrix);
			Vector3 b = Vector3.TransformNormal(Vector3.UnitY, cellMatrix);
			Vector3 c = Vector3.TransformNormal(Vector3.UnitZ, cellMatrix);

			switch (axis) {
				case CellAxis.A:
					// view a along +z, keep c as close as possible to screen-up
					return Along(-a, c);
				case CellAxis.B:
					// view b along +z, keep c as close as possible to screen-up
					return Along(-b, c);
				case CellAxis.C:
					// view c along +z, keep b as close as possible to screen-up
					return Along(-c, b);
				default:
					throw new ArgumentOutOfRangeException(nameof(axis), axis, "Unknown CellAxis value!");
			}
		}

		public static Quaternion Along(Vector3 viewDirection, Vector3 up)
		{
			// fromDirection points from the scene back toward the viewer.
			Vector3 fromDirection = Vector3.Normalize(-viewDirection);
			// Up is projected onto the plane perpendicular to the view. An up vector parallel to
			// the view leaves nothing and is rejected.
			Vector3 upOnPlane = up - Vector3.Dot(up, fromDirection) * fromDirection;
			if (upOnPlane.LengthSquared() < 1e-8f) {
				throw new ArgumentException("The up vector is parallel to the view direction.", nameof(up));
			}

			// First fromDirection is turned onto +Z, then the result is spun about Z by the angle
			// atan2(x, y), measured from +Y, so the projected up lands on +Y. The conjugate of
			// that unit quaternion, its inverse, is returned.
			Quaternion alignZ = FromTo(fromDirection, Vector3.UnitZ);
			Vector3 alignedUp = Vector3.Transform(Vector3.Normalize(upOnPlane), alignZ);
			Quaternion spin = Quaternion.CreateFromAxisAngle(Vector3.UnitZ, (float)Math.Atan2(alignedUp.X, alignedUp.Y));
			return Quaternion.Conjugate(Quaternion.Normalize(Quaternion.Concatenate(alignZ, spin)));
		}

		private static Quaternion FromTo(Vector3 from, Vector3 to)
		{
			float dot = Vector3.Dot(from, to);
			// Near-parallel vectors need no rotation. Opposite vectors need a half turn about any
			// perpendicular axis, which comes from X unless from lies along X, in which case it
			// comes from Y.
			if (dot > 0.999999f) {
				return Quaternion.Identity;
			}
			if (dot < -0.999999f) {
				Vector3 ortho = Vector3.Cross(Vector3.UnitX, from);
				if (ortho.LengthSquared() < 1e-6f) {
					ortho = Vector3.Cross(Vector3.UnitY, from);
				}
				return Quaternion.CreateFromAxisAngle(Vector3.Normalize(ortho), (float)Math.PI);
			}
			return Quaternion.CreateFromAxisAngle(Vector3.Normalize(Vector3.Cross(from, to)), (float)Math.Acos(dot));
		}
	}
}
