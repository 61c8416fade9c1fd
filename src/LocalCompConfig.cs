/*
 * Holds the relative paths of the run-script templates used to launch each of the three
 * calculators on a local machine. The defaults only combine a folder with a file name and are not
 * checked here.
 */
using System.IO;

namespace checkCIF_DFT
{
    public class LocalCompConfig
    {
        public string PathQeRunTempl { get; set; } = Path.Combine(@"Configuration/Calculators_local_launch/QE", @"QE_6_4_1_hybrid_run.tpl");
        public string PathCastepRunTempl { get; set; } = Path.Combine(@"Configuration/Calculators_local_launch/CASTEP", @"CASTEP_23_msys2_hybrid_run.tpl");
        public string PathGulpRunTempl { get; set; } = Path.Combine(@"Configuration/Calculators_local_launch/GULP", @"GULP_6_2_3_mpi_run.tpl");
    }
}
