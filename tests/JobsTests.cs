/*
 * Runs whole calculation jobs and input exports through AppManager and checks what they leave on
 * disk and in the project. LoadProject writes one CIF into a fresh folder, lets a test change the
 * Configuration, and returns the manager with its project; RunToEnd queues that project's input
 * and blocks until JobFinished. Each test builds its own manager and folders, so handlers and
 * files do not carry over from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// Runs through AppManager and JobManager as the Run menu starts them: the real pw.x, and the
    /// CASTEP and GULP stand-ins.
    /// </summary>
    public class JobsTests
    {
        /// <summary>
        /// The setup runs before the CIF is opened, so settings such as ProgramUsed or the QE
        /// template path are in place when the project is made; with one file opened, index 0 is
        /// that project.
        /// </summary>
        private static (AppManager, Project) LoadProject(string cifText, Action<Configuration> setup)
        {
            AppManager manager = TestData.NewAppManager();
            setup(manager.Configuration);
            string dir = TestData.NewDir();
            manager.OpenStructureFiles(new[] { TestData.Write(dir, "mol.cif", cifText) });
            return (manager, manager.GetProjects()[0]);
        }

        /// <summary>
        /// The whileRunning callback goes to the thread pool so it does not hold up whatever raises
        /// JobStarted. A job that never ends fails the test after 120 seconds instead of hanging
        /// it.
        /// </summary>
        private static JobRecord RunToEnd(AppManager manager, Project project, Action<JobRecord> whileRunning = null)
        {
            var finished = new ManualResetEventSlim();
            JobRecord record = null;
            manager.JobFinished += r => { record = r; finished.Set(); };
            if (whileRunning != null) manager.JobStarted += r => ThreadPool.QueueUserWorkItem(_ => whileRunning(r));
            manager.QueueJob(new ProjectStructurePair(project, project.StructureInput));
            Assert.True(finished.Wait(TimeSpan.FromSeconds(120)), "the job did not end");
            return record;
        }

        /// <summary>
        /// The shipped QE template with another calculation type, written beside the test.
        /// </summary>
        private static void UseQeTemplate(Configuration config, string calculation, int nstep = 50)
        {
            // Only the literal texts 'vc-relax' and nstep = 50 are swapped, so a template that
            // spells them otherwise passes through unchanged. With "relax" and the default nstep,
            // the limit stays 50, which the first QE test reads back from the status.
            string text = File.ReadAllText(config.QeConfig.PathInputTemplate)
                .Replace("'vc-relax'", $"'{calculation}'").Replace("nstep = 50", $"nstep = {nstep}");
            // The edited copy goes in its own folder and the configuration points at it, so the
            // shipped template file is not changed.
            config.QeConfig.PathInputTemplate = TestData.Write(TestData.NewDir(), "qe.tpl", text);
        }

        [Fact]
        public void QeRun_FinishesAndAddsOptimizedStructure()
        {
            var (manager, project) = LoadProject(File.ReadAllText(TestData.Sample("qe/H2.cif")), c => UseQeTemplate(c, "relax"));
            QeStatusInfo lastStatus = null;
            // Keeps only the newest status, so the asserts see the state at the end of the run.
            manager.QeStatusUpdated += (r, s) => lastStatus = s;

            JobRecord record = RunToEnd(manager, project);

            Assert.Equal(JobStatus.Finished, record.JobInfo.Status);
            Assert.NotNull(project.StructureOutput);
            Assert.True(File.Exists(project.StructureOutput.PathFile));
            Assert.True(lastStatus.IsConverged);
            Assert.Equal(50, lastStatus.NumStepsToDo);
        }

        [Fact]
        public void QeRun_ElementWithoutPseudopotentialEndsAsCrash()
        {
            // The extra Xe atom is the element expected to lack a pseudopotential; the error must
            // name it and no output may be attached.
            var (manager, project) = LoadProject(TestData.Cif("xe", extraAtom: "Xe1 Xe 0.1 0.1 0.1"), c => { });

            JobRecord record = RunToEnd(manager, project);

            Assert.Equal(JobStatus.Crashed, record.JobInfo.Status);
            Assert.Contains("Xe", record.JobInfo.ErrorMessage);
            Assert.Null(project.StructureOutput);
        }

        [Fact]
        public void StopProcess_EndsRunningJobAndItsChildren()
        {
            // A 500-step vc-relax keeps pw.x running long enough for the stop to reach it mid-run.
            var (manager, project) = LoadProject(File.ReadAllText(TestData.Sample("qe/H2.cif")), c => UseQeTemplate(c, "vc-relax", 500));
            bool stopped = false;
            // The flag stops the job once, on the first status; updates that arrive before the end
            // do not call StopCurrentJob again.
            manager.QeStatusUpdated += (r, s) => { if (!stopped) { stopped = true; manager.StopCurrentJob(); } };

            JobRecord record = RunToEnd(manager, project);

            Assert.Equal(JobStatus.StoppedByUser, record.JobInfo.Status);
            // pw.x, started by CMD.exe, is gone too: its output stops growing.
            string output = Path.Combine(Path.GetDirectoryName(project.StructureInput.PathFile), "mol_QE", "mol.out");
            // The first pause lets writes already under way settle; if a child pw.x still ran, the
            // file would grow during the next three seconds.
            Thread.Sleep(500);
            long length = new FileInfo(output).Length;
            Thread.Sleep(3000);
            Assert.Equal(length, new FileInfo(output).Length);
        }

        [Fact]
        public void CastepRun_StandInResultBecomesOptimizedStructure()
        {
            var (manager, project) = LoadProject(TestData.Cif("c"), c => c.ProgramUsed = ProgramUsed.CASTEP);

            JobRecord record = RunToEnd(manager, project);

            Assert.Equal(JobStatus.Finished, record.JobInfo.Status);
            Assert.Equal(project.StructureInput.Atoms.Count, project.StructureOutput.Atoms.Count);

            // Utilities > Convert CASTEP Output To CIF > Multiple, on the job's cells beside the CIF.
            string dir = Path.GetDirectoryName(project.StructureInput.PathFile);
            // The job leaves its .cell files in mol_CASTEP, but the multi-conversion reads the
            // CIF's own folder, so they are copied there; one CIF with its cell gives one success
            // and mol-out.cif.
            foreach (string cell in Directory.GetFiles(Path.Combine(dir, "mol_CASTEP"), "*.cell"))
                File.Copy(cell, Path.Combine(dir, Path.GetFileName(cell)));
            Assert.Equal(1, manager.ConvertCastepOutputToCifMulti(dir).SuccessCount);
            Assert.True(File.Exists(Path.Combine(dir, "mol-out.cif")));
        }

        [Fact]
        public void GulpRun_StandInResultBecomesOptimizedStructure()
        {
            var (manager, project) = LoadProject(TestData.Cif("g"), c => c.ProgramUsed = ProgramUsed.GULP);

            JobRecord record = RunToEnd(manager, project);

            Assert.Equal(JobStatus.Finished, record.JobInfo.Status);
            Assert.Equal(project.StructureInput.Name, project.StructureOutput.Name);
        }

        [Fact]
        public void GenerateQeInput_CopiesPseudopotentialsAndWritesRunScript()
        {
            AppManager manager = TestData.NewAppManager();
            // With CreateSupercompFile on, the export also writes the run script checked last,
            // under the configured file name.
            manager.Configuration.SuperCompConfig.CreateSupercompFile = true;
            string dir = TestData.NewDir();
            manager.OpenStructureFiles(new[] { TestData.Write(dir, "w.cif", TestData.Cif("w")) });
            string export = TestData.NewDir();

            manager.ExportManager.ExportQeInputSingle(export, manager.GetProjects()[0].StructureInput, new QeExportParams("./out", "./pseudo", true));

            string qeDir = Path.Combine(export, "w_QE");
            string input = File.ReadAllText(Path.Combine(qeDir, "w.in"));
            Assert.Contains("ATOMIC_POSITIONS crystal", input);
            Assert.Contains("K_POINTS automatic", input);
            // The pseudopotential for the water's oxygen is copied into the export's pseudo
            // subfolder.
            Assert.True(File.Exists(Path.Combine(qeDir, "pseudo", "O.pbe-kjpaw.UPF")));
            Assert.Contains("w", File.ReadAllText(Path.Combine(qeDir, manager.Configuration.SuperCompConfig.SuperCompFileName)));
        }

        [Fact]
        public void GenerateCastepAndGulpInput_WriteTheirFiles()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            manager.OpenStructureFiles(new[] { TestData.Write(dir, "k.cif", TestData.Cif("k")) });
            Structure structure = manager.GetProjects()[0].StructureInput;
            string export = TestData.NewDir();

            manager.ExportManager.ExportCastepInputSingle(export, structure);
            manager.ExportManager.ExportGulpInputSingle(export, structure);

            Assert.Contains("%BLOCK POSITIONS_FRAC", File.ReadAllText(Path.Combine(export, "k_CASTEP", "k.cell")));
            Assert.Contains("write_cell_structure", File.ReadAllText(Path.Combine(export, "k_CASTEP", "k.param")));
            Assert.Contains("fractional", File.ReadAllText(Path.Combine(export, "k_GULP", "k.gin")));
        }

        [Fact]
        public void ConvertQeOutputToCif_SingleAndMultiple()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            // The CIF and the QE output sit side by side under one base name, the layout the
            // multi-conversion pairs into diamond-out.cif.
            File.Copy(TestData.Sample("qe/diamond.cif"), Path.Combine(dir, "diamond.cif"));
            File.Copy(TestData.Sample("qe/diamond.out"), Path.Combine(dir, "diamond.out"));
            string single = Path.Combine(TestData.NewDir(), "d-out.cif");

            manager.ConvertQeOutputToCifSingle(Path.Combine(dir, "diamond.cif"), Path.Combine(dir, "diamond.out"), single);
            MultiConversionResult multi = manager.ConvertQeOutputToCifMulti(dir);

            // The converted file is read with the output validation settings and the original with
            // the input ones.
            Structure converted = manager.ImportManager.LoadStructure(single, manager.Configuration.StrucValidationConfigOutput, manager.Configuration.BondsConfig);
            Assert.Equal(1, multi.SuccessCount);
            Assert.True(File.Exists(Path.Combine(dir, "diamond-out.cif")));
            Structure original = manager.ImportManager.LoadStructure(Path.Combine(dir, "diamond.cif"), manager.Configuration.StrucValidationConfigInput, manager.Configuration.BondsConfig);
            // The relaxed diamond cell is expected to be shorter along a than the starting one.
            Assert.True(converted.CellParameters.cellLengthA < original.CellParameters.cellLengthA);
        }
    }
}
