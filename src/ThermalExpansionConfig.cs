/*
 * Settings for thermal expansion: AlphaV and two temperatures. OptimizedStrucTemperature defaults
 * to 0.
 */
namespace checkCIF_DFT
{
    public class ThermalExpansionConfig : ICloneable<ThermalExpansionConfig>
    {
        public float AlphaV { get; set; } = 0.0001688f;

        public float OriginalStrucTemperature { get; set; } = 293f;

        public float OptimizedStrucTemperature { get; set; }

        public ThermalExpansionConfig Clone()
        {
            return new ThermalExpansionConfig
            {
                AlphaV = AlphaV,
                OriginalStrucTemperature = OriginalStrucTemperature,
                OptimizedStrucTemperature = OptimizedStrucTemperature
            };
        }

        /// <summary>
        /// Floats are compared exactly, and other must not be null.
        /// </summary>
        public bool HasSameValues(ThermalExpansionConfig other)
        {
            return AlphaV == other.AlphaV &&
                   OriginalStrucTemperature == other.OriginalStrucTemperature &&
                   OptimizedStrucTemperature == other.OptimizedStrucTemperature;
        }
    }
}
