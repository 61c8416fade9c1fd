/*
 * Checks the media mode from two sides: ViewFixture's reading of a views file, and a whole run of
 * the program that harvests screenshots and icons from a fixtures folder. Views writes the given
 * text as views.txt in a fresh folder for each test. MakeFixtures builds the folder tree the
 * harvester reads, including a views.txt with one axis row per visual screenshot, and the last
 * test starts the program on it as a separate mono process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Numerics;
using Xunit;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// The media mode's views.txt: what Ctrl+Shift+C copies reads back as the same view, both row
    /// forms load, and bad rows are reported with their line.
    /// </summary>
    public class MediaTests
    {
        private static string Views(string text) => TestData.Write(TestData.NewDir(), "views.txt", text);

        [Fact]
        public void ViewsFile_CopiedRowAndAxisRowLoad()
        {
            // Eight numbers make a copied view: four for the rotation quaternion, one for the
            // scale and three for the shift, the count the third bad-row case names.
            var view = new ViewState(new Quaternion(0.1f, 0.2f, 0.3f, 0.927f), 1.7f, new Vector3(1f, -2f, 0.5f));
            // The file mixes a comment line, a blank line, a copied row with a trailing comment,
            // and an axis row; only the two named rows may become entries.
            string path = Views("# views\n\nshot_a " + ViewFixture.FormatView(view) + "  # copied\nshot_b along b 2.5\n");

            var specs = ViewFixture.Load(path);

            ViewState copied = specs["shot_a"].Resolve(Matrix4x4.Identity);
            // Exact float equality means the copied row reads back the very values FormatView
            // wrote.
            Assert.Equal(view.Rotation, copied.Rotation);
            Assert.Equal(view.Scale, copied.Scale);
            Assert.Equal(view.Shift, copied.Shift);
            ViewState along = specs["shot_b"].Resolve(Matrix4x4.Identity);
            // An axis row sets only the scale; its shift comes back as zero.
            Assert.Equal(2.5f, along.Scale);
            Assert.Equal(Vector3.Zero, along.Shift);
            Assert.Equal(2, specs.Count);
        }

        [Theory]
        [InlineData("v along a 1\nv along b 1\n", ":2: 'v' has more than one view")]
        [InlineData("v along d 1\n", ":1: 'd' is not a cell axis")]
        [InlineData("v 1 2 3\n", ":1: expected an image name and 8 numbers")]
        public void ViewsFile_BadRowIsReportedWithItsLine(string text, string message)
        {
            // Each bad row must fail the whole load, and the message must give the row's line in
            // the :N: form, such as :2: for the second row naming v.
            var error = Assert.Throws<FormatException>(() => ViewFixture.Load(Views(text)));
            Assert.Contains(message, error.Message);
        }

        /// <summary>
        /// The fixtures folder the harvester reads, made of the small test structures.
        /// </summary>
        private static string MakeFixtures()
        {
            string dir = TestData.NewDir();
            // One structure with an extra O2 atom stands in for all three NUGQOW files in both
            // folders.
            string nugqow = TestData.Cif("n", extraAtom: "O2 O 0.2 0.6 0.3");
            var files = new System.Collections.Generic.Dictionary<string, string>
            {
                ["general/DMSO.cif"] = TestData.Cif("DMSO"),
                ["general/DMSO-out.cif"] = TestData.Cif("DMSO_opt", a: 6.1f, shift: 0.01f),
                ["tutorials/structure_validation_I/DMSO.cif"] = TestData.Cif("DMSO"),
                ["tutorials/structure_validation_II/hk2389.cif"] = TestData.Cif("hk2389"),
            };
            foreach (string name in new[] { "NUGQOW", "NUGQOW_cocrystal", "NUGQOW_salt" })
            {
                files["general/" + name + ".cif"] = nugqow;
                files["tutorials/salt_cocrystal_differentiation/" + name + ".cif"] = nugqow;
            }
            for (int i = 1; i <= 5; i++)
            {
                files[$"general/XXII_00{i}.cif"] = TestData.Cif("XXII");
                files[$"general/XXII_00{i}-out.cif"] = TestData.Cif("XXII_opt", a: 6.1f);
                files[$"tutorials/structure_prediction_ranking/XXII_00{i}.cif"] = TestData.Cif("XXII");
            }
            foreach (string program in new[] { "QE", "CASTEP", "GULP" })
            {
                files[$"tutorials/structure_validation_I/results/{program}/DMSO-out.cif"] = TestData.Cif("DMSO_opt", a: 6.1f);
                files[$"tutorials/structure_validation_II/results/{program}/hk2389-out.cif"] = TestData.Cif("hk2389_opt", a: 6.1f);
            }
            string views = "";
            // Each name becomes the row visual_<name> along c 2, so every visual view looks down c
            // at scale 2; the last test looks for visual_style_spacefill.png among the results.
            foreach (string name in new[] { "dmso", "label-mode_no-label", "label-mode_symbol", "label-mode_label", "label-mode_name",
                "label-mode_number", "label-mode_cartesian-disp", "style_wireframe", "style_capped-sticks", "style_ball-and-stick",
                "style_spacefill", "coloring-mode_element", "coloring-mode_model_original-structure",
                "coloring-mode_model_optimized-structure", "coloring-mode_cartesian-disp" })
            {
                views += "visual_" + name + " along c 2\n";
            }
            files["views.txt"] = views;
            foreach (var file in files)
            {
                string path = Path.Combine(dir, file.Key);
                // Keys hold subfolders, which must exist before the file is written.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, file.Value);
            }
            return dir;
        }

        [Fact]
        public void MediaMode_HarvestsScreenshotsAndIconsAndExitsZero()
        {
            string output = TestData.NewDir();
            var start = new ProcessStartInfo("mono", $"Program.exe --media \"{output}\" --fixtures \"{MakeFixtures()}\"")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false
            };

            using (Process process = Process.Start(start))
            {
                // Waits up to 600000 ms, ten minutes; a hung process is killed before the assert
                // fails, so it does not outlive the test.
                bool ended = process.WaitForExit(600000);
                if (!ended) process.Kill();
                Assert.True(ended, "the media mode did not end");
                Assert.Equal(0, process.ExitCode);
            }

            // More than 100 screenshots, the spacefill view among them, and exactly 11 icons count
            // as a full harvest.
            Assert.True(Directory.GetFiles(Path.Combine(output, "media", "screenshots"), "*.png").Length > 100);
            Assert.Contains(Path.Combine(output, "media", "screenshots", "visual_style_spacefill.png"),
                Directory.GetFiles(Path.Combine(output, "media", "screenshots")));
            Assert.Equal(11, Directory.GetFiles(Path.Combine(output, "media", "icons"), "*.png").Length);
        }
    }
}
