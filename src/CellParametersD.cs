/*
 * Stores cell lengths and angles in double precision, built either from the float-based
 * CellParameters or from a cell matrix whose rows are the lattice vectors. CellVolume uses these
 * six values.
 */
using System;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    public struct CellParametersD
    {
        public double cellLengthA;
        public double cellLengthB;
        public double cellLengthC;
        public double cellAngleAlpha;
        public double cellAngleBeta;
        public double cellAngleGamma;

        public CellParametersD(CellParameters cellParams)
        {
            cellLengthA = DoubleHelper.ToDouble(cellParams.cellLengthA);
            cellLengthB = DoubleHelper.ToDouble(cellParams.cellLengthB);
            cellLengthC = DoubleHelper.ToDouble(cellParams.cellLengthC);
            cellAngleAlpha = DoubleHelper.ToDouble(cellParams.cellAngleAlpha);
            cellAngleBeta = DoubleHelper.ToDouble(cellParams.cellAngleBeta);
            cellAngleGamma = DoubleHelper.ToDouble(cellParams.cellAngleGamma);
        }

        public CellParametersD(Matrix4x4 cellMatrix)
        {
            Vector3 vectorA = new Vector3(cellMatrix.M11, cellMatrix.M12, cellMatrix.M13);
            Vector3 vectorB = new Vector3(cellMatrix.M21, cellMatrix.M22, cellMatrix.M23);
            Vector3 vectorC = new Vector3(cellMatrix.M31, cellMatrix.M32, cellMatrix.M33);

            // Each length is the Euclidean norm of its row vector.
            cellLengthA = vectorA.Length();
            cellLengthB = vectorB.Length();
            cellLengthC = vectorC.Length();

            //Angle between vectors.
            cellAngleAlpha = Vector3Helper.GetVectorAngleDeg(vectorB, vectorC);
            cellAngleBeta = Vector3Helper.GetVectorAngleDeg(vectorC, vectorA);
            cellAngleGamma = Vector3Helper.GetVectorAngleDeg(vectorA, vectorB);
        }

        public double CellVolume()
        {
            //https://en.wikipedia.org/wiki/Parallelepiped
            double cosAngleAlpha = Math.Cos(MathHelper.AngleDegreeToRad(cellAngleAlpha));
            double cosAngleBeta = Math.Cos(MathHelper.AngleDegreeToRad(cellAngleBeta));
            double cosAngleGamma = Math.Cos(MathHelper.AngleDegreeToRad(cellAngleGamma));

            // This uses the parallelepiped volume formula. For a cubic cell every cosine is about
            // 0, the root is about 1, and the volume is a*b*c. An angle set that cannot form a
            // cell makes the radicand negative, and Math.Sqrt then returns NaN.
            double squareRoot = Math.Sqrt(1 - Math.Pow(cosAngleAlpha, 2) - Math.Pow(cosAngleBeta, 2) - Math.Pow(cosAngleGamma, 2) + 2 * cosAngleAlpha * cosAngleBeta * cosAngleGamma);
            return cellLengthA * cellLengthB * cellLengthC * squareRoot;
        }
    }
}
