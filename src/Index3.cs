/*
 * A three-integer index compared field by field, used as the Dictionary key for sparse bins in
 * BinCollection.
 */
using System;

namespace checkCIF_DFT
{
    /// <summary>
    /// Represents a three-dimensional index.
    /// </summary>
    internal struct Index3 : IEquatable<Index3>
    {
        public int I;
        public int J;
        public int K;

        public Index3(int i, int j, int k)
        {
            I = i;
            J = j;
            K = k;
        }

        public static bool operator ==(Index3 left, Index3 right) => left.Equals(right);
        public static bool operator !=(Index3 left, Index3 right) => !left.Equals(right);

        public bool Equals(Index3 other)
        {
            return I == other.I && J == other.J && K == other.K;
        }

        public override bool Equals(object obj)
        {
            // A boxed Index3 compares by its fields; any other type, including null, is unequal.
            if (obj is Index3 other)
                return Equals(other);
            return false;
        }

        /// <summary>
        /// Folds I, J and K in with factor 31 from a seed of 17; unchecked lets large values wrap
        /// instead of throwing. Example: (0,0,0) hashes to 506447 and (1,0,0) to 507408.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + I;
                hash = hash * 31 + J;
                hash = hash * 31 + K;
                return hash;
            }
        }
    }
}
