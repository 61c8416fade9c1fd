/*
 * Turns a mouse drag between two points in −1..1 coordinates into a rotation quaternion using a
 * virtual trackball. Each point is lifted onto a sphere of radius 0.8 that blends into a
 * hyperbolic sheet farther out. The rotation turns one lifted point onto the other.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
	internal class Trackball
	{
		private const float trackballSize = 0.8f;

		public Quaternion SimulateTrackball(float p1x, float p1y, float p2x, float p2y)
		{
			float a, t;
			Vector3 v1, v2, axis;

			// Identical points give the identity and avoid normalising a zero-length axis.
			if (p1x == p2x && p1y == p2y) {
				return new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
			}

			v1 = new Vector3(p1x, p1y, this.TbProjectToSphere(trackballSize, p1x, p1y));
			v2 = new Vector3(p2x, p2y, this.TbProjectToSphere(trackballSize, p2x, p2y));

			axis = Vector3.Cross(v2, v1);
			Vector3 vDifference = Vector3.Subtract(v1, v2);
			// t is clamped to −1..1 so Asin stays defined when the points are far apart. The
			// rotation angle is twice asin(t).
			t = (vDifference).Length() / (2.0f * trackballSize);
			if (t > 1.0) {
				t = 1.0f;
			}
			if (t < -1.0) {
				t = -1.0f;
			}
			a = 2.0f * (float) Math.Asin(t);

			return Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis), a);
		}

		public Quaternion CombineQuats(Quaternion q1, Quaternion q2)
		{
			return Quaternion.Normalize(Quaternion.Multiply(q2, q1));
		}

		private float TbProjectToSphere(float r, float x, float y)
		{
			float d = (float) Math.Sqrt(x*x + y*y);
			float z;
			// Inside d < r/√2 the surface is the sphere z = √(r² − d²); outside it is z = r²/(2d).
			// Both give r/√2 at d = r/√2, so the surface is continuous.
			if (d < r * 0.70710678118654752440) { // inside sphere
				z = (float) Math.Sqrt(r*r - d*d);
			}
			else { // on hyperbola
				float t = r / 1.41421356f;
				z = t*t / d;
			}
			return z;
		}
	}
}
