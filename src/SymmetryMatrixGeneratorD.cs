/*
 * Turns text symmetry operations into 4x4 matrices through SymmetryOperationParserD, one per
 * operation and in input order. It also rewrites a fractional symmetry matrix in Cartesian form
 * using a cell matrix.
 */
using System;
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT {
    public static class SymmetryMatrixGeneratorD {
        public static List<Matrix4x4> GetSymmetryMatrices(List<SymmetryOperation> operations) {
            if(operations is null) {
                throw new ArgumentNullException(nameof(operations));
            }

            var symmetryMatrices = new List<Matrix4x4>();

            for(int i = 0; i < operations.Count; i++) {
                var matrix = GetSymmetryMatrix(operations[i]);

                symmetryMatrices.Add(matrix);
            }
            return symmetryMatrices;
        }

        public static Matrix4x4 GetSymmetryMatrix(SymmetryOperation operation) {
            return SymmetryOperationParserD.CalculateSymmetryMatrix(operation);
        }

        /// <summary>
        /// The translation in row four is set aside and the rotation block is cleared to a pure
        /// rotation. That block is transposed and sandwiched as inverse cell × rotation × cell. The
        /// fractional translation is then copied back unchanged into M41–M43.
        /// </summary>
        public static Matrix4x4 ConvertToCartesian(Matrix4x4 symMatFract, Matrix4x4 cellMatrix) {
            Matrix4x4.Invert(cellMatrix, out var cellMatrixInv);
            var trans = new Vector3(symMatFract.M41, symMatFract.M42, symMatFract.M43);
            symMatFract.M41 = 0;
            symMatFract.M42 = 0;
            symMatFract.M43 = 0;
            symMatFract.M44 = 1;
            var symMatFractTransposed = Matrix4x4.Transpose(symMatFract);
            var rotation = Matrix4x4.Multiply(Matrix4x4.Multiply(cellMatrixInv, symMatFractTransposed), cellMatrix);
            rotation.M41 = trans.X;
            rotation.M42 = trans.Y;
            rotation.M43 = trans.Z;
            return rotation;
        }
    }
}
