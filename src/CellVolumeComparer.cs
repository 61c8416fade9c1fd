namespace checkCIF_DFT
{
	class CellVolumeComparer
	{
		public ThermalExpansionConfig ThermalExpansionConfig { get; set; }  // Configuration of thermial expansion coefficient
		public float RelativeVolumeDiff { get; private set; }               // Relative volume difference between original and optimzed structure
		public float RelativeVolumeDiffTempCorrected { get; private set; }  // Relative volume difference between original and optimzed structure corrected to the same temperature
		public float OutputVolumeCorrected { get; private set; }			// optimized cell volume corrected to the temeprature of original structure (used for report output only)

		public CellVolumeComparer(ThermalExpansionConfig thermalExpansionConfig)
		{
			ThermalExpansionConfig = thermalExpansionConfig;
		}

		public void Compare(Structure structure1, Structure structure2)
		{
			CompareCellVolumes(structure1, structure2);
			CompareCellVolumesTempCorrected(structure1, structure2);
		}

		private void CompareCellVolumes(Structure structure1, Structure structure2)
		{
			var volume1 = structure1.CellParameters.CellVolume();
			var volume2 = structure2.CellParameters.CellVolume();
			// The difference is relative to the original volume, and positive means the optimized
			// cell is larger. An original of 1000 Å³ and an optimized 1030 Å³ give +0.03. A zero
			// original volume gives infinity or NaN in float arithmetic, not an exception.
			RelativeVolumeDiff = (volume2 - volume1) / volume1;
		}

		private void CompareCellVolumesTempCorrected(Structure structure1, Structure structure2)
		{
			// A structure without a temperature falls back to the configured default for its role.
			float temp1 = structure1.TemperatureK == null ? ThermalExpansionConfig.OriginalStrucTemperature : (float)structure1.TemperatureK;
			float temp2 = structure2.TemperatureK == null ? ThermalExpansionConfig.OptimizedStrucTemperature : (float)structure2.TemperatureK;

			float volume1 = structure1.CellParameters.CellVolume();
			float volume2 = structure2.CellParameters.CellVolume();

			var thermalExpansion = new ThermalExpansion(ThermalExpansionConfig.AlphaV);

			// The optimized volume is moved from its own temperature to the original's, so the
			// remaining difference excludes thermal expansion.
			OutputVolumeCorrected = thermalExpansion.CalculateVolume(temp2, temp1, volume2);
			RelativeVolumeDiffTempCorrected = (OutputVolumeCorrected - volume1) / volume1;
		}
	}
}
