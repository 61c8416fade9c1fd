using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using Xunit;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// The rules the 3D view rests on: picking through the camera's ray, the vicinity restriction
    /// and the measurement values.
    /// </summary>
    public class ViewTests
    {
        private const string TwoNitrogens = "N1 N 0.25 0.5 0.5\nN2 N 0.75 0.5 0.5";

        private static string Cube(string atoms) => $@"data_pick
_cell_length_a 6
_cell_length_b 6
_cell_length_c 6
_cell_angle_alpha 90
_cell_angle_beta 90
_cell_angle_gamma 90
_symmetry_space_group_name_H-M 'P 1'
loop_
_atom_site_label
_atom_site_type_symbol
_atom_site_fract_x
_atom_site_fract_y
_atom_site_fract_z
{atoms}
";

        [Fact]
        public void PickAtoms_ClickOnAtomPixelPicksIt()
        {
            Ui.WithMainForm((form, manager) =>
            {
                manager.OpenStructureFiles(new[] { TestData.Write(TestData.NewDir(), "pick.cif", Cube(TwoNitrogens)) });
                Application.DoEvents();
                manager.SetPickingMode(PickingMode.PickAtoms);
                var picked = new List<string>();
                manager.AtomPicked += (atom, model) => picked.Add(atom.Label);
                Panel panel = Ui.Find<Panel>(form, "panelOpenGL");
                int w = panel.ClientSize.Width, h = panel.ClientSize.Height;

                // The scene is centred on the atoms' box, (3, 3, 3); the orthographic half-width is
                // 20 Å, so N2 at x = 4.5 lies 1.5/20 of the half-width right of the centre.
                manager.HandlePanelClick((int)((1 + 1.5f / 20) * w / 2), h / 2);
                manager.HandlePanelClick(w / 2, h / 2);

                Assert.Equal(new[] { "N2" }, picked);
                Assert.Empty(manager.SelectionState.PickedAtoms);
            });
        }

        [Fact]
        public void AtomsVicinity_KeepsImagesInsideRadiusOnly()
        {
            AppManager manager = TestData.NewAppManager();
            manager.OpenStructureFiles(new[] { TestData.Write(TestData.NewDir(), "v.cif", Cube(TwoNitrogens)) });
            Structure structure = manager.GetProjects()[0].StructureInput;

            List<Atom> near = new AtomVicinityCalculator().FindAtomsInVicinity(structure, new Vector3(1.5f, 3, 3), 3.05f);

            // N1 itself, N2 at +3 Å and the image of N2 at -3 Å; the images of N1 at 6 Å are left out.
            Assert.Equal(3, near.Count);
            Assert.All(near, a => Assert.True(Vector3.Distance(a.CoordCart, new Vector3(1.5f, 3, 3)) <= 3.05f));
            Assert.Equal(2, near.Count(a => a.Label == "N2"));
        }

        [Fact]
        public void Measurements_DistanceAngleAndTorsionValues()
        {
            AppManager manager = TestData.NewAppManager();
            manager.OpenStructureFiles(new[] { TestData.Write(TestData.NewDir(), "m.cif", Cube(
                "A1 C 0.5 0.5 0.5\nA2 C 0.75 0.5 0.5\nA3 C 0.75 0.75 0.5\nA4 C 0.75 0.75 0.75\nA5 C 0.25 0.5 0.5")) });
            List<Atom> atoms = manager.GetProjects()[0].StructureInput.Atoms;
            MeasurementAtom M(int i) => new MeasurementAtom(atoms[i], StructureModel.Input);

            Assert.StartsWith("1.5", new BondMeasurement(M(0), M(1)).Text);
            Assert.StartsWith("90", new AngleMeasurement(M(0), M(1), M(2)).Text);
            Assert.Contains("90", new TorsionMeasurement(M(0), M(1), M(2), M(3)).Text);

            // A straight angle: the label sits just outside the arc (radius 0.6 of the 1.5 Å arms).
            var straight = new AngleMeasurement(M(4), M(0), M(1));
            Assert.StartsWith("180", straight.Text);
            Assert.Equal(0.945f, Vector3.Distance(straight.TextPosition, atoms[0].CoordCart), 3);
        }
    }
}
