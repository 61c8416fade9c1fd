using System;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    //Extended coordinate systems able to transform between fractional and Cartesian coordinates if needed. Direction based on the coordinate order.
    internal class CoordinatesConverterD : ICoordConverterD
    {
        /// <summary>
        /// The fractional vector acts as a row vector, giving x·a + y·b + z·c. The zero translation
        /// row adds no shift.
        /// </summary>
        public Vector3 ConvertFractToCartesian(Vector3 vectorFract, Matrix4x4 cellMatrix)
        {
            return Vector3.Transform(vectorFract, cellMatrix);
        }

        public Matrix4x4 GetMatrix(CellParametersD cellParams)
        {
            double omega = cellParams.CellVolume();

            double a = cellParams.cellLengthA;
            double b = cellParams.cellLengthB;
            double c = cellParams.cellLengthC;

            double alpha = MathHelper.AngleDegreeToRad(cellParams.cellAngleAlpha);
            double beta = MathHelper.AngleDegreeToRad(cellParams.cellAngleBeta);
            double gamma = MathHelper.AngleDegreeToRad(cellParams.cellAngleGamma);

            return ConstructCellMatrix(a, b, c, alpha, beta, gamma, omega);
        }

        //Take a note on matrix operations row vs. column. 
        //VC's implementation of matrices is different than math staff i.e. inversion and vector multiplication
        private static Matrix4x4 ConstructCellMatrix(double a, double b, double c, double alphaRad, double betaRad, double gammaRad, double omega)
        {
            // a lies along x, b lies in the xy plane, and c completes the cell. Example: a=b=c=1
            // with right angles gives the identity.
            var m = new Matrix4x4();
           
            // row order: each row holds one lattice vector.
            m.M11 = a;
            m.M12 = 0;
            m.M13 = 0;
            m.M14 = 0;

            m.M21 = b * Math.Cos(gammaRad);
            m.M22 = b * Math.Sin(gammaRad);
            m.M23 = 0;
            m.M24 = 0;

            m.M31 = c * Math.Cos(betaRad);
            m.M32 = c * (Math.Cos(alphaRad) - Math.Cos(betaRad) * Math.Cos(gammaRad)) / Math.Sin(gammaRad);
            // omega/(a·b·sin γ) is the height of c above the ab plane, so the matrix determinant
            // equals the cell volume.
            m.M33 = omega / (a * b * Math.Sin(gammaRad));
            m.M34 = 0;

            m.M41 = 0;
            m.M42 = 0;
            m.M43 = 0;
            m.M44 = 1;

            return m;
        }
    }
}
