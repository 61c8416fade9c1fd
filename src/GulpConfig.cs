/*
 * Holds one calculator's input settings: template path, thread and process counts and calculation
 * mode. Unlike the other calculator configs there is no centered-to-primitive flag, and Clone
 * copies all four properties.
 */
using System;
using System.IO;

namespace checkCIF_DFT
{
    public class GulpConfig : ICloneable<GulpConfig>
    {
        public string PathInputTemplate { get; set; } = Path.Combine(@"Configuration/Calculators_calculation_setup/GULP", @"GULP_GFNFF_cell_free_Default.tpl");
        
        /// <summary>
        /// Both counts default to 1.
        /// </summary>
        public int OmpNumThreads { get; set; } = 1;
        public int MpiNumProcesses { get; set; } = 1;

        public CalculationMode CalculationMode { get; set; }

        public GulpConfig Clone()
        {
            return new GulpConfig
            {
                OmpNumThreads = OmpNumThreads,
                MpiNumProcesses = MpiNumProcesses,
                CalculationMode = CalculationMode,
                PathInputTemplate = PathInputTemplate
            };
        }
    }
}
