using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Numerics;


namespace checkCIF_DFT
{
    /// <summary>
    /// This class represents all the relevant space group information retrieved from
    /// "sgdatabase.txt".
    /// </summary>
    public class SpaceGroup
    {
        /// <summary>
        /// Gets or sets the international assigned number for the space group presented as in
        /// "sgdatabase.txt".
        /// </summary>
        public int IntNumber { get; set; }

        /// <summary>
        /// Gets or sets the Hall symbol for the space group as presented in "sgdatabase.txt".
        /// </summary>
        public string HallSymbol { get; set; }

        /// <summary>
        /// Gets or sets the international Hermann-Mauguin full symbols of the space group as
        /// presented in "sgdatabase.txt".
        /// </summary>
        public List<string> HmSymbolsFull { get; set; }

        /// <summary>
        /// Gets or sets the international Hermann-Mauguin short symbol of the space group as
        /// presented in "sgdatabase.txt".
        /// </summary>
        public List<string> HmSymbolsShort { get; set; }

        /// <summary>
        /// Gets or sets the Rhombohedral or hexagonal (rhombohedral axes?) setting as specified
        /// in "sgdatabase.txt".
        /// </summary>
        public RhSetting RhSetting { get; set; }

        /// <summary>
        /// Gets or sets the origin of the space group as specified in "sgdatabase.txt".
        /// </summary>
        public int Origin { get; set; }

        /// <summary>
        /// Gets or sets if the space group is a standard setting or not.
        /// </summary>
        public SgStatus SgStatus { get; set; }

        /// <summary>
        /// Gets or sets the collection of symmetry operations which define the space group.
        /// </summary>
        public List<SymmetryOperation> SymmetryOperations { get; set; }


        /// <summary>
        /// Initializes a new instance of the SpaceGroup-class.
        /// </summary>
        public SpaceGroup()
        {
            // A default-constructed group has non-null lists. Setters can still replace them with
            // null.
            HmSymbolsFull = new List<string>();
            HmSymbolsShort = new List<string>();
            SymmetryOperations = new List<SymmetryOperation>();
        }


        /// <summary>
        /// Returns the standard setting space group information corresponding to the space group
        /// with the specified number as specified in "sgdatabase.txt".
        /// </summary>
        /// <param name="sgNumber"></param>
        /// <returns></returns>
        public static SpaceGroup GetStandard(int sgNumber)
        {
            return SgDatabaseSearcher.GetStandard(sgNumber);
        }

        /// <summary>
        /// Returns the standard setting space group information corresponding to space group P 1.
        /// </summary>
        /// <returns></returns>
        public static SpaceGroup GetP1()
        {
            // Like GetStandard, this throws if the database is not loaded, and returns Unknown if
            // it has no standard entry for number 1.
            return SgDatabaseSearcher.GetStandard(1);
        }

        /// <summary>
        /// Builds a SpaceGroup object specifying it as unknown with no specified International
        /// Tables number, no symmetry operations, Hall symbol "?", Hermann-Mauguin symbols "?",
        /// Rhombohedral or hexagonal (rhombohedral axes?) setting none, origin 0 and setting
        /// standard status unknown.
        /// </summary>
        /// <returns></returns>
        public static SpaceGroup Unknown()
        {
            // IntNumber 0 lies outside 1..230, so it cannot be confused with a real group. The "?"
            // entries keep HmSymbolsFull[0] valid, and IsCentered returns false for it.
            return new SpaceGroup
            {
                IntNumber = 0,
                HallSymbol = "?",
                HmSymbolsFull = new List<string> { "?" },
                HmSymbolsShort = new List<string> { "?" },
                RhSetting = RhSetting.None,
                Origin = 0,
                SgStatus = SgStatus.Unknown,
                SymmetryOperations = new List<SymmetryOperation>()
            };
        }

