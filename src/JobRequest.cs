using System;

namespace checkCIF_DFT
{
    /// <summary>
    /// What AppManager hands to the JobManager for one calculation: the structure, the program,
    /// how to launch it and how to write its input.
    /// </summary>
    internal class JobRequest
    {
        public ProjectStructurePair ProjectStructurePair { get; }
        public ProgramUsed ProgramUsed { get; }
        public RunCommandParams RunCommandParams { get; }

        /// <summary>
        /// Writes the input files for the structure and returns the main input path. May be null
        /// for a request that is never run.
        /// </summary>
        public Func<Structure, string> CreateInputFile { get; }

        /// <summary>
        /// The centered-to-primitive transform used for the input. May be null for a request that
        /// is never run.
        /// </summary>
        public CentToPrimTransform InputTransform { get; }

        public JobRequest(ProjectStructurePair projectStructurePair, ProgramUsed programUsed,
            RunCommandParams runCommandParams, Func<Structure, string> createInputFile,
            CentToPrimTransform inputTransform)
        {
            ProjectStructurePair = projectStructurePair;
            ProgramUsed = programUsed;
            RunCommandParams = runCommandParams;
            CreateInputFile = createInputFile;
            InputTransform = inputTransform;
        }
    }
}
