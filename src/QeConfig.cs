/*
 * Holds one calculator's input settings: template path, thread and process counts, calculation
 * mode and the centered-to-primitive flag. Clone copies all five properties into a new instance.
 */
using System;
using System.IO;

namespace checkCIF_DFT
{
    public class QeConfig : ICloneable<QeConfig>
    {
        public string PathInputTemplate { get; set; } = Path.Combine(@"Configuration/Calculators_calculation_setup/QE", @"QE_PBE_D3_cell_free_no_metal.tpl");
        
        public int OmpNumThreads { get; set; } = 1;
        public int MpiNumProcesses { get; set; } = 1;

        public CalculationMode CalculationMode { get; set; }
        /// <summary>
        /// Left unset, this flag is false.
        /// </summary>
        public bool AutoConvertCentToPrim { get; set; }

        public QeConfig Clone()
        {
            return new QeConfig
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