        /// <summary>
        /// Builds a SpaceGroup object specifying it as unknown with no specified International
        /// Tables number, specified symmetry operations, Hall symbol "?", Hermann-Mauguin symbols
        /// "?", Rhombohedral or hexagonal (rhombohedral axes?) setting none, origin 0 and setting
        /// standard status unknown.
        /// </summary>
        /// <param name="symmetryOperations"></param>
        /// <returns></returns>
        public static SpaceGroup Unknown(List<SymmetryOperation> symmetryOperations)
        {
            // The list is stored as given, so later changes to the caller's list show up here.
            return new SpaceGroup
            {
                IntNumber = 0,
                HallSymbol = "?",
                HmSymbolsFull = new List<string> { "?" },
                HmSymbolsShort = new List<string> { "?" },
                RhSetting = RhSetting.None,
                Origin = 0,
                SgStatus = SgStatus.Unknown,
                SymmetryOperations = symmetryOperations
            };
        }

        /// <summary>
        /// Returns true if the space group's setting type is centered otherwise false.
        /// 
        /// In case the primitive setting is A, B, C, I, F or R (hexagonal rhombohedral rhombohedral
        /// axes?) the setting is considered centered.
        /// </summary>
        /// <returns></returns>
        public bool IsCentered()
        {
            // (R3bar originally in hexagonal setting)
            return this.HmSymbolsFull[0].StartsWith("A") ||
                this.HmSymbolsFull[0].StartsWith("B") ||
                this.HmSymbolsFull[0].StartsWith("C") ||
                this.HmSymbolsFull[0].StartsWith("I") ||
                this.HmSymbolsFull[0].StartsWith("F") ||
                (this.HmSymbolsFull[0].StartsWith("R") && this.RhSetting == RhSetting.Hexagonal);
        }

        /// <summary>
        /// Returns true if the space group's setting type is centered otherwise false.
        /// 
        /// In case the primitive setting is A, B, C, I, F or R (hexagonal rhombohedral rhombohedral
        /// axes?) the setting is considered centered.
        /// </summary>
        /// <param name="centering"></param>
        /// <returns></returns>
        public bool IsCentered(out Centering centering)
        {
            // (R3bar originally in hexagonal setting)
            if (this.HmSymbolsFull[0].StartsWith("A"))
                centering = Centering.A;
            else if (this.HmSymbolsFull[0].StartsWith("B"))
                centering = Centering.B;
            else if (this.HmSymbolsFull[0].StartsWith("C"))
                centering = Centering.C;
            else if (this.HmSymbolsFull[0].StartsWith("I"))
                centering = Centering.I;
            else if (this.HmSymbolsFull[0].StartsWith("F"))
                centering = Centering.F;
            else if (this.HmSymbolsFull[0].StartsWith("R") && this.RhSetting == RhSetting.Hexagonal)
                centering = Centering.R;
            else
                centering = Centering.Unknown;

            // This needs at least one full symbol, because an empty HmSymbolsFull throws at index
            // 0. Primitive groups and R groups in rhombohedral setting report Centering.Unknown
            // and false.
            return centering != Centering.Unknown;
        }
    }


    /// <summary>
    /// Contains precalculated symmetry operation matrices.
    /// </summary>
    static class SymmetryOperationMatrices
    {
        /// <summary>
        /// Gets dictionary of symmetry operations and their matrix forms.
        /// </summary>
        public static readonly Dictionary<SymmetryOperation, Matrix4x4> OperationToMatrix;


