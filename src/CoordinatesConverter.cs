/*
 * Converts between fractional and Cartesian coordinates through a 4x4 cell matrix built from the
 * cell lengths, angles and volume. Vector3.Transform multiplies the vector as a row, so each row
 * of the matrix holds one lattice vector in Cartesian space: a along x, b in the xy plane, and c
 * completing the frame.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT {
    internal class CoordinatesConverter : ICoordConverter {
        public Vector3 ConvertFractToCartesian(Vector3 vectorFract, Matrix4x4 cellMatrix) {
            return Vector3.Transform(vectorFract, cellMatrix);
        }

        public Vector3 ConvertCartesianToFract(Vector3 vectorCartesian, Matrix4x4 cellMatrix) {
            Matrix4x4.Invert(cellMatrix, out Matrix4x4 cellMatrixInverted);
            return Vector3.Transform(vectorCartesian, cellMatrixInverted);
        }

        public Matrix4x4 GetMatrix(CellParameters cellParams) {
            // https://en.wikipedia.org/wiki/Fractional_coordinates
            float volume = cellParams.CellVolume();
            float a = cellParams.cellLengthA;
            float b = cellParams.cellLengthB;
            float c = cellParams.cellLengthC;
            float alphaRad = MathHelper.AngleDegreeToRad(cellParams.cellAngleAlpha);
            float betaRad = MathHelper.AngleDegreeToRad(cellParams.cellAngleBeta);
            float gammaRad = MathHelper.AngleDegreeToRad(cellParams.cellAngleGamma);

            return ConstructCellMatrix(a, b, c, alphaRad, betaRad, gammaRad, volume);
        }

        private static Matrix4x4 ConstructCellMatrix(float a, float b, float c, float alphaRad, float betaRad, float gammaRad, float omega) {
            // Take a cube with a=b=c=10 and all angles 90°. The rows become about (10,0,0),
            // (0,10,0) and (0,0,1000/(10·10·1)) = (0,0,10), so fractional (0.5,0,0) maps to
            // (5,0,0).
            return new Matrix4x4 {
                M11 = a,
                M12 = 0,
                M13 = 0,
                M14 = 0,

                M21 = b * (float)Math.Cos(gammaRad),
                M22 = b * (float)Math.Sin(gammaRad),
                M23 = 0,
                M24 = 0,

                M31 = c * (float)Math.Cos(betaRad),
                M32 = c * ((float)Math.Cos(alphaRad) - (float)Math.Cos(betaRad) * (float)Math.Cos(gammaRad)) / (float)Math.Sin(gammaRad),
                M33 = omega / (a * b * (float)Math.Sin(gammaRad)),
                M34 = 0,

                M41 = 0,
                M42 = 0,
                M43 = 0,
                M44 = 1,
            };
        }
    }
}
