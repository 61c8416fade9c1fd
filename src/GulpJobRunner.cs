/*
 * Fits GULP into the shared JobRunner flow. The injected callback writes the input file, and its
 * path decides where the output file and optimized CIF are expected. The status reader and the
 * crash check then read from that output path.
 */
using System;

namespace checkCIF_DFT
{
    internal class GulpJobRunner : JobRunner<GulpStatusInfo>
    {
        private const string OutputExtension = ".out";
        private const string CifOptimizedSuffix = "-out.cif";
        private readonly Func<Structure, string> createInputFile;

        public string PathOutput { get; private set; }
        public string PathCifOptimized { get; private set; }

        public GulpJobRunner(RunCommandParams runCommandParams, Func<Structure, string> createInputFile)
                : base(ProgramUsed.GULP, runCommandParams)
        {
            this.createInputFile = createInputFile;
        }

        protected override bool TryCreateInputFiles(Structure structure, out string pathInput)
        {
            // Unlike QeJobRunner, any exception from the callback propagates here instead of
            // turning into a false result.
            pathInput = createInputFile.Invoke(structure);
            string directory = System.IO.Path.GetDirectoryName(pathInput);
            string fileNameNoExt = System.IO.Path.GetFileNameWithoutExtension(pathInput);

            // Example: input C:\jobs\x.gin gives output C:\jobs\x.out and optimized CIF
            // C:\jobs\x-out.cif.
            PathOutput = System.IO.Path.Combine(directory, fileNameNoExt + OutputExtension);
            PathCifOptimized = System.IO.Path.Combine(directory, fileNameNoExt + CifOptimizedSuffix);
            return true;
        }

        protected override IDftStatusReader<GulpStatusInfo> CreateStatusReader()
        {
            // PathOutput is set only in TryCreateInputFiles and is null before it runs, so the
            // reader must be created after input creation.
            return new GulpStatusReader(PathOutput);
        }

        protected override bool TryGetCrashMessage(out string crashMessage)
        {
            return GulpCrashReader.TryGetCrashMessage(PathOutput, out crashMessage);
        }
    }
}
