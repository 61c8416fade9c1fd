/*
 * Turns a run template file into a CMD.exe argument string for one input file. Each template line
 * is one command. Lines starting with '#' are dropped, placeholders are filled from the
 * constructor parameters and the input path, and the remaining lines are joined with '&' after
 * "/C".
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace checkCIF_DFT
{
    internal class RunCommandBuilder
    {
        //Data members:
        private readonly int ompNumThreads;
        private readonly int mpiNumProcesses;
        private readonly bool isDryrun;
        private readonly string pathRunTemplate;

        //Constructor:
        public RunCommandBuilder(RunCommandParams runCommandParams)
        {
            ompNumThreads = runCommandParams.OmpNumThreads;
            mpiNumProcesses = runCommandParams.MpiNumProcesses;
            isDryrun = runCommandParams.IsDryrun;
            pathRunTemplate = runCommandParams.PathRunTemplate;
        }

        //Public methods:
        public string ReadAndProcessArguments(string pathInput)
        {
            List<string> argumentsList = ReadArguments();
            string argumentsString = ProcessArguments(argumentsList, pathInput);
            return argumentsString;
        }


        //Private methods:
        private List<string> ReadArguments()
        {
            try
            {
                // Any read failure is replaced by a generic exception naming the path, and the
                // original cause is not kept.
                return new List<string>(File.ReadAllLines(pathRunTemplate));
            }
            catch
            {
                throw new Exception($@"Unable to read calculation run template file at {pathRunTemplate}!");
            }
        }

        private string ProcessArguments(List<string> argumentsList, string pathInput)
        {
            string inFileDirectory = Path.GetDirectoryName(pathInput);
            string inFileName = Path.GetFileName(pathInput);
            string inFileNameNoExt = Path.GetFileNameWithoutExtension(pathInput);
            // The output name is always the input stem plus ".out", whatever the program. Only
            // lines whose very first character is '#' count as comments; an indented '#' line is
            // kept.
            string outFileName = inFileNameNoExt + ".out";

            //Remove all commented out lines:
            argumentsList.RemoveAll(line => line.StartsWith("#"));

            //Replace keywords:
            for (int i = 0; i < argumentsList.Count; i++)
            {
                // Example: for input C:\jobs\x.in, the line "pw.x -in <in_file_name> >
                // <out_file_name>" becomes "pw.x -in x.in > x.out". <in_file_name> and
                // <in_file_name_no_ext> differ in their closing characters, so replacing one never
                // touches the other.
                argumentsList[i] =
                    argumentsList[i]
                        .Replace("<in_file_directory>", inFileDirectory)
                        .Replace("<omp_num_threads>", $@"{ompNumThreads}")
                        .Replace("<mpi_num_processes>", $@"{mpiNumProcesses}")
                        .Replace("<in_file_name>", inFileName)
                        .Replace("<out_file_name>", outFileName)
                        .Replace("<in_file_name_no_ext>", inFileNameNoExt)
                        .Replace("<dryrun>", isDryrun ? "-dryrun" : "");
            }

            //Return command formatted fo CMD.exe:
            return @"/C " + string.Join(@"&", argumentsList);
        }
    }
}
