using System;
using System.Threading.Tasks;

namespace checkCIF_DFT
{
    /// <summary>
    /// Base class for job runners that create the input files for a structure, launch the calculation,
    /// poll its status periodically until the process exits and report the outcome via events.
    /// </summary>
    /// <typeparam name="TStatusInfo">The type of status information read from the calculation output.</typeparam>
    internal abstract class JobRunner<TStatusInfo> : JobRunner
    {
        private readonly RunCommandParams runCommandParams;

        /// <summary>Raised when the calculation has been started.</summary>
        public event Action CalculationStarted;

        /// <summary>Raised each time the status has been read.</summary>
        public event Action<TStatusInfo> StatusUpdated;

        /// <summary>Raised when the calculation has finished.</summary>
        public event Action<TStatusInfo> CalculationFinished;

        /// <summary>Raised when the calculation has crashed, with the crash message.</summary>
        public event Action<string> CalculationCrashed;

        /// <summary>Raised when the process could not be launched, with the process error.</summary>
        public event Action<string> LaunchFailed;

        /// <param name="programUsed">The program used for the calculation.</param>
        /// <param name="runCommandParams">Parameters for launching the process.</param>
        protected JobRunner(ProgramUsed programUsed, RunCommandParams runCommandParams) : base(programUsed)
        {
            this.runCommandParams = runCommandParams;
        }

        /// <summary>
        /// Creates the input files for the given structure.
        /// </summary>
        /// <param name="structure">The structure to calculate.</param>
        /// <param name="pathInput">The path of the main input file.</param>
        /// <returns>True if the input files were created; otherwise false.</returns>
        protected abstract bool TryCreateInputFiles(Structure structure, out string pathInput);

        /// <summary>
        /// Creates the reader that reads the calculation status.
        /// </summary>
        /// <returns>The status reader.</returns>
        protected abstract IDftStatusReader<TStatusInfo> CreateStatusReader();

        /// <summary>
        /// Checks whether the calculation has crashed.
        /// </summary>
        /// <param name="crashMessage">The crash message, if crashed.</param>
        /// <returns>True if the calculation has crashed; otherwise false.</returns>
        protected abstract bool TryGetCrashMessage(out string crashMessage);

        /// <summary>
        /// The order is fixed: inputs, start, polling until exit, then crash, finish and
        /// launch-error checks.
        /// </summary>
        public override async Task RunJobAsync(Structure structure)
        {
            string pathInput;
            // When input creation fails, the method returns without raising any event.
            if (!TryCreateInputFiles(structure, out pathInput))
            {
                return;
            }

            // Raised before the process is launched.
            OnCalculationStarted();
            await StartCalculation(pathInput, runCommandParams);

            // Created after launch, so the output file may not exist yet on the first polls.
            IDftStatusReader<TStatusInfo> statusReader = CreateStatusReader();
            // Status is read and reported on every poll until the process exits.
            await CheckStatusPeriodicallyUntilExited(new Action(() =>
            {
                statusReader.Update();
                OnStatusUpdated(statusReader.Status);
            }));

            string crashMessage;
            // The crash check comes first, so a run that left error files is reported as crashed
            // even if its finish marker was read.
            if (TryGetCrashMessage(out crashMessage))
            {
                OnCalculationCrashed(crashMessage);
                return;
            }

            // Finished only if the reader saw its end marker.
            if (statusReader.IsFinished)
            {
                OnCalculationFinished(statusReader.Status);
                return;
            }

            // If the run neither crashed nor finished and ProcessError is empty, no outcome event
            // is raised.
            if (!string.IsNullOrEmpty(ProcessError))
            {
                OnLaunchFailed(ProcessError);
            }
        }

        private void OnCalculationStarted()
        {
            CalculationStarted?.Invoke();
        }

        private void OnStatusUpdated(TStatusInfo statusInfo)
        {
            StatusUpdated?.Invoke(statusInfo);
        }

        private void OnCalculationFinished(TStatusInfo statusInfo)
        {
            CalculationFinished?.Invoke(statusInfo);
        }

        private void OnCalculationCrashed(string crashMessage)
        {
            CalculationCrashed?.Invoke(crashMessage);
        }

        private void OnLaunchFailed(string error)
        {
            LaunchFailed?.Invoke(error);
        }
    }
}
