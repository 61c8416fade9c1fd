/*
 * Holds progress parsed from a GULP output file; NumStepsToDo and LastStepEnergy stay null until
 * their lines have been found.
 */
namespace checkCIF_DFT
{
    internal class GulpStatusInfo
    {
        //Public properties
        public int? NumStepsToDo { get; set; }
        public int NumStepsDone { get; set; }
        public double? LastStepEnergy { get; set; }

        public bool IsConverged { get; set; }
        public bool IsFinished { get; set; }
    }
}
