/*
 * Clamps int, float and double values into a range and converts angles between degrees and
 * radians.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
    static class MathHelper
    {
        /// <summary>
        /// Checks min before max, so with min greater than max, Clamp(5, 10, 0) returns 10.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            if (value < min)
            {
                return min;
            }
            else if (value > max)
            {
                return max;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// A NaN value fails both comparisons and is returned unchanged.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
            {
                return min;
            }
            else if (value > max)
            {
                return max;
            }
            else
            {
                return value;
            }
        }

        public static double Clamp(double value, double min, double max)
        {
            if (value < min)
            {
                return min;
            }
            else if (value > max)
            {
                return max;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Works in double and then narrows to float; π radians gives 180.
        /// </summary>
        public static float AngleRadToDegree(float radians)
        {
            return (float)((180 / Math.PI) * radians);
        }

        /// <summary>
        /// Works entirely in float, so results can differ slightly from the double overload.
        /// </summary>
        public static float AngleDegreeToRad(float angleDeg)
        {
            return ((angleDeg / 180) * (float)Math.PI);
        }

        public static double AngleDegreeToRad(double angleDeg)
        {
            return ((angleDeg / 180) * Math.PI);
        }
    }
}
