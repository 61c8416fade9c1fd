/*
 * Wraps a hidden CMD.exe process in a Windows job object so the whole process tree can be killed
 * at once. The job object is created in the constructor, and the process is added to it right
 * after Start. Standard error lines are forwarded through the ErrorDataReceived event. Dispose
 * releases the process and closes the job handle.
 */
using System;
using System.Diagnostics;

namespace checkCIF_DFT
{
    internal class DftProcess : IDisposable
    {
        //Private fields:
        private readonly Process process;
        private IntPtr jobHandle;


        //Public properties:
        public ProgramUsed ProgramUsed { get; }
        public bool HasStarted { get; private set; }
        public bool HasExited => process.HasExited;


        //Constructor
        public DftProcess(ProgramUsed programUsed)
        {
            ProgramUsed = programUsed;
            process = new Process();
            jobHandle = Kernel32.CreateJobObject(IntPtr.Zero, null);
        }


        //Public methods
        public void Start(string arguments)
        {
            process.StartInfo.FileName = @"CMD.exe";
            process.StartInfo.Arguments = arguments;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            // BeginErrorReadLine further down only works when standard error is redirected, and
            // redirection needs UseShellExecute set to false.
            process.StartInfo.RedirectStandardError = true;
            process.ErrorDataReceived += Process_ErrorDataReceived;

            process.Start();

            // Putting CMD.exe in the job lets KillWithAllChildren end it together with the
            // programs it launches.
            Kernel32.AssignProcessToJobObject(jobHandle, process.Handle);
            process.BeginErrorReadLine();
            HasStarted = true;
        }

        public void KillWithAllChildren()
        {
            // Every process still in the job is ended with exit code 1.
            Kernel32.TerminateJobObject(jobHandle, 1);
        }

        public void Dispose()
        {
            process.Dispose();
            if (jobHandle != IntPtr.Zero)
            {
                Kernel32.CloseHandle(jobHandle);
                // Zeroing the handle makes a second Dispose skip CloseHandle.
                jobHandle = IntPtr.Zero;
            }
        }

        //Public events:
        public event DataReceivedEventHandler ErrorDataReceived;
        private void Process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            ErrorDataReceived?.Invoke(sender, e);
        }
    }
}
