namespace checkCIF_DFT
{
    /// <summary>
    /// Status information parsed incrementally from a pw.x output file. NumStepsToDo stays null
    /// and NumStepsDone stays 0 until the matching output lines have been seen.
    /// </summary>
    internal class QeStatusInfo
    {
        /// <summary>
        /// The nstep limit of a relax or vc-relax run.
        /// </summary>
        public int? NumStepsToDo { get; set; }

        /// <summary>
        /// The number of scf cycles (ionic steps) done.
        /// </summary>
        public int NumStepsDone { get; set; }

        /// <summary>
        /// The last total energy, in Ry.
        /// </summary>
        public double? LastStepEnergy { get; set; }

        public bool IsConverged { get; set; }

        /// <summary>
        /// Set independently of IsConverged, because a run can finish without converging.
        /// </summary>
        public bool IsFinished { get; set; }
    }
}
