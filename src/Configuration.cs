/*
 * Root settings object saved and loaded as XML by ConfigurationSerializer. Every sub-config starts
 * as a new instance with its own defaults. Structure validation has separate input and output
 * settings, which ImportManager applies to the two files of each pair.
 */
using System;

namespace checkCIF_DFT
{
    [Serializable]
    public class Configuration
    {
        public BondsConfig BondsConfig { get; set; } = new BondsConfig();

        public StructureValidationConfig StrucValidationConfigInput { get; set; } = new StructureValidationConfig();

        public StructureValidationConfig StrucValidationConfigOutput { get; set; } = new StructureValidationConfig();

        public VisualConfig VisualConfig { get; set; } = new VisualConfig();

        public StructuresAnalysisConfig StructuresAnalysisConfig { get; set; } = new StructuresAnalysisConfig();

        public QeConfig QeConfig { get; set; } = new QeConfig();

        public CastepConfig CastepConfig { get; set; } = new CastepConfig();

        public GulpConfig GulpConfig { get; set; } = new GulpConfig();

        public ProgramUsed ProgramUsed { get; set; }

        public SuperCompConfig SuperCompConfig { get; set; } = new SuperCompConfig();

        public LocalCompConfig LocalCompConfig { get; set; } = new LocalCompConfig();
    }
}
