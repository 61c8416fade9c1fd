using System;
using System.Collections.Generic;
using System.Windows.Forms;
using checkCIF_DFT.Properties;

namespace checkCIF_DFT
{
    /// <summary>
    /// Lets the user choose projects, each shown as one node, in the order they are to be used.
    /// </summary>
    partial class ChooseFromProjectsForm : Form
    {
        List<Project> projectsLoaded;
        List<Project> projectsChosen;

        public string ButtonOkText { set { buttonOk.Text = value; } }

        public string PanelRightText { set { chooseFromCollectionControl1.PanelRightText = value; } }

        /// <summary>
        /// Each read builds a new list in the order the projects were chosen.
        /// </summary>
        public List<Project> ProjectsChosen
        {
            get { return new List<Project>(projectsChosen); }
        }

        public ChooseFromProjectsForm()
        {
            InitializeComponent();
            SetTreeImageList();
        }

        /// <summary>
        /// isBulk is accepted for the callers; every caller passes true and the form behaves the
        /// same either way.
        /// </summary>
        public ChooseFromProjectsForm(List<Project> projects, bool isBulk) : this()
        {
            // The list is copied so that moving projects between sides never changes the caller's
            // list.
            projectsLoaded = new List<Project>(projects);
            projectsChosen = new List<Project>();
            chooseFromCollectionControl1.SelectClicked += ButtonSelect_Click;
            chooseFromCollectionControl1.DeselectClicked += ButtonDeselect_Click;
            chooseFromCollectionControl1.SelectAllClicked += ButtonSelectAll_Click;
            chooseFromCollectionControl1.DeselectAllClicked += ButtonDeselectAll_Click;

            ShowProjects(projects);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This runs after the first layout and scaling, so the user cannot shrink the form
            // below its opening size.
            MinimumSize = Size;
        }

        void SetTreeImageList()
        {
            components = new System.ComponentModel.Container();
            // Image 0 is the project folder.
            var imageList = ImageListHelper.CreateScaled(this, 16, new[] { Resources.folder_16x16 });
            components.Add(imageList);
            chooseFromCollectionControl1.SetImageList(imageList);
        }

        void ShowProjects(List<Project> projects)
        {
            for (int i = 0; i < projects.Count; i++)
            {
                // The node carries its project, so the click handlers need no key lookup.
                var nodeProject = new TreeNode
                {
                    Text = projects[i].Name,
                    Tag = projects[i],
                    ImageIndex = 0,
                    SelectedImageIndex = 0
                };

                chooseFromCollectionControl1.AddNodeToLeft(nodeProject);
            }
        }

        void ButtonSelect_Click(object sender, EventArgs e)
        {
            var selectedNode = chooseFromCollectionControl1.GetSelectedNodeLeft();

            if (selectedNode == null)
                return;

            var project = (Project)selectedNode.Tag;
            projectsChosen.Add(project);
            projectsLoaded.Remove(project);
            chooseFromCollectionControl1.MoveNodeToRight(selectedNode);
        }

        void ButtonDeselect_Click(object sender, EventArgs e)
        {
            var selectedNode = chooseFromCollectionControl1.GetSelectedNodeRight();

            if (selectedNode == null)
                return;

            var project = (Project)selectedNode.Tag;
            projectsLoaded.Add(project);
            projectsChosen.Remove(project);
            chooseFromCollectionControl1.MoveNodeToLeft(selectedNode);
        }

        void ButtonSelectAll_Click(object sender, EventArgs e)
        {
            // Projects already chosen keep their place ahead of the ones added now.
            projectsChosen.AddRange(projectsLoaded);
            projectsLoaded.Clear();
            chooseFromCollectionControl1.MoveAllToRight();
        }

        void ButtonDeselectAll_Click(object sender, EventArgs e)
        {
            projectsLoaded.AddRange(projectsChosen);
            projectsChosen.Clear();
            chooseFromCollectionControl1.MoveAllToLeft();
        }
    }
}
