/*
 * Runs the structure-model jobs end to end on small CIF files written to a fresh temporary folder,
 * each test with its own AppManager from TestData. Each test calls the manager as the main window
 * does and checks the projects, files, summaries or event data it produces. Event data is caught
 * by a handler attached before the call, which stores the event in a local variable. NewAppManager
 * sets the working directory and PATH for the whole process, so those settings are shared by every
 * test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// The jobs of the structure model, each through AppManager as the main window calls it.
    /// </summary>
    public class ModelJobsTests
    {
        [Fact]
        public void OpenCif_CreatesProjectAndReportsMissingCellLength()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            string good = TestData.Write(dir, "good.cif", TestData.Cif("good"));
            string bad = TestData.Write(dir, "bad.cif", TestData.Cif("bad", withCellA: false));
            ImportProgressEndedEventArgs ended = null;
            // Each later import replaces this value, so the check at 657 sees only the event from
            // opening u.cif.
            manager.ProgressEnded += e => ended = e;

            manager.OpenStructureFiles(new[] { good, bad });

            // Only one project is made from the two files; its five atoms are the N2 and water
            // atoms of good.cif.
            Project project = Assert.Single(manager.GetProjects());
            Assert.Equal(5, project.StructureInput.Atoms.Count);
            // N1 at z 0.2 and N2 at z 0.3571 in a cell with c = 7.0 are 0.1571 × 7 ≈ 1.10 Å apart,
            // so a bond between them is expected.
            Assert.Contains(project.StructureInput.Bonds, b => b.Atom1.Symbol == "N" && b.Atom2.Symbol == "N");
            Assert.Equal(ImportMode.Input, ended.ImportMode);
            FileLoadDiagnostics failed = ended.FileDiagnostics.Single(d => d.HasErrors);
            Assert.Equal(bad, failed.PathFile);
            Assert.Contains(failed.Diagnostics, d => d.Severity == DiagnosticSeverity.Error && d.Message.ToLower().Contains("cell"));

            // Without a label column, an atom whose symbol is only a charge is skipped, not a crash.
            string unlabelled = TestData.Cif("u").Replace("_atom_site_label\n", "").Replace("N1 N", "2+").Replace("N2 ", "").Replace("O1 ", "").Replace("H1 ", "").Replace("H2 ", "");
            manager.OpenStructureFiles(new[] { TestData.Write(dir, "u.cif", unlabelled) });
            // The row that has only a charge is dropped. The rest get their symbol plus their
            // 1-based position among the kept atoms: N, O, H, H become N1, O2, H3, H4.
            Assert.Equal(new[] { "N1", "O2", "H3", "H4" }, manager.GetProjects()[1].StructureInput.Atoms.Select(a => a.Label));
            Assert.Contains(ended.FileDiagnostics.Single().Diagnostics, d => d.Message.Contains("missing both symbol and label"));
        }

        [Fact]
        public void OpenCifPair_LoadsInputWithOptimizedStructure()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            string input = TestData.Write(dir, "x.cif", TestData.Cif("x"));
            string output = TestData.Write(dir, "x-out.cif", TestData.Cif("x_opt", a: 6.1f, shift: 0.01f));

            // The output file is passed first, so the asserts below check that the input and
            // output are not assigned by their place in the array.
            manager.ImportManager.OpenStructureFilePairs(new[] { output, input });

            Project project = Assert.Single(manager.GetProjects());
            Assert.Equal(input, project.StructureInput.PathFile);
            Assert.Equal(output, project.StructureOutput.PathFile);
        }

        [Fact]
        public void SaveAs_WritesCifThatReadsBackAndXyzInCartesian()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            manager.OpenStructureFiles(new[] { TestData.Write(dir, "s.cif", TestData.Cif("s")) });
            Structure structure = manager.GetProjects()[0].StructureInput;

            string cif = Path.Combine(dir, "saved.cif");
            string xyz = Path.Combine(dir, "saved.xyz");
            manager.ExportStructure(cif, structure);
            manager.ExportStructure(xyz, structure);
            // Of the three extensions tried here, only .cif and .xyz are written; .pdb throws.
            Assert.Throws<System.ArgumentException>(() => manager.ExportStructure(Path.Combine(dir, "saved.pdb"), structure));

            Structure reread = manager.ImportManager.LoadStructure(cif, manager.Configuration.StrucValidationConfigInput, manager.Configuration.BondsConfig);
            Assert.Equal(structure.Atoms.Select(a => a.Label), reread.Atoms.Select(a => a.Label));
            // The reread z coordinate only has to match to 4 decimal places.
            Assert.Equal(structure.Atoms[1].CoordFract.Z, reread.Atoms[1].CoordFract.Z, 4);
            string[] xyzLines = File.ReadAllLines(xyz);
            // In an XYZ file, the first line holds the atom count, here 5.
            Assert.Contains(xyzLines, l => l.Trim() == "5");
            // Coordinates are Cartesian in Å. N1 at fractional (0.25, 0.25, 0.2) in the 6 × 6 × 7
            // orthogonal cell gives (1.5, 1.5, 1.4).
            Assert.Contains("  N    1.50000000    1.50000000    1.40000000", xyzLines);
        }

        [Fact]
        public void CompareStructures_SummaryNamesBothFilesAndTheDisplacement()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            Project project = manager.OpenStructurePairAsProject(
                TestData.Write(dir, "c.cif", TestData.Cif("c")),
                TestData.Write(dir, "c-out.cif", TestData.Cif("c_opt", a: 6.1f, shift: 0.01f)));

            StructuresAnalysis analysis = manager.CalculateDescriptors(project, false);
            string[] lines = manager.GetComparisonSummary(analysis);

            Assert.Contains("Comparison Results", lines);
            Assert.Contains(lines, l => l.Contains("c.cif"));
            Assert.Contains(lines, l => l.Contains("c-out.cif"));
            // The output has a = 6.1 and N1 shifted by 0.01 in z, so the RMSCD is above zero.
            Assert.True(analysis.Rmscd > 0);
            // There are five pairing entries, matching the five atoms of each structure.
            Assert.Equal(5, analysis.PairingIndices.Length);
        }

        [Fact]
        public void ComparisonTableFromFolder_WritesRowPerPairAndReportsFailures()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            TestData.Write(dir, "a.cif", TestData.Cif("a"));
            TestData.Write(dir, "a-out.cif", TestData.Cif("a_opt", a: 6.1f));
            TestData.Write(dir, "b.cif", TestData.Cif("b", withCellA: false));
            TestData.Write(dir, "b-out.cif", TestData.Cif("b_opt"));
            ComparisonTableFinishedEventArgs finished = null;
            manager.ComparisonTableFinished += e => finished = e;
            string csv = Path.Combine(TestData.NewDir(), "table.csv");

            manager.ExportComparisonTableFromFolder(dir, csv);

            string[] rows = File.ReadAllLines(csv);
            Assert.Equal(3 + 2, rows.Length);
            // The b pair fails because b.cif has no cell length a, so exactly one failure is
            // counted.
            Assert.Equal(1, finished.FailedCount);
            Assert.Contains(rows, r => r.Contains("a.cif"));
            // A folder with no CIF pairs throws instead of writing a table.
            Assert.Throws<System.Exception>(() => manager.ExportComparisonTableFromFolder(TestData.NewDir(), csv));
        }

        [Fact]
        public void ShowAlerts_FlagsLargeVolumeChangeAndBuildsRtf()
        {
            AppManager manager = TestData.NewAppManager();
            string dir = TestData.NewDir();
            Project project = manager.OpenStructurePairAsProject(
                TestData.Write(dir, "v.cif", TestData.Cif("v")),
                TestData.Write(dir, "v-out.cif", TestData.Cif("v_opt", a: 7.5f)));

            StructuresAnalysis analysis = manager.CalculateDescriptors(project, true);
            string[] lines = manager.GetAlertsSummary(analysis);
            string rtf = AlertRtfBuilder.Build(lines);

            // The alert lines follow their level heading, so the first level-A alert is the line
            // right after it.
            int levelA = System.Array.IndexOf(lines, "Alert level A");
            // Changing a from 6.0 to 7.5 with b, c and the angles unchanged increases the volume
            // by a factor of 1.25, which is a 25% change.
            Assert.StartsWith("Cell vol. change", lines[levelA + 1]);
            Assert.StartsWith("{\\rtf", rtf);
        }

        [Fact]
        public void DefaultConfiguration_WritesAndLoadsBack()
        {
            string path = Path.Combine(TestData.NewDir(), "config.xml");
            var config = new Configuration();
            config.ProgramUsed = ProgramUsed.GULP;
            config.BondsConfig.BondDetectionMode = BondDetectionMode.DistanceTolerance;

            // Both values are set away from their defaults, so the reload check only passes if
            // they were really saved and read back.
            ConfigurationSerializer.SaveConfig(path, config);
            Configuration loaded = ConfigurationSerializer.LoadConfig(path);

            Assert.Equal(ProgramUsed.GULP, loaded.ProgramUsed);
            Assert.Equal(BondDetectionMode.DistanceTolerance, loaded.BondsConfig.BondDetectionMode);
            // The XML stores enum values by name, not by number.
            Assert.Contains("<ProgramUsed>GULP</ProgramUsed>", File.ReadAllText(path));
        }
    }
}
