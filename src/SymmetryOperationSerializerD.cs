/*
 * Turns symmetry matrices back into text operations, the reverse of SymmetryOperationParserD. Rows
 * one to three give the x, y and z components. Coefficients of exactly ±1 become signed letters,
 * and the matching entry of row four is appended as a signed integer, a fraction with denominator
 * up to 12, or a plain decimal.
 */
using System;
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT {
    static class SymmetryOperationSerializerD {
        private const double FractionTolerance = 1e-6;
        private const int MaxDenominator = 12;

        public static List<SymmetryOperation> CreateSymmetryOperations(List<Matrix4x4> symmetryMatrices) {
            var symmetryOperations = new List<SymmetryOperation>();

            for(int i = 0; i < symmetryMatrices.Count; i++) {
                var operation = CreateSymmetryOperation(symmetryMatrices[i]);
                symmetryOperations.Add(operation);
            }

            return symmetryOperations;
        }

        public static SymmetryOperation CreateSymmetryOperation(Matrix4x4 symmetryMatrix) {
            Vector3 vectorX = new Vector3(symmetryMatrix.M11, symmetryMatrix.M12, symmetryMatrix.M13);
            Vector3 vectorY = new Vector3(symmetryMatrix.M21, symmetryMatrix.M22, symmetryMatrix.M23);
            Vector3 vectorZ = new Vector3(symmetryMatrix.M31, symmetryMatrix.M32, symmetryMatrix.M33);

            string x = ReadVectorRotation(vectorX) + FormatTranslation(symmetryMatrix.M41);
            string y = ReadVectorRotation(vectorY) + FormatTranslation(symmetryMatrix.M42);
            string z = ReadVectorRotation(vectorZ) + FormatTranslation(symmetryMatrix.M43);

            return new SymmetryOperation() { x = x, y = y, z = z };
        }

        private static string FormatTranslation(double translation) {
            if (Math.Abs(translation) < FractionTolerance) {
                return "";
            }

            string sign = translation < 0 ? "-" : "+";
            double value = Math.Abs(translation);

            // Denominators 1 to 12 are tried in order, and the first whose rounded numerator
            // reproduces the value within 1e-6 wins, so 0.5 gives "+1/2" and 0.75 gives "+3/4".
            // The nonzero check skips denominators too small to reach the value. Anything
            // unmatched, such as 0.07, is written as its plain decimal.
            for (int denominator = 1; denominator <= MaxDenominator; denominator++) {
                int numerator = (int)Math.Round(value * denominator);
                if (numerator != 0 && Math.Abs(value - (double)numerator / denominator) < FractionTolerance) {
                    if (denominator == 1) {
                        return sign + numerator;
                    }

                    return sign + numerator + "/" + denominator;
                }
            }

            return sign + value;
        }

        /// <summary>
        /// Only components exactly equal to 1 or -1 are written, and others such as 0.5 are left
        /// out. A "+" is inserted only after an earlier letter, so (1,-1,0) gives "x-y" and (0,0,1)
        /// gives "z".
        /// </summary>
        private static string ReadVectorRotation(Vector3 vector) {
            string rotation = "";
            if (vector.X == 1) {
                rotation = "x";
            }
            else if(vector.X == -1) {
                rotation = "-x";
            }
            if(vector.Y == 1) {
                if (string.IsNullOrEmpty(rotation)) {
                    rotation = "y";
                }
                else {
                    rotation += "+y";
                }
            }
            else if(vector.Y == -1) {
                rotation += "-y";
            }
            if(vector.Z == 1) {
                if (string.IsNullOrEmpty(rotation)) {
                    rotation = "z";
                }
                else {
                    rotation += "+z";
                }
            }
            else if(vector.Z == -1) {
                rotation += "-z";
            }
            return rotation;
        }

    }
}
