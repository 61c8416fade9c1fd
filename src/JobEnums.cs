/*
 * Enums naming the program, run mode and lifecycle state of a calculation job.
 */
namespace checkCIF_DFT
{
    public enum ProgramUsed { QE, CASTEP, GULP }

    public enum CalculationMode { Fullrun, Dryrun }

    public enum JobStatus { Waiting, Running, StoppedByUser, StoppedExternally, Crashed, Finished }
}
