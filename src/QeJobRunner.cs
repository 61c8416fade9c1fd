/*
 * Runs QE jobs through the shared JobRunner flow. The injected callback writes the input, and the
 * output path is the input path with the .out extension. Crashes are detected by QeCrashFileReader
 * from the output directory. A PseudoMissingException during input creation becomes a
 * ResourcesMissing event and a false result instead of an exception.
 */
using System;

namespace checkCIF_DFT
{
    internal class QeJobRunner : JobRunner<QeStatusInfo>
    {
        private const string OutputExtension = ".out";
        private readonly Func<Structure, string> createInputFile;

        public string PathOutput { get; private set; }

        public QeJobRunner(RunCommandParams runCommandParams, Func<Structure, string> createInputFile)
            : base(ProgramUsed.QE, runCommandParams)
        {
            this.createInputFile = createInputFile;
        }
        
        protected override bool TryCreateInputFiles(Structure structure, out string pathInput)
        {
            try
            {
                pathInput = createInputFile.Invoke(structure);
            }
            catch (PseudoMissingException exc)
            {
                // Only PseudoMissingException is caught; any other exception from the callback
                // propagates.
                OnResourcesMissing(exc.Message);
                pathInput = null;
                return false;
            }
            
            // Example: C:\jobs\x.in becomes C:\jobs\x.out.
            PathOutput = System.IO.Path.ChangeExtension(pathInput, OutputExtension);
            return true;
        }

        protected override IDftStatusReader<QeStatusInfo> CreateStatusReader()
        {
            return new QeStatusReader(PathOutput);
        }

        protected override bool TryGetCrashMessage(out string crashMessage)
        {
            // Crash detection works on the directory of PathOutput, so PathOutput must already
            // have been set by TryCreateInputFiles.
            string directory = System.IO.Path.GetDirectoryName(PathOutput);
            if (QeCrashFileReader.HasCrashed(directory))
            {
                crashMessage = QeCrashFileReader.GetCrashMessage(directory);
                return true;
            }
            crashMessage = null;
            return false;
        }

        //Events
        public event Action<string> ResourcesMissing;

        private void OnResourcesMissing(string message)
        {
            ResourcesMissing?.Invoke(message);
        }
    }
}
