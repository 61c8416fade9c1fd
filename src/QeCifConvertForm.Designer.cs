namespace checkCIF_DFT
{
    partial class QeCifConvertForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.groupBoxOrigCif = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOrigCif = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPathCif = new System.Windows.Forms.TextBox();
            this.buttonSelectFileCif = new System.Windows.Forms.Button();
            this.groupBoxOut = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOut = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPathOut = new System.Windows.Forms.TextBox();
            this.buttonSelectFileOut = new System.Windows.Forms.Button();
            this.labelNote = new System.Windows.Forms.Label();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxOrigCif.SuspendLayout();
            this.tableLayoutPanelOrigCif.SuspendLayout();
            this.groupBoxOut.SuspendLayout();
            this.tableLayoutPanelOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxOrigCif, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxOut, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.labelNote, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.buttonConvert, 0, 3);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(6, 6);
            this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(386, 188);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // groupBoxOrigCif
            // 
            this.groupBoxOrigCif.AutoSize = true;
            this.groupBoxOrigCif.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOrigCif.Controls.Add(this.tableLayoutPanelOrigCif);
            this.groupBoxOrigCif.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOrigCif.Location = new System.Drawing.Point(3, 3);
            this.groupBoxOrigCif.Name = "groupBoxOrigCif";
            this.groupBoxOrigCif.Padding = new System.Windows.Forms.Padding(4, 1, 4, 3);
            this.groupBoxOrigCif.Size = new System.Drawing.Size(380, 50);
            this.groupBoxOrigCif.TabIndex = 0;
            this.groupBoxOrigCif.TabStop = false;
            this.groupBoxOrigCif.Text = "Original CIF file";
            // 
            // tableLayoutPanelOrigCif
            // 
            this.tableLayoutPanelOrigCif.AutoSize = true;
            this.tableLayoutPanelOrigCif.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOrigCif.ColumnCount = 2;
            this.tableLayoutPanelOrigCif.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOrigCif.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOrigCif.Controls.Add(this.textBoxPathCif, 0, 0);
            this.tableLayoutPanelOrigCif.Controls.Add(this.buttonSelectFileCif, 1, 0);
            this.tableLayoutPanelOrigCif.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelOrigCif.Location = new System.Drawing.Point(4, 14);
            this.tableLayoutPanelOrigCif.Name = "tableLayoutPanelOrigCif";
            this.tableLayoutPanelOrigCif.RowCount = 1;
            this.tableLayoutPanelOrigCif.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOrigCif.Size = new System.Drawing.Size(372, 29);
            this.tableLayoutPanelOrigCif.TabIndex = 0;
            // 
            // textBoxPathCif
            // 
            this.textBoxPathCif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPathCif.Location = new System.Drawing.Point(3, 4);
            this.textBoxPathCif.Name = "textBoxPathCif";
            this.textBoxPathCif.Size = new System.Drawing.Size(285, 20);
            this.textBoxPathCif.TabIndex = 0;
            // 
            // buttonSelectFileCif
            // 
            this.buttonSelectFileCif.AutoSize = true;
            this.buttonSelectFileCif.Location = new System.Drawing.Point(294, 3);
            this.buttonSelectFileCif.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCif.Name = "buttonSelectFileCif";
            this.buttonSelectFileCif.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCif.TabIndex = 1;
            this.buttonSelectFileCif.Text = "Select file...";
            this.buttonSelectFileCif.UseVisualStyleBackColor = true;
            this.buttonSelectFileCif.Click += new System.EventHandler(this.ButtonSelectFileCif_Click);
            // 
            // groupBoxOut
            // 
            this.groupBoxOut.AutoSize = true;
            this.groupBoxOut.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOut.Controls.Add(this.tableLayoutPanelOut);
            this.groupBoxOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOut.Location = new System.Drawing.Point(3, 59);
            this.groupBoxOut.Name = "groupBoxOut";
            this.groupBoxOut.Padding = new System.Windows.Forms.Padding(4, 1, 4, 3);
            this.groupBoxOut.Size = new System.Drawing.Size(380, 50);
            this.groupBoxOut.TabIndex = 1;
            this.groupBoxOut.TabStop = false;
            this.groupBoxOut.Text = "Quantum Espresso OUT file";
            // 
            // tableLayoutPanelOut
            // 
            this.tableLayoutPanelOut.AutoSize = true;
            this.tableLayoutPanelOut.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOut.ColumnCount = 2;
            this.tableLayoutPanelOut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOut.Controls.Add(this.textBoxPathOut, 0, 0);
            this.tableLayoutPanelOut.Controls.Add(this.buttonSelectFileOut, 1, 0);
            this.tableLayoutPanelOut.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelOut.Location = new System.Drawing.Point(4, 14);
            this.tableLayoutPanelOut.Name = "tableLayoutPanelOut";
            this.tableLayoutPanelOut.RowCount = 1;
            this.tableLayoutPanelOut.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOut.Size = new System.Drawing.Size(372, 29);
            this.tableLayoutPanelOut.TabIndex = 0;
            // 
            // textBoxPathOut
            // 
            this.textBoxPathOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPathOut.Location = new System.Drawing.Point(3, 4);
            this.textBoxPathOut.Name = "textBoxPathOut";
            this.textBoxPathOut.Size = new System.Drawing.Size(285, 20);
            this.textBoxPathOut.TabIndex = 0;
            // 
            // buttonSelectFileOut
            // 
            this.buttonSelectFileOut.AutoSize = true;
            this.buttonSelectFileOut.Location = new System.Drawing.Point(294, 3);
            this.buttonSelectFileOut.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonSelectFileOut.Name = "buttonSelectFileOut";
            this.buttonSelectFileOut.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileOut.TabIndex = 1;
            this.buttonSelectFileOut.Text = "Select file...";
            this.buttonSelectFileOut.UseVisualStyleBackColor = true;
            this.buttonSelectFileOut.Click += new System.EventHandler(this.ButtonSelectFileOut_Click);
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNote.Location = new System.Drawing.Point(3, 115);
            this.labelNote.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.labelNote.MaximumSize = new System.Drawing.Size(380, 0);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(380, 26);
            this.labelNote.TabIndex = 2;
            this.labelNote.Text = "Note: Use this tool to convert results of relax and vc-relax QE calculations. For " +
    "any other use, problems may occur.";
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonConvert.AutoSize = true;
            this.buttonConvert.Location = new System.Drawing.Point(155, 148);
            this.buttonConvert.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.buttonConvert.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(75, 23);
            this.buttonConvert.TabIndex = 3;
            this.buttonConvert.Text = "Convert...";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.ButtonConvert_Click);
            // 
            // QeCifConvertForm
            // 
            this.AcceptButton = this.buttonConvert;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(398, 200);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QeCifConvertForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert QE output to CIF";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.groupBoxOrigCif.ResumeLayout(false);
            this.groupBoxOrigCif.PerformLayout();
            this.tableLayoutPanelOrigCif.ResumeLayout(false);
            this.tableLayoutPanelOrigCif.PerformLayout();
            this.groupBoxOut.ResumeLayout(false);
            this.groupBoxOut.PerformLayout();
            this.tableLayoutPanelOut.ResumeLayout(false);
            this.tableLayoutPanelOut.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBoxOrigCif;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOrigCif;
        private System.Windows.Forms.TextBox textBoxPathCif;
        private System.Windows.Forms.Button buttonSelectFileCif;
        private System.Windows.Forms.GroupBox groupBoxOut;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOut;
        private System.Windows.Forms.TextBox textBoxPathOut;
        private System.Windows.Forms.Button buttonSelectFileOut;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Button buttonConvert;
    }
}
