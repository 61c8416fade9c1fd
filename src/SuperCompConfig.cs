/*
 * Holds the run-template paths for launching calculators on a remote computing system, along with
 * the name and creation flag of the generated run file.
 */
using System.IO;

namespace checkCIF_DFT
{
    public class SuperCompConfig
    {
        public string PathQeTempl { get; set; } = Path.Combine(@"Configuration/Calculators_supercomputer_launch/QE", @"Karolina_QE_run.tpl");
        public string PathCastepTempl { get; set; } = Path.Combine(@"Configuration/Calculators_supercomputer_launch/CASTEP", @"Karolina_CASTEP_run.tpl");
        /// <summary>
        /// This is the default base name for the generated run file.
        /// </summary>
        public string SuperCompFileName { get; set; } = @"run";
        public bool CreateSupercompFile { get; set; } = true;
    }
}
