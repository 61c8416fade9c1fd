using System.Windows.Forms;

namespace checkCIF_DFT.Forms.Setup.UserControls
{
    /// <summary>
    /// The OpenMP thread and MPI process counts of a calculator, with the detected core count
    /// shown below them.
    /// </summary>
    public class ParallelismControl : UserControl
    {
        public ParallelismControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both counts may range from 1 to maxThreads; the values must lie in that range.
        /// </summary>
        public void SetValues(int ompNumThreads, int mpiNumProcesses, int maxThreads)
        {
            // Maximum is raised before Value is set, because NumericUpDown throws when Value lies
            // outside Minimum..Maximum; the other order fails once a count exceeds the old
            // maximum.
            numericUpDownOmpThreads.Maximum = maxThreads;
            numericUpDownMpiProcesses.Maximum = maxThreads;
            numericUpDownOmpThreads.Value = ompNumThreads;
            numericUpDownMpiProcesses.Value = mpiNumProcesses;
            labelDetectedCores.Text = "Detected CPU cores: " + maxThreads;
        }

        /// <summary>
        /// Both counts are at least 1, because the designer sets Minimum to 1 on both boxes.
        /// </summary>
        public void GetValues(out int ompNumThreads, out int mpiNumProcesses)
        {
            // Value is a decimal; the cast drops any fraction.
            ompNumThreads = (int)numericUpDownOmpThreads.Value;
            mpiNumProcesses = (int)numericUpDownMpiProcesses.Value;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxParallelism = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelParallelism = new System.Windows.Forms.TableLayoutPanel();
            this.labelOmpThreads = new System.Windows.Forms.Label();
            this.numericUpDownOmpThreads = new System.Windows.Forms.NumericUpDown();
            this.labelMpiProcesses = new System.Windows.Forms.Label();
            this.numericUpDownMpiProcesses = new System.Windows.Forms.NumericUpDown();
            this.labelDetectedCores = new System.Windows.Forms.Label();
            this.groupBoxParallelism.SuspendLayout();
            this.tableLayoutPanelParallelism.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOmpThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMpiProcesses)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxParallelism
            // 
            this.groupBoxParallelism.AutoSize = true;
            this.groupBoxParallelism.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxParallelism.Controls.Add(this.tableLayoutPanelParallelism);
            this.groupBoxParallelism.Location = new System.Drawing.Point(0, 0);
            this.groupBoxParallelism.Name = "groupBoxParallelism";
            this.groupBoxParallelism.TabIndex = 0;
            this.groupBoxParallelism.TabStop = false;
            this.groupBoxParallelism.Text = "Parallelism";
            // 
            // tableLayoutPanelParallelism
            // 
            this.tableLayoutPanelParallelism.AutoSize = true;
            this.tableLayoutPanelParallelism.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelParallelism.ColumnCount = 2;
            this.tableLayoutPanelParallelism.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelParallelism.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParallelism.Controls.Add(this.labelOmpThreads, 0, 0);
            this.tableLayoutPanelParallelism.Controls.Add(this.numericUpDownOmpThreads, 1, 0);
            this.tableLayoutPanelParallelism.Controls.Add(this.labelMpiProcesses, 0, 1);
            this.tableLayoutPanelParallelism.Controls.Add(this.numericUpDownMpiProcesses, 1, 1);
            this.tableLayoutPanelParallelism.Controls.Add(this.labelDetectedCores, 0, 2);
            this.tableLayoutPanelParallelism.SetColumnSpan(this.labelDetectedCores, 2);
            this.tableLayoutPanelParallelism.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelParallelism.Name = "tableLayoutPanelParallelism";
            this.tableLayoutPanelParallelism.RowCount = 3;
            this.tableLayoutPanelParallelism.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParallelism.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParallelism.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelParallelism.TabIndex = 0;
            // 
            // labelOmpThreads
            // 
            this.labelOmpThreads.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelOmpThreads.AutoSize = true;
            this.labelOmpThreads.Name = "labelOmpThreads";
            this.labelOmpThreads.TabIndex = 0;
            this.labelOmpThreads.Text = "OMP threads:";
            // 
            // numericUpDownOmpThreads
            // 
            this.numericUpDownOmpThreads.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownOmpThreads.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownOmpThreads.Name = "numericUpDownOmpThreads";
            this.numericUpDownOmpThreads.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownOmpThreads.TabIndex = 1;
            this.numericUpDownOmpThreads.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelMpiProcesses
            // 
            this.labelMpiProcesses.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMpiProcesses.AutoSize = true;
            this.labelMpiProcesses.Name = "labelMpiProcesses";
            this.labelMpiProcesses.TabIndex = 2;
            this.labelMpiProcesses.Text = "MPI processes:";
            // 
            // numericUpDownMpiProcesses
            // 
            this.numericUpDownMpiProcesses.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDownMpiProcesses.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMpiProcesses.Name = "numericUpDownMpiProcesses";
            this.numericUpDownMpiProcesses.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownMpiProcesses.TabIndex = 3;
            this.numericUpDownMpiProcesses.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelDetectedCores
            // 
            this.labelDetectedCores.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDetectedCores.AutoSize = true;
            this.labelDetectedCores.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labelDetectedCores.Name = "labelDetectedCores";
            this.labelDetectedCores.TabIndex = 4;
            this.labelDetectedCores.Text = "Detected CPU cores:";
            // 
            // ParallelismControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxParallelism);
            this.Name = "ParallelismControl";
            this.groupBoxParallelism.ResumeLayout(false);
            this.groupBoxParallelism.PerformLayout();
            this.tableLayoutPanelParallelism.ResumeLayout(false);
            this.tableLayoutPanelParallelism.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOmpThreads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMpiProcesses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxParallelism;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParallelism;
        private System.Windows.Forms.Label labelOmpThreads;
        private System.Windows.Forms.NumericUpDown numericUpDownOmpThreads;
        private System.Windows.Forms.Label labelMpiProcesses;
        private System.Windows.Forms.NumericUpDown numericUpDownMpiProcesses;
        private System.Windows.Forms.Label labelDetectedCores;
    }
}
