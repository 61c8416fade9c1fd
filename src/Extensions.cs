/*
 * Helpers for System.Numerics values: an exact all-zero vector test, and copies of a float 4x4
 * matrix into a double-precision matrix or a flat row-major array.
 */
using DN = System.DoubleNumerics;

namespace checkCIF_DFT
{
    internal static class Extensions
    {
        public static bool IsZero(System.Numerics.Vector3 v)
        {
            // The comparison is exact, so a component such as 1e-7 left by rounding makes the
            // vector count as nonzero.
            return v.X == 0 && v.Y == 0 && v.Z == 0;
        }

        public static DN.Matrix4x4 ToMatrix4x4D(this System.Numerics.Matrix4x4 m)
        {
            // Each float widens to double without loss and keeps its position.
            return new DN.Matrix4x4(
                m.M11, m.M12, m.M13, m.M14,
                m.M21, m.M22, m.M23, m.M24,
                m.M31, m.M32, m.M33, m.M34,
                m.M41, m.M42, m.M43, m.M44);
        }

        /// <summary>
        /// Row-major: M11, M12, ..., M44.
        /// </summary>
        public static float[] CopyToArray(this System.Numerics.Matrix4x4 m)
        {
            return new[]
            {
                m.M11, m.M12, m.M13, m.M14,
                m.M21, m.M22, m.M23, m.M24,
                m.M31, m.M32, m.M33, m.M34,
                m.M41, m.M42, m.M43, m.M44
            };
        }
    }
}
