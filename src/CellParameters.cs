/*
 * Stores unit-cell lengths and angles as floats, filled from a double-precision set or from a cell
 * matrix; CellVolume derives the volume from these six values.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
    public struct CellParameters
    {
        /// <summary>
        /// Cell Length A (A)
        /// </summary>
        public float cellLengthA;

        /// <summary>
        /// Cell Length B (A)
        /// </summary>
        public float cellLengthB;

        /// <summary>
        /// Cell Length C (A)
        /// </summary>
        public float cellLengthC;

        /// <summary>
        /// Cell Angle Alpha (degree)
        /// </summary>
        public float cellAngleAlpha;

        /// <summary>
        /// Cell Angle Beta (degree)
        /// </summary>
        public float cellAngleBeta;

        /// <summary>
        /// Cell Angle Gamma (degree)
        /// </summary>
        public float cellAngleGamma;

        /// <summary>
        /// Narrowing each double to float can lose precision.
        /// </summary>
        public CellParameters(CellParametersD cellParamsD)
        {
            this.cellLengthA = (float)cellParamsD.cellLengthA;
            this.cellLengthB = (float)cellParamsD.cellLengthB;
            this.cellLengthC = (float)cellParamsD.cellLengthC;
            this.cellAngleAlpha = (float)cellParamsD.cellAngleAlpha;
            this.cellAngleBeta = (float)cellParamsD.cellAngleBeta;
            this.cellAngleGamma = (float)cellParamsD.cellAngleGamma;
        }

        /// <summary>
        /// Reads the first three matrix rows as cell vectors a, b and c. Lengths are their norms,
        /// and each angle lies between the two vectors other than its own axis, so alpha is the
        /// angle between b and c.
        /// </summary>
        public static CellParameters CreateFromMatrix(Matrix4x4 cellMatrix)
        {
            var vecA = new Vector3(cellMatrix.M11, cellMatrix.M12, cellMatrix.M13);
            var vecB = new Vector3(cellMatrix.M21, cellMatrix.M22, cellMatrix.M23);
            var vecC = new Vector3(cellMatrix.M31, cellMatrix.M32, cellMatrix.M33);

            return new CellParameters
            {
                cellLengthA = vecA.Length(),
                cellLengthB = vecB.Length(),
                cellLengthC = vecC.Length(),

                cellAngleAlpha = Vector3Helper.GetVectorAngleDeg(vecB, vecC),
                cellAngleBeta = Vector3Helper.GetVectorAngleDeg(vecC, vecA),
                cellAngleGamma = Vector3Helper.GetVectorAngleDeg(vecA, vecB)
            };
        }

        public float CellVolume()
        {
            double cosAlpha = Math.Cos(MathHelper.AngleDegreeToRad(this.cellAngleAlpha));
            double cosBeta = Math.Cos(MathHelper.AngleDegreeToRad(this.cellAngleBeta));
            double cosGamma = Math.Cos(MathHelper.AngleDegreeToRad(this.cellAngleGamma));

            // Triclinic volume factor, computed in double. With all angles 90 degrees every cosine
            // is 0 and the factor is 1, so a 2 by 3 by 4 cell gives 24. Angles that cannot form a
            // cell make the radicand negative, and Math.Sqrt then returns NaN.
            float volumeCoef = (float)Math.Sqrt(1 - Math.Pow(cosAlpha, 2) - Math.Pow(cosBeta, 2) - Math.Pow(cosGamma, 2) + 2 * cosAlpha * cosBeta * cosGamma);

            float cellVolume = this.cellLengthA * this.cellLengthB * this.cellLengthC * volumeCoef;

            return cellVolume;
        }
    }
}
