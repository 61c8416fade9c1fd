namespace checkCIF_DFT
{
    partial class CastepCifConvertForm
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
            this.groupBoxOrigCif = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOrigCif = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPathCif = new System.Windows.Forms.TextBox();
            this.buttonSelectFileCif = new System.Windows.Forms.Button();
            this.groupBoxInCell = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelInCell = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPathInCell = new System.Windows.Forms.TextBox();
            this.buttonSelectFileCellIn = new System.Windows.Forms.Button();
            this.groupBoxOutCell = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelOutCell = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPathOutCell = new System.Windows.Forms.TextBox();
            this.buttonSelectFileCellOut = new System.Windows.Forms.Button();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxOrigCif.SuspendLayout();
            this.tableLayoutPanelOrigCif.SuspendLayout();
            this.groupBoxInCell.SuspendLayout();
            this.tableLayoutPanelInCell.SuspendLayout();
            this.groupBoxOutCell.SuspendLayout();
            this.tableLayoutPanelOutCell.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxOrigCif, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxInCell, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxOutCell, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.buttonConvert, 0, 3);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(380, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(400, 232);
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
            this.groupBoxOrigCif.Size = new System.Drawing.Size(394, 56);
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
            this.tableLayoutPanelOrigCif.Location = new System.Drawing.Point(8, 16);
            this.tableLayoutPanelOrigCif.Name = "tableLayoutPanelOrigCif";
            this.tableLayoutPanelOrigCif.RowCount = 1;
            this.tableLayoutPanelOrigCif.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOrigCif.Size = new System.Drawing.Size(378, 31);
            this.tableLayoutPanelOrigCif.TabIndex = 0;
            // 
            // textBoxPathCif
            // 
            this.textBoxPathCif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPathCif.Location = new System.Drawing.Point(3, 5);
            this.textBoxPathCif.Name = "textBoxPathCif";
            this.textBoxPathCif.Size = new System.Drawing.Size(281, 20);
            this.textBoxPathCif.TabIndex = 0;
            // 
            // buttonSelectFileCif
            // 
            this.buttonSelectFileCif.AutoSize = true;
            this.buttonSelectFileCif.Location = new System.Drawing.Point(290, 3);
            this.buttonSelectFileCif.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCif.Name = "buttonSelectFileCif";
            this.buttonSelectFileCif.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCif.TabIndex = 1;
            this.buttonSelectFileCif.Text = "Select file...";
            this.buttonSelectFileCif.UseVisualStyleBackColor = true;
            this.buttonSelectFileCif.Click += new System.EventHandler(this.ButtonSelectFileCif_Click);
            // 
            // groupBoxInCell
            // 
            this.groupBoxInCell.AutoSize = true;
            this.groupBoxInCell.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxInCell.Controls.Add(this.tableLayoutPanelInCell);
            this.groupBoxInCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInCell.Location = new System.Drawing.Point(3, 65);
            this.groupBoxInCell.Name = "groupBoxInCell";
            this.groupBoxInCell.Padding = new System.Windows.Forms.Padding(4, 1, 4, 3);
            this.groupBoxInCell.Size = new System.Drawing.Size(394, 56);
            this.groupBoxInCell.TabIndex = 1;
            this.groupBoxInCell.TabStop = false;
            this.groupBoxInCell.Text = "CASTEP input CELL file";
            // 
            // tableLayoutPanelInCell
            // 
            this.tableLayoutPanelInCell.AutoSize = true;
            this.tableLayoutPanelInCell.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelInCell.ColumnCount = 2;
            this.tableLayoutPanelInCell.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelInCell.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelInCell.Controls.Add(this.textBoxPathInCell, 0, 0);
            this.tableLayoutPanelInCell.Controls.Add(this.buttonSelectFileCellIn, 1, 0);
            this.tableLayoutPanelInCell.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelInCell.Location = new System.Drawing.Point(8, 16);
            this.tableLayoutPanelInCell.Name = "tableLayoutPanelInCell";
            this.tableLayoutPanelInCell.RowCount = 1;
            this.tableLayoutPanelInCell.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelInCell.Size = new System.Drawing.Size(378, 31);
            this.tableLayoutPanelInCell.TabIndex = 0;
            // 
            // textBoxPathInCell
            // 
            this.textBoxPathInCell.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPathInCell.Location = new System.Drawing.Point(3, 5);
            this.textBoxPathInCell.Name = "textBoxPathInCell";
            this.textBoxPathInCell.Size = new System.Drawing.Size(281, 20);
            this.textBoxPathInCell.TabIndex = 0;
            // 
            // buttonSelectFileCellIn
            // 
            this.buttonSelectFileCellIn.AutoSize = true;
            this.buttonSelectFileCellIn.Location = new System.Drawing.Point(290, 3);
            this.buttonSelectFileCellIn.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCellIn.Name = "buttonSelectFileCellIn";
            this.buttonSelectFileCellIn.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCellIn.TabIndex = 1;
            this.buttonSelectFileCellIn.Text = "Select file...";
            this.buttonSelectFileCellIn.UseVisualStyleBackColor = true;
            this.buttonSelectFileCellIn.Click += new System.EventHandler(this.ButtonSelectFileCellIn_Click);
            // 
            // groupBoxOutCell
            // 
            this.groupBoxOutCell.AutoSize = true;
            this.groupBoxOutCell.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxOutCell.Controls.Add(this.tableLayoutPanelOutCell);
            this.groupBoxOutCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOutCell.Location = new System.Drawing.Point(3, 127);
            this.groupBoxOutCell.Name = "groupBoxOutCell";
            this.groupBoxOutCell.Padding = new System.Windows.Forms.Padding(4, 1, 4, 3);
            this.groupBoxOutCell.Size = new System.Drawing.Size(394, 56);
            this.groupBoxOutCell.TabIndex = 2;
            this.groupBoxOutCell.TabStop = false;
            this.groupBoxOutCell.Text = "CASTEP output CELL file";
            // 
            // tableLayoutPanelOutCell
            // 
            this.tableLayoutPanelOutCell.AutoSize = true;
            this.tableLayoutPanelOutCell.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOutCell.ColumnCount = 2;
            this.tableLayoutPanelOutCell.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOutCell.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOutCell.Controls.Add(this.textBoxPathOutCell, 0, 0);
            this.tableLayoutPanelOutCell.Controls.Add(this.buttonSelectFileCellOut, 1, 0);
            this.tableLayoutPanelOutCell.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelOutCell.Location = new System.Drawing.Point(8, 16);
            this.tableLayoutPanelOutCell.Name = "tableLayoutPanelOutCell";
            this.tableLayoutPanelOutCell.RowCount = 1;
            this.tableLayoutPanelOutCell.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOutCell.Size = new System.Drawing.Size(378, 31);
            this.tableLayoutPanelOutCell.TabIndex = 0;
            // 
            // textBoxPathOutCell
            // 
            this.textBoxPathOutCell.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPathOutCell.Location = new System.Drawing.Point(3, 5);
            this.textBoxPathOutCell.Name = "textBoxPathOutCell";
            this.textBoxPathOutCell.Size = new System.Drawing.Size(281, 20);
            this.textBoxPathOutCell.TabIndex = 0;
            // 
            // buttonSelectFileCellOut
            // 
            this.buttonSelectFileCellOut.AutoSize = true;
            this.buttonSelectFileCellOut.Location = new System.Drawing.Point(290, 3);
            this.buttonSelectFileCellOut.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCellOut.Name = "buttonSelectFileCellOut";
            this.buttonSelectFileCellOut.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileCellOut.TabIndex = 1;
            this.buttonSelectFileCellOut.Text = "Select file...";
            this.buttonSelectFileCellOut.UseVisualStyleBackColor = true;
            this.buttonSelectFileCellOut.Click += new System.EventHandler(this.ButtonSelectFileCellOut_Click);
            // 
            // buttonConvert
            // 
            this.buttonConvert.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonConvert.AutoSize = true;
            this.buttonConvert.Location = new System.Drawing.Point(157, 195);
            this.buttonConvert.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.buttonConvert.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(75, 23);
            this.buttonConvert.TabIndex = 3;
            this.buttonConvert.Text = "Convert...";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.ButtonConvert_Click);
            // 
            // CastepCifConvertForm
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
            this.Name = "CastepCifConvertForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert CASTEP output CELL to CIF";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.groupBoxOrigCif.ResumeLayout(false);
            this.groupBoxOrigCif.PerformLayout();
            this.tableLayoutPanelOrigCif.ResumeLayout(false);
            this.tableLayoutPanelOrigCif.PerformLayout();
            this.groupBoxInCell.ResumeLayout(false);
            this.groupBoxInCell.PerformLayout();
            this.tableLayoutPanelOutCell.ResumeLayout(false);
            this.tableLayoutPanelOutCell.PerformLayout();
            this.groupBoxOutCell.ResumeLayout(false);
            this.groupBoxOutCell.PerformLayout();
            this.tableLayoutPanelInCell.ResumeLayout(false);
            this.tableLayoutPanelInCell.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBoxOrigCif;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOrigCif;
        private System.Windows.Forms.TextBox textBoxPathCif;
        private System.Windows.Forms.Button buttonSelectFileCif;
        private System.Windows.Forms.GroupBox groupBoxInCell;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInCell;
        private System.Windows.Forms.TextBox textBoxPathInCell;
        private System.Windows.Forms.Button buttonSelectFileCellIn;
        private System.Windows.Forms.GroupBox groupBoxOutCell;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOutCell;
        private System.Windows.Forms.TextBox textBoxPathOutCell;
        private System.Windows.Forms.Button buttonSelectFileCellOut;
        private System.Windows.Forms.Button buttonConvert;
    }
}
