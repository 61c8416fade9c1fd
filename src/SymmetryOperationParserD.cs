/*
 * Parses the three text components of a symmetry operation, such as "-x+1/2", into a 4x4 matrix.
 * Each component becomes one row: its x, y and z coefficients come from sign-and-letter matching.
 * Its constant is what remains after stripping the letters, summed as numbers and fractions.
 * Translations are brought into [0, 1) and snapped to exact thirds and sixths, so, for example,
 * "x+1" and "x" give the same matrix.
 */
using System.DoubleNumerics;
using System.Linq;

namespace checkCIF_DFT {
    static class SymmetryOperationParserD {
        // Tolerance for clamping translations to high-precision fractions
        private const double ClampTolerance = 1e-6;

        public static Matrix4x4 CalculateSymmetryMatrix(SymmetryOperation operation) {
            // Parse rotations for each axis
            var rotationX = GetRotation(operation.x);
            var translationX = GetTranslation(operation.x);
            translationX = StandardizeTranslation(translationX);

            var rotationY = GetRotation(operation.y);
            var translationY = GetTranslation(operation.y);
            translationY = StandardizeTranslation(translationY);

            var rotationZ = GetRotation(operation.z);
            var translationZ = GetTranslation(operation.z);
            translationZ = StandardizeTranslation(translationZ);

            // Row n holds the coefficients for output axis n and row four holds the translations.
            // For example "-x+1/2", "y", "z" gives rows (-1,0,0), (0,1,0), (0,0,1) and translation
            // (0.5, 0, 0).
            return new Matrix4x4(
                rotationX.X, rotationX.Y, rotationX.Z, 0,
                rotationY.X, rotationY.Y, rotationY.Z, 0,
                rotationZ.X, rotationZ.Y, rotationZ.Z, 0,
                translationX, translationY, translationZ, 1
            );
        }

        private static Vector3 GetRotation(string operation) {
            if (string.IsNullOrEmpty(operation)) {
                return new Vector3(0, 0, 0);
            }

            return new Vector3 {
                X = GetRotationValue(operation, "x"),
                Y = GetRotationValue(operation, "y"),
                Z = GetRotationValue(operation, "z")
            };
        }

        private static double GetRotationValue(string operation, string argument) {
            if (string.IsNullOrEmpty(operation)) {
                return 0;
            }

            // Coefficients are only -1, 0 or 1, and the minus form is tested first. A letter
            // counts as +1 only with an explicit "+" or at the very start, so "y-x" gives -1 for x
            // and 1 for y.
            return operation.Contains("-" + argument) ? -1
                : operation.Contains("+" + argument) || operation.StartsWith(argument) ? 1
                : 0;
        }

        private static double GetTranslation(string operation) {
            // Components without any digit, such as "-y", have no constant term.
            if (!operation.Any(c => char.IsDigit(c))) {
                return 0.0;
            }

            // Remove any axis indicators
            operation = operation
                .Replace("-x", "")
                .Replace("x", "")
                .Replace("-y", "")
                .Replace("y", "")
                .Replace("-z", "")
                .Replace("z", "");

            // Stripping a trailing "+x" leaves a bare sign, e.g. "1/2+x" becomes "1/2+", and
            // appending "0" keeps it parseable. A minus before a letter goes with the letter, so
            // "1/2-x" is already "1/2".
            if (operation.EndsWith("-") || operation.EndsWith("+")) {
                operation += "0";  // Add zero if only sign is left
            }

            return CalculateExpression(operation);
        }

        private static double CalculateExpression(string expression) {
            // Handles simple sums and differences of numbers and fractions
            if (string.IsNullOrWhiteSpace(expression)) {
                return 0.0;
            }

            double result = 0.0;
            int i = 0;
            int sign = 1;

            // Each sign sets the sign of the next token, and each run of characters up to the next
            // sign is parsed and added. For example "1/2-1/3" gives 0.5 − 0.333… ≈ 0.1667.
            while (i < expression.Length) {
                if (expression[i] == '+') {
                    sign = 1;
                    i++;
                } else if (expression[i] == '-') {
                    sign = -1;
                    i++;
                } else {
                    int start = i;
                    while (i < expression.Length && expression[i] != '+' && expression[i] != '-') {
                        i++;
                    }
                    string token = expression.Substring(start, i - start);
                    double value = ParseNumberOrFraction(token);
                    result += sign * value;
                }
            }

            return result;
        }

        private static double ParseNumberOrFraction(string token) {
            // Parses numbers or fractions like "1/2"
            if (string.IsNullOrWhiteSpace(token)) {
                return 0.0;
            }

            // A token with a slash is split into numerator and denominator, so "3/4" gives 0.75.
            if (token.Contains("/")) {
                var parts = token.Split('/');
                double numerator = double.Parse(parts[0]);
                double denominator = double.Parse(parts[1]);
                return numerator / denominator;
            }

            return double.Parse(token);
        }

        private static double StandardizeTranslation(double translation) {
            // Normalize translations to the range [0, 1) and clamp near-precise fractions
            translation %= 1;
            if (translation < 0) {
                translation += 1;
            }

            translation = ClampTranslation(translation);
            return translation;
        }

        private static double ClampTranslation(double translation) {
            // Clamp to commonly used fractions exactly (1/3, 2/3, 1/6, 5/6)
            if (translation < (1.0 / 3.0) + ClampTolerance && translation > (1.0 / 3.0) - ClampTolerance) {
                return 1.0 / 3.0;
            }
            if (translation < (2.0 / 3.0) + ClampTolerance && translation > (2.0 / 3.0) - ClampTolerance) {
                return 2.0 / 3.0;
            }
            if (translation < (1.0 / 6.0) + ClampTolerance && translation > (1.0 / 6.0) - ClampTolerance) {
                return 1.0 / 6.0;
            }
            if (translation < (5.0 / 6.0) + ClampTolerance && translation > (5.0 / 6.0) - ClampTolerance) {
                return 5.0 / 6.0;
            }
            return translation;
        }
    }
}
