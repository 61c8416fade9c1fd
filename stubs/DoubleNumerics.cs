// Stand-in for the NuGet package System.DoubleNumerics, which the registry here does not serve: only
// the members this program calls. Double-precision Vector3 and Matrix4x4 with the conventions of
// System.Numerics (row vectors, translation in M41..M43).
namespace System.DoubleNumerics
{
    public struct Vector3
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero => new Vector3(0, 0, 0);

        public double Length() => Math.Sqrt(Dot(this, this));

        public static Vector3 Transform(Vector3 position, Matrix4x4 m)
        {
            return new Vector3(
                position.X * m.M11 + position.Y * m.M21 + position.Z * m.M31 + m.M41,
                position.X * m.M12 + position.Y * m.M22 + position.Z * m.M32 + m.M42,
                position.X * m.M13 + position.Y * m.M23 + position.Z * m.M33 + m.M43);
        }

        public static Vector3 Add(Vector3 a, Vector3 b) => a + b;

        public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Min(a.Z, b.Z));

        public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.Z, b.Z));

        public static double Dot(Vector3 a, Vector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static double DistanceSquared(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return Dot(d, d);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public override string ToString() => $"<{X}, {Y}, {Z}>";
    }

    public struct Matrix4x4 : IEquatable<Matrix4x4>
    {
        public double M11, M12, M13, M14;
        public double M21, M22, M23, M24;
        public double M31, M32, M33, M34;
        public double M41, M42, M43, M44;

        public Matrix4x4(
            double m11, double m12, double m13, double m14,
            double m21, double m22, double m23, double m24,
            double m31, double m32, double m33, double m34,
            double m41, double m42, double m43, double m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        public Vector3 Translation
        {
            get => new Vector3(M41, M42, M43);
            set
            {
                M41 = value.X;
                M42 = value.Y;
                M43 = value.Z;
            }
        }

        private double[] ToArray() => new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };

        private static Matrix4x4 FromArray(double[] m) =>
            new Matrix4x4(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);

        public static Matrix4x4 Multiply(Matrix4x4 a, Matrix4x4 b)
        {
            double[] x = a.ToArray(), y = b.ToArray(), r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return FromArray(r);
        }

        public static Matrix4x4 Transpose(Matrix4x4 m)
        {
            double[] x = m.ToArray(), r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    r[j * 4 + i] = x[i * 4 + j];
            return FromArray(r);
        }

        /// <summary>
        /// Gauss-Jordan elimination with partial pivoting; false (and a NaN matrix) when singular.
        /// </summary>
        public static bool Invert(Matrix4x4 matrix, out Matrix4x4 result)
        {
            double[] a = matrix.ToArray();
            double[] inv = new double[16];
            for (int i = 0; i < 4; i++) inv[i * 4 + i] = 1;
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                    if (Math.Abs(a[row * 4 + col]) > Math.Abs(a[pivot * 4 + col])) pivot = row;
                if (Math.Abs(a[pivot * 4 + col]) < double.Epsilon)
                {
                    double nan = double.NaN;
                    result = new Matrix4x4(nan, nan, nan, nan, nan, nan, nan, nan, nan, nan, nan, nan, nan, nan, nan, nan);
                    return false;
                }
                for (int k = 0; k < 4; k++)
                {
                    (a[col * 4 + k], a[pivot * 4 + k]) = (a[pivot * 4 + k], a[col * 4 + k]);
                    (inv[col * 4 + k], inv[pivot * 4 + k]) = (inv[pivot * 4 + k], inv[col * 4 + k]);
                }
                double p = a[col * 4 + col];
                for (int k = 0; k < 4; k++)
                {
                    a[col * 4 + k] /= p;
                    inv[col * 4 + k] /= p;
                }
                for (int row = 0; row < 4; row++)
                {
                    if (row == col) continue;
                    double f = a[row * 4 + col];
                    for (int k = 0; k < 4; k++)
                    {
                        a[row * 4 + k] -= f * a[col * 4 + k];
                        inv[row * 4 + k] -= f * inv[col * 4 + k];
                    }
                }
            }
            result = FromArray(inv);
            return true;
        }

        public static Matrix4x4 operator *(Matrix4x4 m, double s)
        {
            double[] x = m.ToArray();
            for (int i = 0; i < 16; i++) x[i] *= s;
            return FromArray(x);
        }

        public static bool operator ==(Matrix4x4 a, Matrix4x4 b) => a.Equals(b);

        public static bool operator !=(Matrix4x4 a, Matrix4x4 b) => !a.Equals(b);

        public bool Equals(Matrix4x4 other)
        {
            double[] x = ToArray(), y = other.ToArray();
            for (int i = 0; i < 16; i++)
                if (x[i] != y[i]) return false;
            return true;
        }

        public override bool Equals(object obj) => obj is Matrix4x4 m && Equals(m);

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (double d in ToArray()) hash = hash * 31 + d.GetHashCode();
            return hash;
        }
    }
}
