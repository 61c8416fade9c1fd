/*
 * Progress data for one file. ImportManager passes the zero-based index as FilesProcessed, so it
 * counts the files finished before this one.
 */
namespace checkCIF_DFT
{
    class FileProcessingEventArgs
    {
        public string PathFile { get; }

        public int FilesProcessed { get; }

        public int FilesToProcess { get; }

        public FileProcessingEventArgs(string pathFile, int filesProcessed, int filesToProcess)
        {
            PathFile = pathFile;
            FilesProcessed = filesProcessed;
            FilesToProcess = filesToProcess;
        }
    }
}
