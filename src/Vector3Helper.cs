/*
 * Computes angles in degrees from 3D points: the signed torsion angle of four points, the angle at
 * a middle point, and the angle between two vectors in float or double.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
    static class Vector3Helper
    {
        /// <summary>
        /// Uses the normals of planes A-B-C and B-C-D. Their dot product gives the cosine part and
        /// the length of their cross product the sine part, so atan2 covers the full -180 to 180
        /// range. The sign depends on whether that cross product points along B to C.
        /// </summary>
        public static float GetTorsionAngle(Vector3 A, Vector3 B, Vector3 C, Vector3 D)
        {
            Vector3 b1 = B - A;
            Vector3 b2 = C - B;
            Vector3 b3 = D - C;

            Vector3 n1 = Vector3.Cross(b1, b2);
            Vector3 n2 = Vector3.Cross(b2, b3);

            float denominator = Vector3.Dot(n1, n2);

            Vector3 m1 = Vector3.Cross(n1, n2);

            float n = Vector3.Dot(b2, m1) < 0 ? -1 : 1;

            float radians = (float)Math.Atan2(n * m1.Length(), denominator);

            return MathHelper.AngleRadToDegree(radians);
        }

        public static float GetAngle(Vector3 point1, Vector3 point2, Vector3 point3)
        {
            Vector3 vector1 = point1 - point2;
            Vector3 vector2 = point3 - point2;

            return GetVectorAngleDeg(vector1, vector2);
        }

        /// <summary>
        /// Rounding can push the cosine just outside [-1, 1], where Acos would give NaN, so such
        /// values are pinned to 0° or 180°. A zero-length vector makes the cosine NaN, which passes
        /// both checks and is returned as NaN.
        /// </summary>
        public static float GetVectorAngleDeg(Vector3 vector1, Vector3 vector2)
        {
            float magnitude = Vector3.Dot(vector1, vector2) / (vector1.Length() * vector2.Length());
            float angleDegrees;

            if (magnitude > 1.0f)
            {
                angleDegrees = 0.0f;
            }
            else if (magnitude < -1.0f)
            {
                angleDegrees = 180.0f;
            }
            else
            {
                angleDegrees = (float)(Math.Acos(magnitude) * 180.0f / Math.PI);
            }
            return angleDegrees;
        }

        public static double GetVectorAngleDeg(System.DoubleNumerics.Vector3 vector1, System.DoubleNumerics.Vector3 vector2)
        {
            double magnitude = System.DoubleNumerics.Vector3.Dot(vector1, vector2) / (vector1.Length() * vector2.Length());
            double angleDegrees;

            if (magnitude > 1.0f)
            {
                angleDegrees = 0.0f;
            }
            else if (magnitude < -1.0f)
            {
                angleDegrees = 180.0f;
            }
            else
            {
                angleDegrees = Math.Acos(magnitude) * 180.0 / Math.PI;
            }
            return angleDegrees;
        }
    }
}
