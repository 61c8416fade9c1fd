/*
 * Immutable bundle of thread count, MPI process count, dry-run flag and run template path. It is
 * copied field by field into RunCommandBuilder and passed to the job runners' base constructor.
 */
namespace checkCIF_DFT
{
    internal struct RunCommandParams
    {
        public int OmpNumThreads { get; }
        public int MpiNumProcesses { get; }
        public bool IsDryrun { get; }
        public string PathRunTemplate { get; }

        public RunCommandParams(int ompNumThreads, int mpiNumProcesses, bool isDryrun, string pathRunTemplate)
        {
            OmpNumThreads = ompNumThreads;
            MpiNumProcesses = mpiNumProcesses;
            IsDryrun = isDryrun;
            PathRunTemplate = pathRunTemplate;
        }
    }
}
