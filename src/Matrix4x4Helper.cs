/*
 * Transposes only the upper-left 3×3 block of a 4×4 matrix, leaving the fourth row and fourth
 * column where they are, and compares two matrices element by element within a tolerance. Each
 * operation has a float version on System.Numerics and a double version on System.DoubleNumerics
 * that works the same way.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
    static class Matrix4x4Helper
    {
        /// <summary>
        /// Swaps Mij with Mji for i and j in 1 to 3 and copies M14, M24, M34 and M41 to M44
        /// unchanged. Translation stored in the fourth row, where System.Numerics places it,
        /// therefore stays in that row. For example, M12=1, M21=0 and M41=0.5 become M12=0, M21=1
        /// and M41=0.5.
        /// </summary>
        public static Matrix4x4 TransposeSymmetryMatrix(Matrix4x4 matrix)
        {
            return new Matrix4x4
            {
                M11 = matrix.M11,
                M12 = matrix.M21,
                M13 = matrix.M31,
                M14 = matrix.M14,

                M21 = matrix.M12,
                M22 = matrix.M22,
                M23 = matrix.M32,
                M24 = matrix.M24,

                M31 = matrix.M13,
                M32 = matrix.M23,
                M33 = matrix.M33,
                M34 = matrix.M34,

                M41 = matrix.M41,
                M42 = matrix.M42,
                M43 = matrix.M43,
                M44 = matrix.M44
            };
        }

        /// <summary>
        /// All sixteen absolute differences must be strictly below the tolerance. A tolerance of 0
        /// therefore always gives false, and any NaN element also makes the result false.
        /// </summary>
        public static bool MatricesAreIdentical(Matrix4x4 mat1, Matrix4x4 mat2, float tolerance)
        {
            return Math.Abs(mat1.M11 - mat2.M11) < tolerance
                && Math.Abs(mat1.M12 - mat2.M12) < tolerance
                && Math.Abs(mat1.M13 - mat2.M13) < tolerance
                && Math.Abs(mat1.M14 - mat2.M14) < tolerance
                && Math.Abs(mat1.M21 - mat2.M21) < tolerance
                && Math.Abs(mat1.M22 - mat2.M22) < tolerance
                && Math.Abs(mat1.M23 - mat2.M23) < tolerance
                && Math.Abs(mat1.M24 - mat2.M24) < tolerance
                && Math.Abs(mat1.M31 - mat2.M31) < tolerance
                && Math.Abs(mat1.M32 - mat2.M32) < tolerance
                && Math.Abs(mat1.M33 - mat2.M33) < tolerance
                && Math.Abs(mat1.M34 - mat2.M34) < tolerance
                && Math.Abs(mat1.M41 - mat2.M41) < tolerance
                && Math.Abs(mat1.M42 - mat2.M42) < tolerance
                && Math.Abs(mat1.M43 - mat2.M43) < tolerance
                && Math.Abs(mat1.M44 - mat2.M44) < tolerance;
        }

        /// <summary>
        /// Same 3×3 block transpose as the float version, done on double matrices.
        /// </summary>
        public static System.DoubleNumerics.Matrix4x4 TransposeSymmetryMatrixD(System.DoubleNumerics.Matrix4x4 matrix)
        {
            return new System.DoubleNumerics.Matrix4x4
            {
                M11 = matrix.M11,
                M12 = matrix.M21,
                M13 = matrix.M31,
                M14 = matrix.M14,

                M21 = matrix.M12,
                M22 = matrix.M22,
                M23 = matrix.M32,
                M24 = matrix.M24,

                M31 = matrix.M13,
                M32 = matrix.M23,
                M33 = matrix.M33,
                M34 = matrix.M34,

                M41 = matrix.M41,
                M42 = matrix.M42,
                M43 = matrix.M43,
                M44 = matrix.M44
            };
        }

        /// <summary>
        /// Applies the same strict per-element rule in double precision; a difference of 1e-9
        /// against a tolerance of 1e-6 passes.
        /// </summary>
        public static bool MatricesAreIdentical(System.DoubleNumerics.Matrix4x4 mat1, System.DoubleNumerics.Matrix4x4 mat2, double tolerance)
        {
            return Math.Abs(mat1.M11 - mat2.M11) < tolerance
                && Math.Abs(mat1.M12 - mat2.M12) < tolerance
                && Math.Abs(mat1.M13 - mat2.M13) < tolerance
                && Math.Abs(mat1.M14 - mat2.M14) < tolerance
                && Math.Abs(mat1.M21 - mat2.M21) < tolerance
                && Math.Abs(mat1.M22 - mat2.M22) < tolerance
                && Math.Abs(mat1.M23 - mat2.M23) < tolerance
                && Math.Abs(mat1.M24 - mat2.M24) < tolerance
                && Math.Abs(mat1.M31 - mat2.M31) < tolerance
                && Math.Abs(mat1.M32 - mat2.M32) < tolerance
                && Math.Abs(mat1.M33 - mat2.M33) < tolerance
                && Math.Abs(mat1.M34 - mat2.M34) < tolerance
                && Math.Abs(mat1.M41 - mat2.M41) < tolerance
                && Math.Abs(mat1.M42 - mat2.M42) < tolerance
                && Math.Abs(mat1.M43 - mat2.M43) < tolerance
                && Math.Abs(mat1.M44 - mat2.M44) < tolerance;
        }
    }
}
