/*
 * Lists project/structure pairs as tree nodes in a two-pane chooser and lets the user move them
 * between the left (available) and right (chosen) panes. Two lists of pairs shadow the panes, and
 * every move updates a list and then the matching node. Nodes are tied back to pairs by a text key
 * built from the project Id and whether the structure is the project's output. The list setup and
 * button event wiring happen only in the constructor that takes pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using checkCIF_DFT.Properties;

namespace checkCIF_DFT
{
    /// <summary>
    /// Remove and Find on lists of this struct rely on default struct equality, which compares both
    /// fields.
    /// </summary>
    struct ProjectStructurePair
    {
        public readonly Project Project;
        public readonly Structure Structure;

        public ProjectStructurePair(Project project, Structure structure)
        {
            Project = project;
            Structure = structure;
        }
    }

    partial class ChooseFromStructuresForm : Form
    {
        /// <summary>
        /// pairsLoaded mirrors the left pane and pairsChosen the right pane; Select/Deselect
        /// methods move a pair from one list to the other so it sits in one of them at a time.
        /// </summary>
        List<ProjectStructurePair> pairsLoaded;
        List<ProjectStructurePair> pairsChosen;

        public string ButtonOkText { set { buttonOk.Text = value; } }

        public string PanelRightText { set { chooseFromCollectionControl1.PanelRightText = value; } }

        /// <summary>
        /// Builds a new list on each read, in the order the pairs were chosen.
        /// </summary>
        public List<Structure> StructuresChosen
        {
            get
            {
                List<Structure> structures = new List<Structure>();

                for (int i = 0; i < pairsChosen.Count; i++)
                    structures.Add(pairsChosen[i].Structure);

                return structures;
            }
        }

        public ChooseFromStructuresForm()
        {
            InitializeComponent();
            SetTreeImageList();
        }

        /// <summary>
        /// Copies the caller's pairs so that later removals from pairsLoaded leave the caller's
        /// list untouched.
        /// </summary>
        public ChooseFromStructuresForm(IReadOnlyList<ProjectStructurePair> pairs) : this()
        {
            pairsLoaded = new List<ProjectStructurePair>(pairs);
            pairsChosen = new List<ProjectStructurePair>();
            chooseFromCollectionControl1.SelectClicked += ButtonSelect_Click;
            chooseFromCollectionControl1.DeselectClicked += ButtonDeselect_Click;
            chooseFromCollectionControl1.SelectAllClicked += ButtonSelectAll_Click;
            chooseFromCollectionControl1.DeselectAllClicked += ButtonDeselectAll_Click;

            ShowStructures(pairs);
        }

        internal void SelectAllStructures()
        {
            SelectAll();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after layout and scaling, so the form can be enlarged but not shrunk below its
            // opening size.
            MinimumSize = Size;
        }

        void SetTreeImageList()
        {
            // Adding the image list to components lets the designer Dispose release it with the
            // form.
            components = new System.ComponentModel.Container();
            // Index 0 is the project folder image and index 1 the structure image, matching the
            // ImageIndex values in ShowStructures.
            var imageList = ImageListHelper.CreateScaled(this, 16, new[] { Resources.folder_16x16, Resources.structure_16x16 });
            components.Add(imageList);
            chooseFromCollectionControl1.SetImageList(imageList);
        }

        void ShowStructures(IReadOnlyList<ProjectStructurePair> pairs)
        {
            for (int i = 0; i < pairs.Count; i++)
            {
                bool isOutput = pairs[i].Structure == pairs[i].Project.StructureOutput;

                string structureText = Path.GetFileName(pairs[i].Structure.PathFile);

                // Only the project node carries the key; for a project with Id 7 whose output
                // structure is shown, Name is "7_out".
                var nodeProject = new TreeNode
                {
                    Name = GetPairKey(pairs[i], isOutput),
                    Text = pairs[i].Project.Name,
                    ImageIndex = 0,
                    SelectedImageIndex = 0
                };

                var nodeStructure = new TreeNode
                {
                    Text = isOutput ? structureText + " (out)" : structureText,
                    ImageIndex = 1,
                    SelectedImageIndex = 1
                };

                nodeProject.Nodes.Add(nodeStructure);
                nodeProject.Expand();

                chooseFromCollectionControl1.AddNodeToLeft(nodeProject);
            }
        }

        /// <summary>
        /// The list is updated before the node moves; a null node changes only the lists.
        /// </summary>
        void SelectPair(ProjectStructurePair pair, TreeNode node)
        {
            pairsChosen.Add(pair);
            pairsLoaded.Remove(pair);

            if (node != null)
                chooseFromCollectionControl1.MoveNodeToRight(node);
        }

        void DeselectPair(ProjectStructurePair pair, TreeNode node)
        {
            pairsLoaded.Add(pair);
            pairsChosen.Remove(pair);

            if (node != null)
                chooseFromCollectionControl1.MoveNodeToLeft(node);
        }

        /// <summary>
        /// Appends in current left-pane list order and then empties it, while the control moves
        /// every node at once.
        /// </summary>
        void SelectAll()
        {
            pairsChosen.AddRange(pairsLoaded);
            pairsLoaded.Clear();

            chooseFromCollectionControl1.MoveAllToRight();
        }

        void DeselectAll()
        {
            pairsLoaded.AddRange(pairsChosen);
            pairsChosen.Clear();

            chooseFromCollectionControl1.MoveAllToLeft();
        }

        static string GetPairKey(ProjectStructurePair pair, bool isOutput)
        {
            return string.Format("{0}_{1}", pair.Project.Id, isOutput ? "out" : "in");
        }

        void ButtonSelect_Click(object sender, EventArgs e)
        {
            var selectedNode = chooseFromCollectionControl1.GetSelectedNodeLeft();

            if (selectedNode == null)
                return;

            // Recomputes each remaining pair's key and matches it against the selected project
            // node's Name.
            var selectedPair = pairsLoaded.Find(p => GetPairKey(p, p.Structure == p.Project.StructureOutput) == selectedNode.Name);

            SelectPair(selectedPair, selectedNode);
        }

        void ButtonDeselect_Click(object sender, EventArgs e)
        {
            var selectedNode = chooseFromCollectionControl1.GetSelectedNodeRight();

            if (selectedNode == null)
                return;

            var selectedPair = pairsChosen.Find(p => GetPairKey(p, p.Structure == p.Project.StructureOutput) == selectedNode.Name);

            DeselectPair(selectedPair, selectedNode);
        }

        void ButtonSelectAll_Click(object sender, EventArgs e)
        {
            // Shows a wait cursor while a bulk move repopulates the trees.
            Cursor = Cursors.WaitCursor;
            SelectAll();
            Cursor = Cursors.Default;
        }

        void ButtonDeselectAll_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            DeselectAll();
            Cursor = Cursors.Default;
        }
    }
}
