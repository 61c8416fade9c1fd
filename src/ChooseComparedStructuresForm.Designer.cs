namespace checkCIF_DFT
{
    partial class ChooseComparedStructuresForm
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
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxOrig = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOrig = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPathOrig = new System.Windows.Forms.TextBox();
            this.buttonSelectFileOrig = new System.Windows.Forms.Button();
            this.groupBoxOptim = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOptim = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPathOptim = new System.Windows.Forms.TextBox();
            this.buttonSelectFileOptim = new System.Windows.Forms.Button();
            this.buttonCompare = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxOrig.SuspendLayout();
            this.tableLayoutPanelOrig.SuspendLayout();
            this.groupBoxOptim.SuspendLayout();
            this.tableLayoutPanelOptim.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxOrig, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxOptim, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonCompare, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(415, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(400, 170);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // groupBoxOrig
            // 
            this.groupBoxOrig.AutoSize = true;
            this.groupBoxOrig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOrig.Controls.Add(this.tableLayoutPanelOrig);
            this.groupBoxOrig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOrig.Location = new System.Drawing.Point(3, 3);
            this.groupBoxOrig.Name = "groupBoxOrig";
            this.groupBoxOrig.Padding = new System.Windows.Forms.Padding(8, 3, 8, 8);
            this.groupBoxOrig.Size = new System.Drawing.Size(394, 56);
            this.groupBoxOrig.TabIndex = 0;
            this.groupBoxOrig.TabStop = false;
            this.groupBoxOrig.Text = "Original CIF file";
            // 
            // tableLayoutPanelOrig
            // 
            this.tableLayoutPanelOrig.AutoSize = true;
            this.tableLayoutPanelOrig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOrig.ColumnCount = 2;
            this.tableLayoutPanelOrig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOrig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOrig.Controls.Add(this.textBoxPathOrig, 0, 0);
            this.tableLayoutPanelOrig.Controls.Add(this.buttonSelectFileOrig, 1, 0);
            this.tableLayoutPanelOrig.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelOrig.Location = new System.Drawing.Point(8, 16);
            this.tableLayoutPanelOrig.Name = "tableLayoutPanelOrig";
            this.tableLayoutPanelOrig.RowCount = 1;
            this.tableLayoutPanelOrig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOrig.Size = new System.Drawing.Size(378, 31);
            this.tableLayoutPanelOrig.TabIndex = 0;
            // 
            // textBoxPathOrig
            // 
            this.textBoxPathOrig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPathOrig.Location = new System.Drawing.Point(3, 5);
            this.textBoxPathOrig.Name = "textBoxPathOrig";
            this.textBoxPathOrig.Size = new System.Drawing.Size(281, 20);
            this.textBoxPathOrig.TabIndex = 0;
            // 
            // buttonSelectFileOrig
            // 
            this.buttonSelectFileOrig.AutoSize = true;
            this.buttonSelectFileOrig.Location = new System.Drawing.Point(290, 3);
            this.buttonSelectFileOrig.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonSelectFileOrig.Name = "buttonSelectFileOrig";
            this.buttonSelectFileOrig.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileOrig.TabIndex = 1;
            this.buttonSelectFileOrig.Text = "Select file";
            this.buttonSelectFileOrig.UseVisualStyleBackColor = true;
            this.buttonSelectFileOrig.Click += new System.EventHandler(this.ButtonSelectFileOrig_Click);
            // 
            // groupBoxOptim
            // 
            this.groupBoxOptim.AutoSize = true;
            this.groupBoxOptim.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOptim.Controls.Add(this.tableLayoutPanelOptim);
            this.groupBoxOptim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOptim.Location = new System.Drawing.Point(3, 65);
            this.groupBoxOptim.Name = "groupBoxOptim";
            this.groupBoxOptim.Padding = new System.Windows.Forms.Padding(8, 3, 8, 8);
            this.groupBoxOptim.Size = new System.Drawing.Size(394, 56);
            this.groupBoxOptim.TabIndex = 1;
            this.groupBoxOptim.TabStop = false;
            this.groupBoxOptim.Text = "Optimized CIF file";
            // 
            // tableLayoutPanelOptim
            // 
            this.tableLayoutPanelOptim.AutoSize = true;
            this.tableLayoutPanelOptim.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOptim.ColumnCount = 2;
            this.tableLayoutPanelOptim.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOptim.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOptim.Controls.Add(this.textBoxPathOptim, 0, 0);
            this.tableLayoutPanelOptim.Controls.Add(this.buttonSelectFileOptim, 1, 0);
            this.tableLayoutPanelOptim.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelOptim.Location = new System.Drawing.Point(8, 16);
            this.tableLayoutPanelOptim.Name = "tableLayoutPanelOptim";
            this.tableLayoutPanelOptim.RowCount = 1;
            this.tableLayoutPanelOptim.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOptim.Size = new System.Drawing.Size(378, 31);
            this.tableLayoutPanelOptim.TabIndex = 0;
            // 
            // textBoxPathOptim
            // 
            this.textBoxPathOptim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPathOptim.Location = new System.Drawing.Point(3, 5);
            this.textBoxPathOptim.Name = "textBoxPathOptim";
            this.textBoxPathOptim.Size = new System.Drawing.Size(281, 20);
            this.textBoxPathOptim.TabIndex = 0;
            // 
            // buttonSelectFileOptim
            // 
            this.buttonSelectFileOptim.AutoSize = true;
            this.buttonSelectFileOptim.Location = new System.Drawing.Point(290, 3);
            this.buttonSelectFileOptim.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonSelectFileOptim.Name = "buttonSelectFileOptim";
            this.buttonSelectFileOptim.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileOptim.TabIndex = 1;
            this.buttonSelectFileOptim.Text = "Select file";
            this.buttonSelectFileOptim.UseVisualStyleBackColor = true;
            this.buttonSelectFileOptim.Click += new System.EventHandler(this.ButtonSelectFileOptim_Click);
            // 
            // buttonCompare
            // 
            this.buttonCompare.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonCompare.AutoSize = true;
            this.buttonCompare.Location = new System.Drawing.Point(162, 133);
            this.buttonCompare.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.buttonCompare.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonCompare.Name = "buttonCompare";
            this.buttonCompare.Size = new System.Drawing.Size(75, 23);
            this.buttonCompare.TabIndex = 2;
            this.buttonCompare.Text = "Compare";
            this.buttonCompare.UseVisualStyleBackColor = true;
            this.buttonCompare.Click += new System.EventHandler(this.ButtonCompare_Click);
            // 
            // ChooseComparedStructuresForm
            // 
            this.AcceptButton = this.buttonCompare;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(458, 181);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseComparedStructuresForm";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compare Structures";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.groupBoxOrig.ResumeLayout(false);
            this.groupBoxOrig.PerformLayout();
            this.tableLayoutPanelOrig.ResumeLayout(false);
            this.tableLayoutPanelOrig.PerformLayout();
            this.groupBoxOptim.ResumeLayout(false);
            this.groupBoxOptim.PerformLayout();
            this.tableLayoutPanelOptim.ResumeLayout(false);
            this.tableLayoutPanelOptim.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBoxOrig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOrig;
        private System.Windows.Forms.TextBox textBoxPathOrig;
        private System.Windows.Forms.Button buttonSelectFileOrig;
        private System.Windows.Forms.GroupBox groupBoxOptim;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOptim;
        private System.Windows.Forms.TextBox textBoxPathOptim;
        private System.Windows.Forms.Button buttonSelectFileOptim;
        private System.Windows.Forms.Button buttonCompare;
    }
}
