/*
 * Wraps one DftProcess for a job. StartCalculation builds the command-line arguments from the
 * input path, subscribes to the process's error output and starts the process on a background
 * task. CheckStatusPeriodicallyUntilExited then calls back once a second until the process exits.
 * Error text is gathered into ProcessError for callers to inspect.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading.Tasks;

namespace checkCIF_DFT
{
    internal abstract class JobRunner : IDisposable
    {
        //Constants:
        private const int CheckingTimeMillisec = 1000;


        //Data members:
        private readonly DftProcess dftProcess;
        private readonly StringBuilder processError = new StringBuilder();

        //Constructors:
        protected JobRunner(ProgramUsed programUsed)
        {
            dftProcess = new DftProcess(programUsed);
        }


        //Public properties:
        public bool IsRunning => dftProcess.HasStarted && !dftProcess.HasExited;
        protected string ProcessError => processError.ToString();


        //Public methods:
        public abstract Task RunJobAsync(Structure structure);

        public void Kill()
        {
            dftProcess.KillWithAllChildren();
        }

        public void Dispose()
        {
            dftProcess.Dispose();
        }


        //Protected methods:
        protected async Task StartCalculation(string pathInput, RunCommandParams runCommandParams)
        {
            var runCommandBuilder = new RunCommandBuilder(runCommandParams);
            string arguments = runCommandBuilder.ReadAndProcessArguments(pathInput);

            dftProcess.ErrorDataReceived += DftProcess_ErrorDataReceived;
            await Task.Run(() =>
            {
                dftProcess.Start(arguments);
            });
        }

        protected async Task CheckStatusPeriodicallyUntilExited(Action setStatus)
        {
            // Because the wait comes first and the loop tests afterwards, the callback runs at
            // least once, including once after the process has exited, so the final output is
            // read.
            do
            {
                await Task.Delay(CheckingTimeMillisec);
                setStatus();
            }
            while (!dftProcess.HasExited);
        }


        //Event handers:
        private void DftProcess_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                // Each line of error output is appended without a separator.
                processError.Append(e.Data);
            }
        }
    }
}