        /// <summary>
        /// Static constructor initializing the dictionary of all symmetry operations in the space
        /// group database and the precalculated matrices of the symmetry operations.
        /// </summary>
        static SymmetryOperationMatrices()
        {
            // A static constructor runs once, on first access. If the database is not loaded at
            // that moment, the cache stays empty for the process and every matrix is computed on
            // demand, so Initialize must run before the first matrix lookup to benefit.
            OperationToMatrix = new Dictionary<SymmetryOperation, Matrix4x4>();

            // If the space group database is not initialized return without any precalculated
            // symmetry matrices
            if (SpaceGroupDatabase.SpaceGroups == null)
                return;

            // Keep track of distinct added operations
            HashSet<SymmetryOperation> distinctOperations = new HashSet<SymmetryOperation>();

            // Add all symmetry operations to the dictionary
            for (int i = 0; i < SpaceGroupDatabase.SpaceGroups.Count; i++)
            {
                for (int j = 0; j < SpaceGroupDatabase.SpaceGroups[i].SymmetryOperations.Count; j++)
                {
                    SymmetryOperation symOp = SpaceGroupDatabase.SpaceGroups[i].SymmetryOperations[j];

                    // Add only distinct symmetry operations
                    if (!distinctOperations.Contains(SpaceGroupDatabase.SpaceGroups[i].SymmetryOperations[j]))
                    {
                        Matrix4x4 mat = SymmetryOperationParser.CalculateSymmetryMatrix(symOp);
                        // Dictionary.Add throws on a duplicate key. The distinct check prevents
                        // that when several groups share an operation.
                        OperationToMatrix.Add(symOp, mat);
                        distinctOperations.Add(symOp);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Contains functionality for generating symmetry matrices.
    /// </summary>
    public static class SymmetryMatrixGenerator
    {
        /// <summary>
        /// This function returns a list of symmetry matrices corresponding to the specified
        /// collection of symmetry operations.
        /// </summary>
        /// <param name="operations"></param>
        /// <returns></returns>
        public static List<Matrix4x4> GetSymmetryMatrices(List<SymmetryOperation> operations)
        {
            // The result keeps the input order, and an empty input gives an empty list.
            if (operations == null)
                throw new ArgumentNullException("operations");

            List<Matrix4x4> result = new List<Matrix4x4>();

            for (int i = 0; i < operations.Count; i++)
            {
                Matrix4x4 matrix = GetSymmetryMatrix(operations[i]);
                result.Add(matrix);
            }

            return result;
        }

        /// <summary>
        /// Returns the symmetry matrix corresponding to the specified symmetry operation.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static Matrix4x4 GetSymmetryMatrix(SymmetryOperation operation)
        {
            // With the values from "sgdatabase.txt" we can pick them from a dictionary to increase
            // performance
            Matrix4x4 matrix;

            // Keys compare the three strings field by field, so only text identical to a parsed
            // database entry hits the cache. The cache was filled by CalculateSymmetryMatrix, so a
            // hit and a miss give the same matrix.
            if (SymmetryOperationMatrices.OperationToMatrix.TryGetValue(operation, out matrix))
            {
                return matrix;
            }

            return SymmetryOperationParser.CalculateSymmetryMatrix(operation);
        }
    }


    /// <summary>
    /// Contains functionality for constructing matrices from symmetry operations.
    /// </summary>
    static class SymmetryOperationParser
    {
        private const float ClampTolerance = 1e-06f;


        /// <summary>
        /// Constructs the symmetry matrix defined by specified symmetry operation.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static Matrix4x4 CalculateSymmetryMatrix(SymmetryOperation operation)
        {
            // Each axis string is read on its own. Its coefficients fill one row, and its
            // translation, reduced into [0,1), goes into the fourth row.
            Vector3 xRotMatrix = GetRotation(operation.x);
            float xTransMatrix = GetTranslation(operation.x);
            xTransMatrix = StandardizeTranslation(xTransMatrix);

            Vector3 yRotMatrix = GetRotation(operation.y);
            float yTransMatrix = GetTranslation(operation.y);
            yTransMatrix = StandardizeTranslation(yTransMatrix);

            Vector3 zRotMatrix = GetRotation(operation.z);
            float zTransMatrix = GetTranslation(operation.z);
            zTransMatrix = StandardizeTranslation(zTransMatrix);

            // For example "-y, x-y, z+1/2" gives rows (0,-1,0,0), (1,-1,0,0), (0,0,1,0) and
            // (0,0,0.5,1).
            return new Matrix4x4(
                xRotMatrix.X, xRotMatrix.Y, xRotMatrix.Z, 0.0f,
                yRotMatrix.X, yRotMatrix.Y, yRotMatrix.Z, 0.0f,
                zRotMatrix.X, zRotMatrix.Y, zRotMatrix.Z, 0.0f,
                xTransMatrix, yTransMatrix, zTransMatrix, 1.0f
            );
        }


        private static Vector3 GetRotation(string operation)
        {
            if (String.IsNullOrEmpty(operation))
                return new Vector3(0.0f, 0.0f, 0.0f);

            Vector3 result = new Vector3
            {
                X = GetRotationValue(operation, "x"),
                Y = GetRotationValue(operation, "y"),
                Z = GetRotationValue(operation, "z")
            };

            return result;
        }

        /// <summary>
        /// Returns the rotation coefficient (-1, 0 or 1) of the specified argument ("x", "y" or
        /// "z") within the single axis part of a symmetry operation.
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="argument"></param>
        /// <returns></returns>
        private static float GetRotationValue(string operation, string argument)
        {
            if (String.IsNullOrEmpty(operation))
                return 0.0f;

            // Coefficients are only -1, 0 or 1. Matching is literal and case-sensitive, so "X" or
            // "- x" reads as 0. A bare variable counts only at the start of the string.
            float rotationValue;

            // check for rotation and -rotation
            if (operation.Contains("-" + argument))
                rotationValue = -1.0f;
            else if (operation.Contains("+" + argument) || operation.StartsWith(argument))
                rotationValue = 1.0f;
            else
                rotationValue = 0.0f;

            return rotationValue;
        }

        /// <summary>
        /// Returns the translation part of the single axis part of a symmetry operation.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        private static float GetTranslation(string operation)
        {
            // exit if no numerator number (excludes translations denoted only by x, y, or z)
            if (!operation.Any(c => Char.IsDigit(c)))
                return 0.0f;

            // Variables are removed together with their own minus sign, leaving the signed
            // constant: "-x+1/2" becomes "+1/2", "x-1/4" becomes "-1/4", and "1/2-x" becomes
            // "1/2".
            operation = operation.Replace("-x", "").Replace("x", "");
            operation = operation.Replace("-y", "").Replace("y", "");
            operation = operation.Replace("-z", "").Replace("z", "");

            // so we don't leave a translation negative sign dangling
            if (operation.EndsWith("-") || operation.EndsWith("+"))
                operation = operation + "0";

            float result = CalculateExpression(operation);
            return result;
        }

        /// <summary>
        /// Calculates a value by handling its expressions (+, -) in order.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private static float CalculateExpression(string expression)
        {
            if (String.IsNullOrWhiteSpace(expression))
                return 0.0f;

            // The most recent operator sets the sign for the next term. For example "-1/4+1" gives
            // -0.25 + 1 = 0.75, and "1/2" with no leading sign counts as positive.
            float result = 0.0f;
            int idx = 0;
            int sign = 1; // 1 = +, -1 = -

            while (idx < expression.Length)
            {
                if (expression[idx] == '+')
                {
                    sign = 1;
                    idx++;
                }
                else if (expression[idx] == '-')
                {
                    sign = -1;
                    idx++;
                }
                else
                {
                    int expressionStart = idx;
                    while (idx < expression.Length && expression[idx] != '+' && expression[idx] != '-')
                        idx++;

                    // Substring of a value like "3" or "1/4"
                    float value = ParseNumberOrFraction(expression.Substring(expressionStart, idx - expressionStart));
                    result = result + sign * value;
                }
            }

            return result;
        }

        /// <summary>
        /// Parses a number or fraction like "3" or "1/4" to a float.
        /// </summary>
        private static float ParseNumberOrFraction(string token)
        {
            if (String.IsNullOrWhiteSpace(token))
                return 0.0f;

            if (token.Contains("/"))
            {
                string[] split = token.Split('/');
                float numerator = Single.Parse(split[0]);
                float denominator = Single.Parse(split[1]);
                // Only the first two parts of the split are used. A zero denominator gives
                // infinity rather than an exception, while non-numeric text throws FormatException
                // out of CalculateSymmetryMatrix.
                return numerator / denominator;
            }

            return Single.Parse(token);
        }

        private static float StandardizeTranslation(float translation)
        {
            // convert -1 to +1 and 2 to 0
            translation %= 1.0f;

            // translate those negatives
            if (translation < 0.0f)
                translation += 1.0f;

            // Thirds and sixths are not exact in binary, so a value such as -1/3 + 1 may land one
            // float step away from 2/3. Snapping them keeps the exact matrix comparisons in
            // FindMatchBySymmetry working. Halves and quarters are exact and need no snapping.
            translation = ClampTranslation(translation);
            return translation;
        }

        /// <summary>
        /// Clamps any translations which can be expressed simply as thirds and sixths.
        /// </summary>
        private static float ClampTranslation(float translation)
        {
            // thirds
            if (translation < 0.33333334f + ClampTolerance && translation > 0.33333334f - ClampTolerance)
                return 0.33333334f;
            if (translation < 0.6666667f + ClampTolerance && translation > 0.6666667f - ClampTolerance)
                return 0.6666667f;

            // sixths
            if (translation < 0.16666667f + ClampTolerance && translation > 0.16666667f - ClampTolerance)
                return 0.16666667f;
            if (translation < 0.8333333f + ClampTolerance && translation > 0.8333333f - ClampTolerance)
                return 0.8333333f;

            return translation;
        }
    }


    /// <summary>
    /// Represents a symmetry operation by using a string for each axis. Each space group
    /// defined in "sgdatabase.txt" contains a set of individual symmetry operations resulting in
    /// that space group.
    /// </summary>
    public struct SymmetryOperation
    {
        /// <summary>
        /// Gets or sets the symmetry operation along the x-axis.
        /// </summary>
        public string x;

        /// <summary>
        /// Gets or sets the symmetry operation along the y-axis.
        /// </summary>
        public string y;

        /// <summary>
        /// Gets or sets the symmetry operation along the z-axis.
        /// </summary>
        public string z;


        /// <summary>
        /// Initializes a new instance of the SymmetryOperation-structure.
        /// </summary>
        /// <param name="xOperation"></param>
        /// <param name="yOperation"></param>
        /// <param name="zOperation"></param>
        public SymmetryOperation(string xOperation, string yOperation, string zOperation)
        {
            // Equality and dictionary lookup compare these three strings, so two spellings of the
            // same operation count as different keys.
            this.x = xOperation;
            this.y = yOperation;
            this.z = zOperation;
        }


        /// <summary>
        /// Returns the identity symmetry operation consisting of operations "x", "y" and "z".
        /// </summary>
        /// <returns></returns>
        public static SymmetryOperation GetIdentity()
        {
            SymmetryOperation result = new SymmetryOperation()
            {
                x = "x",
                y = "y",
                z = "z"
            };

            return result;
        }

        /// <summary>
        /// Returns true if the specified symmetry operation is an identity operator operation
        /// consisting of only operations "x", "y" and "z" otherwise false.
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        public static bool IsIdentity(SymmetryOperation operation)
        {
            // The test compares text exactly, so "+x" or "x+0" is not recognised even though its
            // matrix is the identity.
            return operation.x == "x" && operation.y == "y" && operation.z == "z";
        }

        /// <summary>
        /// Returns the symmetry operation matrix corresponding to this symmetry operation as a
        /// matrix with float precision (using single-precision).
        /// </summary>
        /// <returns></returns>
        public Matrix4x4 GetMatrix()
        {
            // Single precision, served from the database cache when the text matches.
            return SymmetryMatrixGenerator.GetSymmetryMatrix(this);
        }

        /// <summary>
        /// Returns the symmetry operation matrix corresponding to this symmetry operation as a
        /// matrix with double precision.
        /// </summary>
        /// <returns></returns>
        public System.DoubleNumerics.Matrix4x4 GetMatrixD()
        {
            return SymmetryMatrixGeneratorD.GetSymmetryMatrix(this);
        }

        public SymmetryOperation GetStandardized()
        {
            // The result may be spelled differently from this instance. Only the operation it
            // describes is kept.
            System.DoubleNumerics.Matrix4x4 matrix = this.GetMatrixD();
            return SymmetryOperationSerializerD.CreateSymmetryOperation(matrix);
        }

        /// <summary>
        /// Returns a string in form "x, y, z" using the specified separator.
        /// </summary>
        /// <param name="separator"></param>
        /// <returns></returns>
        public string GetString(string separator)
        {
            // For example GetString(", ") gives "-y, x-y, z+1/2". Null fields are appended as
            // nothing.
            StringBuilder builder = new StringBuilder();
            builder.Append(x);
            builder.Append(separator);
            builder.Append(y);
            builder.Append(separator);
            builder.Append(z);
            return builder.ToString();
        }
    }
}
