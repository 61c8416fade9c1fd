namespace checkCIF_DFT
{
    partial class EditStructureForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewAtoms = new System.Windows.Forms.DataGridView();
            this.columnImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnSymbol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.columnLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.atomDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1 = new checkCIF_DFT.ClickThroughToolStrip();
            this.toolStripDropDownButtonSort = new System.Windows.Forms.ToolStripDropDownButton();
            this.labelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddAtom = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddHAtom = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemoveAtoms = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonAddAtom = new System.Windows.Forms.Button();
            this.buttonAddHAtom = new System.Windows.Forms.Button();
            this.buttonRemoveAtoms = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAtoms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.atomDataBindingSource)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewAtoms
            // 
            this.dataGridViewAtoms.AllowUserToAddRows = false;
            this.dataGridViewAtoms.AllowUserToDeleteRows = false;
            this.dataGridViewAtoms.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewAtoms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewAtoms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAtoms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnImage,
            this.columnSymbol,
            this.columnLabel,
            this.columnX,
            this.columnY,
            this.columnZ,
            this.columnIndex});
            this.dataGridViewAtoms.DataSource = this.atomDataBindingSource;
            this.dataGridViewAtoms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewAtoms.Name = "dataGridViewAtoms";
            this.dataGridViewAtoms.RowHeadersVisible = false;
            this.dataGridViewAtoms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAtoms.TabIndex = 1;
            this.dataGridViewAtoms.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridViewAtoms_CellBeginEdit);
            this.dataGridViewAtoms.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewAtoms_CellEndEdit);
            this.dataGridViewAtoms.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.DataGridViewAtoms_CellValidating);
            // 
            // columnImage
            // 
            this.columnImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnImage.DataPropertyName = "Image";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.columnImage.DefaultCellStyle = dataGridViewCellStyle2;
            this.columnImage.HeaderText = "O";
            this.columnImage.Name = "Image";
            this.columnImage.ReadOnly = true;
            // 
            // columnSymbol
            // 
            this.columnSymbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnSymbol.DataPropertyName = "Symbol";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnSymbol.DefaultCellStyle = dataGridViewCellStyle3;
            this.columnSymbol.HeaderText = "Symbol";
            this.columnSymbol.Name = "Symbol";
            this.columnSymbol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnSymbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // columnLabel
            // 
            this.columnLabel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnLabel.DataPropertyName = "Label";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.columnLabel.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnLabel.HeaderText = "Label";
            this.columnLabel.Name = "Label";
            // 
            // columnX
            // 
            this.columnX.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnX.DataPropertyName = "X";
            this.columnX.HeaderText = "X";
            this.columnX.Name = "X";
            // 
            // columnY
            // 
            this.columnY.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnY.DataPropertyName = "Y";
            this.columnY.HeaderText = "Y";
            this.columnY.Name = "Y";
            // 
            // columnZ
            // 
            this.columnZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnZ.DataPropertyName = "Z";
            this.columnZ.HeaderText = "Z";
            this.columnZ.Name = "Z";
            // 
            // columnIndex
            // 
            this.columnIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnIndex.DataPropertyName = "Index";
            this.columnIndex.HeaderText = "Index";
            this.columnIndex.Name = "Index";
            this.columnIndex.ReadOnly = true;
            this.columnIndex.Visible = false;
            // 
            // atomDataBindingSource
            // 
            this.atomDataBindingSource.DataSource = typeof(checkCIF_DFT.AtomData);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonSort,
            this.toolStripSeparator1,
            this.toolStripButtonAddAtom,
            this.toolStripButtonAddHAtom,
            this.toolStripButtonRemoveAtoms});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripDropDownButtonSort
            // 
            this.toolStripDropDownButtonSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonSort.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelToolStripMenuItem,
            this.defaultToolStripMenuItem});
            this.toolStripDropDownButtonSort.Name = "toolStripDropDownButtonSort";
            this.toolStripDropDownButtonSort.Text = "Sort atoms";
            // 
            // labelToolStripMenuItem
            // 
            this.labelToolStripMenuItem.CheckOnClick = true;
            this.labelToolStripMenuItem.Name = "labelToolStripMenuItem";
            this.labelToolStripMenuItem.Text = "Label";
            this.labelToolStripMenuItem.CheckedChanged += new System.EventHandler(this.LabelToolStripMenuItem_CheckedChanged);
            this.labelToolStripMenuItem.Click += new System.EventHandler(this.SortToolStripMenuItem_Click);
            // 
            // defaultToolStripMenuItem
            // 
            this.defaultToolStripMenuItem.Checked = true;
            this.defaultToolStripMenuItem.CheckOnClick = true;
            this.defaultToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.defaultToolStripMenuItem.Name = "defaultToolStripMenuItem";
            this.defaultToolStripMenuItem.Text = "Default";
            this.defaultToolStripMenuItem.CheckedChanged += new System.EventHandler(this.IndexToolStripMenuItem_CheckedChanged);
            this.defaultToolStripMenuItem.Click += new System.EventHandler(this.SortToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripButtonAddAtom
            // 
            this.toolStripButtonAddAtom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddAtom.Name = "toolStripButtonAddAtom";
            this.toolStripButtonAddAtom.Text = "Add atom...";
            this.toolStripButtonAddAtom.Click += new System.EventHandler(this.ToolStripButtonAddAtom_Click);
            // 
            // toolStripButtonAddHAtom
            // 
            this.toolStripButtonAddHAtom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddHAtom.Name = "toolStripButtonAddHAtom";
            this.toolStripButtonAddHAtom.Text = "Add H atom...";
            this.toolStripButtonAddHAtom.Click += new System.EventHandler(this.ToolStripButtonAddHAtom_Click);
            // 
            // toolStripButtonRemoveAtoms
            // 
            this.toolStripButtonRemoveAtoms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRemoveAtoms.Name = "toolStripButtonRemoveAtoms";
            this.toolStripButtonRemoveAtoms.Text = "Remove selected atoms";
            this.toolStripButtonRemoveAtoms.Click += new System.EventHandler(this.ToolStripButtonRemoveAtoms_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.Controls.Add(this.dataGridViewAtoms, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelButtons, 1, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonAddAtom);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonAddHAtom);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonRemoveAtoms);
            this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.TabIndex = 1;
            this.flowLayoutPanelButtons.WrapContents = false;
            // 
            // buttonAddAtom
            // 
            this.buttonAddAtom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddAtom.AutoSize = true;
            this.buttonAddAtom.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonAddAtom.Name = "buttonAddAtom";
            this.buttonAddAtom.TabIndex = 0;
            this.buttonAddAtom.Text = "Add Atom...";
            this.buttonAddAtom.UseVisualStyleBackColor = true;
            this.buttonAddAtom.Click += new System.EventHandler(this.ToolStripButtonAddAtom_Click);
            // 
            // buttonAddHAtom
            // 
            this.buttonAddHAtom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddHAtom.AutoSize = true;
            this.buttonAddHAtom.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonAddHAtom.Name = "buttonAddHAtom";
            this.buttonAddHAtom.TabIndex = 1;
            this.buttonAddHAtom.Text = "Add H Atom...";
            this.buttonAddHAtom.UseVisualStyleBackColor = true;
            this.buttonAddHAtom.Click += new System.EventHandler(this.ToolStripButtonAddHAtom_Click);
            // 
            // buttonRemoveAtoms
            // 
            this.buttonRemoveAtoms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAtoms.AutoSize = true;
            this.buttonRemoveAtoms.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonRemoveAtoms.Name = "buttonRemoveAtoms";
            this.buttonRemoveAtoms.TabIndex = 2;
            this.buttonRemoveAtoms.Text = "Remove Selected Atoms";
            this.buttonRemoveAtoms.UseVisualStyleBackColor = true;
            this.buttonRemoveAtoms.Click += new System.EventHandler(this.ToolStripButtonRemoveAtoms_Click);
            // 
            // EditStructureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 442);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.toolStrip1);
            this.Name = "EditStructureForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = DefaultFormName;
            this.Load += new System.EventHandler(this.EditStructureForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAtoms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.atomDataBindingSource)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewAtoms;
        private System.Windows.Forms.DataGridViewImageColumn columnImage;
        private System.Windows.Forms.DataGridViewComboBoxColumn columnSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnX;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnY;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnZ;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnIndex;
        private System.Windows.Forms.BindingSource atomDataBindingSource;
        private ClickThroughToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonSort;
        private System.Windows.Forms.ToolStripMenuItem labelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddAtom;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddHAtom;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemoveAtoms;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.Button buttonAddAtom;
        private System.Windows.Forms.Button buttonAddHAtom;
        private System.Windows.Forms.Button buttonRemoveAtoms;
    }
}
