namespace checkCIF_DFT
{
    internal static class DoubleHelper
    {
        // Ensures conversion to Vector3 does no lead to 0.9999999856 instead of desired 1.
        public static double ToDouble(float f)
        {
            // The seven-digit text round trip gives 0.1 for 0.1f, not 0.100000001.
            return double.Parse(f.ToString("G7"));
        }
    }
}
