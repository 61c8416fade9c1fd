/*
 * Pairs an input and an optional output structure under one name and caches their analysis.
 * ProjectManager clears the cache when the output is replaced.
 */
namespace checkCIF_DFT
{
    class Project
    {
        public int Id { get; }

        public string Name { get; set; }

        public Structure StructureInput { get; set; }
        
        public Structure StructureOutput { get; set; }

        public StructuresAnalysis StructuresAnalysis { get; private set; }

        public Project()
        {
            // Id is the object's default hash code, taken once. GetProject matches on it.
            Id = GetHashCode();
        }

        /// <summary>
        /// Replaces any earlier analysis with a fresh one computed from the current structures.
        /// </summary>
        public StructuresAnalysis CalculateDescriptors(StructuresAnalysisConfig config, bool calculateAlerts)
        {
            var structuresAnalysisCalculator = new StructuresAnalysisCalculator();
            StructuresAnalysis = structuresAnalysisCalculator.Calculate(
                StructureInput, StructureOutput, config, calculateAlerts);

            return StructuresAnalysis;
        }

        public void ClearAnalysis()
        {
            StructuresAnalysis = null;
        }
    }
}
