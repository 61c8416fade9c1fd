/*
 * Builds a StructuresAnalysis in a fixed order. It pairs the atoms of the two structures first,
 * then compares the structures using those pairs. Alerts are added last, and only when requested.
 */
namespace checkCIF_DFT
{
    class StructuresAnalysisCalculator
    {
        public StructuresAnalysis Calculate(Structure structure1,
            Structure structure2, StructuresAnalysisConfig config, bool calculateAlerts)
        {
            // The clone is stored in the result and used by the comparer, so later edits to the
            // config leave this analysis unchanged.
            var thermalExpansionConfig = config.ThermalExpansionConfig.Clone();
            
            var structuresAnalysis = new StructuresAnalysis
            {
                ThermalExpansionConfig = thermalExpansionConfig,
                Structure1 = structure1,
                Structure2 = structure2,
                Diagnostics = new DiagnosticCollector()
            };

            var atomPairer = new AtomPairer(config.AtomPairingConfig);
            structuresAnalysis.PairingIndices = atomPairer.FindPairingIndices(structure1, structure2, structuresAnalysis.Diagnostics);

            var structureComparer = new StructureComparer(thermalExpansionConfig);
            structureComparer.CompareStructures(structuresAnalysis);

            if (calculateAlerts)
            {
                var alertCalculator = new AlertCalculator(config.AlertConfig);
                alertCalculator.SetAlerts(structuresAnalysis);
            }

            return structuresAnalysis;
        }
    }
}
