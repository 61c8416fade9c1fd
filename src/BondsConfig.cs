/*
 * Settings for bond detection. ToleranceCoefficient is used in coefficient mode and BondTolerance
 * in the other mode. DefaultCovalentRadius is the fallback radius. Clone and HasSameValues both
 * cover all five properties.
 */
namespace checkCIF_DFT
{
    public class BondsConfig : ICloneable<BondsConfig>
    {
        public float BondTolerance { get; set; } = 0.4f;

        public float ToleranceCoefficient { get; set; } = 1.2f;

        public float DefaultCovalentRadius { get; set; } = 0.7f;

        public BondDetectionMode BondDetectionMode { get; set; }

        public CovalentRadiiSource CovalentRadiiSource { get; set; }

        public BondsConfig Clone()
        {
            return new BondsConfig
            {
                BondTolerance = BondTolerance,
                ToleranceCoefficient = ToleranceCoefficient,
                DefaultCovalentRadius = DefaultCovalentRadius,
                BondDetectionMode = BondDetectionMode,
                CovalentRadiiSource = CovalentRadiiSource
            };
        }

        /// <summary>
        /// Floats are compared exactly, so values that differ only by rounding count as different.
        /// other must not be null.
        /// </summary>
        public bool HasSameValues(BondsConfig other)
        {
            return BondTolerance == other.BondTolerance &&
                   ToleranceCoefficient == other.ToleranceCoefficient &&
                   DefaultCovalentRadius == other.DefaultCovalentRadius &&
                   BondDetectionMode == other.BondDetectionMode &&
                   CovalentRadiiSource == other.CovalentRadiiSource;
        }
    }
}
