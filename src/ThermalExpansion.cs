namespace checkCIF_DFT
{
    /// <summary>
    /// Scales a cell volume linearly with temperature, using one volumetric expansion coefficient
    /// per kelvin.
    /// </summary>
    internal class ThermalExpansion
    {
        private readonly float alphaV;

        public ThermalExpansion(float alphaV)
        {
            this.alphaV = alphaV;
        }

        /// <summary>
        /// New volume due to thermal expansion
        /// </summary>
        /// <param name="tempKelvinOld">Temperature of sample measurement [K]</param>
        /// <param name="tempKelvinNew">Intended temperature for volume [K]</param>
        /// <param name="volumeOld">Volume measured at old temperature [Å^3]</param>
        /// <returns>Volume in Å^3 corrected for thermal expansion at intended temperature.</returns>
        public float CalculateVolume(float tempKelvinOld, float tempKelvinNew, float volumeOld)
        {
            // Example: αV = 1e-4 K⁻¹, V = 1000 Å^3, 100 K to 293 K gives 1000 × (1 + 0.0193) =
            // 1019.3 Å^3. Cooling gives a negative ΔT and shrinks the volume.
            return volumeOld * (1 + alphaV * (tempKelvinNew - tempKelvinOld));
        }
    }
}
