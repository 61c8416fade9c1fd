/*
 * Exercises program start-up and main-window tasks, mostly inside Ui.WithMainForm, which shows
 * MainForm with its own AppManager on a separate STA thread and runs each body there. Tests reach
 * the window's controls by name through Ui.Find and call the form's Open methods and the manager
 * directly. After a click they pump messages with Application.DoEvents so its handlers finish
 * before the asserts. The first test instead calls the assembly's entry point as the command line
 * would.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// The program's start and the jobs of the main window, through the window as Program.Main
    /// joins it.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void WriteDefaultConfig_WritesConfigUnderWorkingDirectoryAndExitsZero()
        {
            string dir = TestData.NewDir();
            string before = Environment.CurrentDirectory;
            try
            {
                // The entry point writes under the working directory, so it is pointed at a
                // temporary folder and restored in finally, keeping relative data paths right for
                // later tests.
                Environment.CurrentDirectory = dir;
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "--write-default-config" } });
            }
            finally
            {
                Environment.CurrentDirectory = before;
            }

            Assert.Equal(0, Environment.ExitCode);
            // Single demands exactly one config.xml somewhere below Configuration; the written
            // default names QE as the program.
            string config = Directory.GetFiles(Path.Combine(dir, "Configuration"), "config.xml", SearchOption.AllDirectories).Single();
            Assert.Equal(ProgramUsed.QE, ConfigurationSerializer.LoadConfig(config).ProgramUsed);
        }

        [Fact]
        public void ProjectsTree_FollowsOpenRenameAndRemove()
        {
            Ui.WithMainForm((form, manager) =>
            {
                string dir = TestData.NewDir();
                manager.OpenStructureFiles(new[] { TestData.Write(dir, "one.cif", TestData.Cif("one")), TestData.Write(dir, "two.cif", TestData.Cif("two")) });
                TreeView tree = Ui.Find<TreeView>(form, "treeViewProjects");
                RichTextBox info = Ui.Find<RichTextBox>(form, "richTextBoxInfo");

                Assert.Equal(new[] { "one", "two" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // The info pane shows the last structure opened, two.
                Assert.Contains("Structure Name: two", info.Text);

                manager.RenameProject(manager.GetProjects()[0], "first");
                // Renaming project one to first and then moving the second project to index 0
                // gives the order two, first.
                manager.MoveProject(manager.GetProjects()[1], 0);
                Assert.Equal(new[] { "two", "first" }, manager.GetProjects().Select(p => p.Name));

                manager.RemoveAllProjects();
                Assert.Empty(tree.Nodes);
            });
        }

        [Fact]
        public void EditStructure_AddHydrogenBetweenPickedAtomsChangesProject()
        {
            Ui.WithMainForm((form, manager) =>
            {
                manager.OpenStructureFiles(new[] { TestData.Write(TestData.NewDir(), "e.cif", TestData.Cif("e")) });
                Project project = manager.FocusedProject;
                form.OpenEditStructureForm();
                // The hydrogen tool opens from the editor; the two picks choose the atoms it
                // places a hydrogen between.
                var hydrogenForm = (AddHydrogenForm)form.OpenAddHydrogenForm();
                form.PickAtomForStructureEdit("N1");
                form.PickAtomForStructureEdit("O1");
                Ui.Find<Button>(hydrogenForm, "buttonApply").PerformClick();
                Application.DoEvents();

                Atom added = project.StructureInput.Atoms.Last();
                // Five atoms from TestData.Cif plus the new one, whose label H3 follows the H1 and
                // H2 already present.
                Assert.Equal(6, project.StructureInput.Atoms.Count);
                Assert.Equal("H3", added.Label);
                // On the line from N1 to O1.
                Atom n1 = project.StructureInput.Atoms[0], o1 = project.StructureInput.Atoms[2];
                // Atoms 0 and 2 are N1 and O1 in the CIF's order; a zero cross product, to three
                // decimals, means the hydrogen lies on the line through them.
                Assert.Equal(0, System.Numerics.Vector3.Cross(added.CoordCart - n1.CoordCart, o1.CoordCart - n1.CoordCart).Length(), 3);
                form.CloseEditStructureForm();
                // The hydrogen tool goes with the editor, so it cannot apply to the closed editor.
                Assert.True(hydrogenForm.IsDisposed);
            });
        }

        [Fact]
        public void CompareAndAlerts_OpenTheirReportWindows()
        {
            Ui.WithMainForm((form, manager) =>
            {
                string dir = TestData.NewDir();
                manager.ImportManager.OpenStructureFilePairs(new[] {
                    TestData.Write(dir, "p.cif", TestData.Cif("p")), TestData.Write(dir, "p-out.cif", TestData.Cif("p_opt", a: 6.2f)) });

                // The pair p and p-out, differing in cell a (6 against 6.2), gives one project
                // with both structures to compare and check for alerts.
                TextForm comparison = form.CompareFocusedProject();
                TextForm alerts = form.OpenAlertReport();

                Assert.Contains("Comparison Results", comparison.GetLines());
                Assert.Contains("Alert level A", alerts.Rtf);
                comparison.Close();
                alerts.Close();
            });
        }

        [Fact]
        public void Focus_MovesFromProjectWithOutputToProjectWithout()
        {
            Ui.WithMainForm((form, manager) =>
            {
                string dir = TestData.NewDir();
                manager.ImportManager.OpenStructureFilePairs(new[] {
                    TestData.Write(dir, "u.cif", TestData.Cif("u")), TestData.Write(dir, "u-out.cif", TestData.Cif("u_opt", a: 6.2f)) });
                manager.OpenStructureFiles(new[] { TestData.Write(dir, "c.cif", TestData.Cif("c")) });
                // The pair's node comes first in the tree and the single project c, opened last
                // and so focused, second.
                TreeView tree = Ui.Find<TreeView>(form, "treeViewProjects");
                Assert.Equal("c", manager.FocusedProject.Name);
                // The pair arrives with its output, so its menu offers removing it, not adding one.
                ToolStripItemCollection pairMenu = tree.Nodes[0].ContextMenuStrip.Items;
                Assert.True(pairMenu["removeOptimStruc"].Enabled);
                Assert.False(pairMenu["addOptimStruc"].Enabled);

                // Clicks, as the tree raises them: the pair's "(out)" node, then the single project's input node.
                var click = typeof(TreeView).GetMethod("OnNodeMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // OnNodeMouseClick is protected, so it is called by reflection to raise the
                // clicks; the last click, on c's input node, must leave focus on c and the info
                // pane showing it.
                foreach (TreeNode node in new[] { tree.Nodes[0].Nodes["output"], tree.Nodes[1].Nodes["input"] })
                    click.Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                Application.DoEvents();

                Assert.Equal("c", manager.FocusedProject.Name);
                Assert.Contains("Structure Name: c", Ui.Find<RichTextBox>(form, "richTextBoxInfo").Text);
            });
        }

        [Fact]
        public void SetupForms_OkStoresSettingsInConfiguration()
        {
            Ui.WithMainForm((form, manager) =>
            {
                SuperCompSetupForm superComp = form.OpenSuperCompSetupForm();
                Ui.Find<CheckBox>(superComp, "checkBoxAddSetup").Checked = true;
                Ui.Find<OkCancelControl>(superComp, "okCancelControl1").OkButton.PerformClick();
                Application.DoEvents();
                Assert.True(manager.Configuration.SuperCompConfig.CreateSupercompFile);

                LocalCompSettingsForm local = form.OpenLocalCompSettingsForm();
                // Clearing the GULP template path after the form has opened shows that OK writes
                // back the path the form holds rather than keeping the configuration's null.
                manager.Configuration.LocalCompConfig.PathGulpRunTempl = null;
                local.SelectGulpTab();
                Ui.Find<OkCancelControl>(local, "okCancelControl1").OkButton.PerformClick();
                Application.DoEvents();
                Assert.EndsWith("GULP_6_2_3_mpi_run.tpl", manager.Configuration.LocalCompConfig.PathGulpRunTempl);
            });
        }

        [Fact]
        public void RunCollection_ChoosingOneThenAllKeepsEveryStructure()
        {
            Ui.WithMainForm((form, manager) =>
            {
                string dir = TestData.NewDir();
                manager.OpenStructureFiles(new[] { TestData.Write(dir, "r1.cif", TestData.Cif("r1")), TestData.Write(dir, "r2.cif", TestData.Cif("r2")) });
                ChooseFromStructuresForm chooser = form.OpenRunCollectionForm();
                TreeView left = Ui.Find<TreeView>(chooser, "treeViewLeft");

                // Choosing the first structure and then all of them must not count it twice: two
                // open structures give two chosen.
                left.SelectedNode = left.Nodes[0];
                Ui.Find<Button>(chooser, "buttonSelect").PerformClick();
                Ui.Find<Button>(chooser, "buttonSelectAll").PerformClick();

                Assert.Equal(2, chooser.StructuresChosen.Count);
                chooser.Close();
            });
        }
    }
}
