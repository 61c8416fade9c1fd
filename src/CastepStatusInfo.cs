namespace checkCIF_DFT
{
    /// <summary>
    /// Status information parsed incrementally from a CASTEP .castep output file.
    /// </summary>
    internal class CastepStatusInfo
    {
        /// <summary>
        /// Null until the step-limit line has been read.
        /// </summary>
        public int? NumStepsToDo { get; set; }

        public int NumStepsDone { get; set; }

        public double? LastStepEnergy { get; set; }

        public bool IsConverged { get; set; }

        /// <summary>
        /// Set independently of IsConverged, because a run can finish without converging.
        /// </summary>
        public bool IsFinished { get; set; }
    }
}
