/*
 * Holds the settings for one calculator's input: a template path, thread and process counts, a
 * calculation mode and a flag for converting centered cells to primitive. Clone copies all five
 * properties into a new instance.
 */
using System;
using System.IO;

namespace checkCIF_DFT
{
    public class CastepConfig : ICloneable<CastepConfig>
    {
        /// <summary>
        /// The template path is relative and is not resolved here.
        /// </summary>
        public string PathInputTemplate { get; set; } = Path.Combine(@"Configuration/Calculators_calculation_setup/CASTEP", @"CASTEP_PBE_TS_cell_free_no_metal.tpl");
        
        public int OmpNumThreads { get; set; } = 1;
        public int MpiNumProcesses { get; set; } = 1;

        public CalculationMode CalculationMode { get; set; }
        public bool AutoConvertCentToPrim { get; set; }

        public CastepConfig Clone()
        {
            return new CastepConfig
            {
                OmpNumThreads = OmpNumThreads,
                MpiNumProcesses = MpiNumProcesses,
                CalculationMode = CalculationMode,
                AutoConvertCentToPrim = AutoConvertCentToPrim,
                PathInputTemplate = PathInputTemplate
            };
        }
    }
}
