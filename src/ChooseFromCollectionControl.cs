/*
 * Nodes here are moved, never copied: each move detaches a node from its tree and appends it to
 * the other tree, so moving a node takes it out of its old pane. The host adds nodes only on the
 * left, handles the four button events and calls the Move methods itself, keeping any lists of its
 * own in step with the trees. Selection lookups climb to top-level nodes, so a move carries a
 * whole item together with its children.
 */
using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// Two trees, the items offered on the left and the chosen ones on the right, with buttons to
    /// move items between them. The buttons only raise events; the host decides what moves.
    /// </summary>
    public class ChooseFromCollectionControl : UserControl
    {
        public event EventHandler SelectClicked;
        public event EventHandler DeselectClicked;
        public event EventHandler SelectAllClicked;
        public event EventHandler DeselectAllClicked;

        /// <summary>
        /// This property is write-only and replaces the right pane's default heading, "Chosen".
        /// </summary>
        public string PanelRightText { set { labelRight.Text = value; } }

        public ChooseFromCollectionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both trees share one list, so a node's ImageIndex gives the same picture on either side.
        /// </summary>
        public void SetImageList(ImageList imageList)
        {
            treeViewLeft.ImageList = imageList;
            treeViewRight.ImageList = imageList;
        }

        public void AddNodeToLeft(TreeNode node)
        {
            treeViewLeft.Nodes.Add(node);
        }

        public void MoveNodeToRight(TreeNode node)
        {
            MoveNode(node, treeViewRight);
        }

        public void MoveNodeToLeft(TreeNode node)
        {
            MoveNode(node, treeViewLeft);
        }

        public void MoveAllToRight()
        {
            MoveAll(treeViewLeft, treeViewRight);
        }

        public void MoveAllToLeft()
        {
            MoveAll(treeViewRight, treeViewLeft);
        }

        /// <summary>
        /// Returns the top-level node of the selection, so a click on a child stands for its whole
        /// item; null when nothing is selected.
        /// </summary>
        public TreeNode GetSelectedNodeLeft()
        {
            return GetTopLevelNode(treeViewLeft.SelectedNode);
        }

        public TreeNode GetSelectedNodeRight()
        {
            return GetTopLevelNode(treeViewRight.SelectedNode);
        }

        /// <summary>
        /// Follows Parent links upward; a node two levels below a root climbs twice and returns
        /// that root. A null node skips the loop and comes back as null.
        /// </summary>
        static TreeNode GetTopLevelNode(TreeNode node)
        {
            while (node != null && node.Parent != null)
                node = node.Parent;

            return node;
        }

        static void MoveNode(TreeNode node, TreeView target)
        {
            // Removing the node first detaches it from its current tree, because WinForms will not
            // add a TreeNode that already belongs to a tree.
            node.Remove();
            target.Nodes.Add(node);
            // Expanding after the add shows the moved item's children in the target pane.
            node.Expand();
        }

        static void MoveAll(TreeView source, TreeView target)
        {
            // BeginUpdate holds back repainting of the target until every node has moved.
            target.BeginUpdate();
            // This always takes index 0 because each MoveNode shrinks the source; with three nodes
            // the loop runs three times and they keep their order.
            while (source.Nodes.Count > 0)
                MoveNode(source.Nodes[0], target);
            target.EndUpdate();
        }

        private void ButtonSelect_Click(object sender, EventArgs e)
        {
            SelectClicked?.Invoke(this, e);
        }

        private void ButtonDeselect_Click(object sender, EventArgs e)
        {
            DeselectClicked?.Invoke(this, e);
        }

        private void ButtonSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllClicked?.Invoke(this, e);
        }

        private void ButtonDeselectAll_Click(object sender, EventArgs e)
        {
            DeselectAllClicked?.Invoke(this, e);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelLeft = new System.Windows.Forms.Label();
            this.labelRight = new System.Windows.Forms.Label();
            this.treeViewLeft = new System.Windows.Forms.TreeView();
            this.treeViewRight = new System.Windows.Forms.TreeView();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonDeselect = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonDeselectAll = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.labelLeft, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.labelRight, 2, 0);
            this.tableLayoutPanelMain.Controls.Add(this.treeViewLeft, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelButtons, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.treeViewRight, 2, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(500, 360);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // labelLeft
            // 
            this.labelLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelLeft.AutoSize = true;
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.TabIndex = 0;
            this.labelLeft.Text = "Available";
            // 
            // labelRight
            // 
            this.labelRight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelRight.AutoSize = true;
            this.labelRight.Name = "labelRight";
            this.labelRight.TabIndex = 1;
            this.labelRight.Text = "Chosen";
            // 
            // treeViewLeft
            // 
            this.treeViewLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewLeft.HideSelection = false;
            this.treeViewLeft.Name = "treeViewLeft";
            this.treeViewLeft.TabIndex = 2;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonSelect);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonDeselect);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonSelectAll);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonDeselectAll);
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.TabIndex = 3;
            this.flowLayoutPanelButtons.WrapContents = false;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(40, 23);
            this.buttonSelect.TabIndex = 0;
            this.buttonSelect.Text = ">";
            this.buttonSelect.UseVisualStyleBackColor = true;
            this.buttonSelect.Click += new System.EventHandler(this.ButtonSelect_Click);
            // 
            // buttonDeselect
            // 
            this.buttonDeselect.Name = "buttonDeselect";
            this.buttonDeselect.Size = new System.Drawing.Size(40, 23);
            this.buttonDeselect.TabIndex = 1;
            this.buttonDeselect.Text = "<";
            this.buttonDeselect.UseVisualStyleBackColor = true;
            this.buttonDeselect.Click += new System.EventHandler(this.ButtonDeselect_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(40, 23);
            this.buttonSelectAll.TabIndex = 2;
            this.buttonSelectAll.Text = ">>";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.ButtonSelectAll_Click);
            // 
            // buttonDeselectAll
            // 
            this.buttonDeselectAll.Name = "buttonDeselectAll";
            this.buttonDeselectAll.Size = new System.Drawing.Size(40, 23);
            this.buttonDeselectAll.TabIndex = 3;
            this.buttonDeselectAll.Text = "<<";
            this.buttonDeselectAll.UseVisualStyleBackColor = true;
            this.buttonDeselectAll.Click += new System.EventHandler(this.ButtonDeselectAll_Click);
            // 
            // treeViewRight
            // 
            this.treeViewRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewRight.HideSelection = false;
            this.treeViewRight.Name = "treeViewRight";
            this.treeViewRight.TabIndex = 4;
            // 
            // ChooseFromCollectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "ChooseFromCollectionControl";
            this.Size = new System.Drawing.Size(500, 360);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.Label labelRight;
        private System.Windows.Forms.TreeView treeViewLeft;
        private System.Windows.Forms.TreeView treeViewRight;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Button buttonDeselect;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonDeselectAll;
    }
}
