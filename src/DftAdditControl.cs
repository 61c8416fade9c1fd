/*
 * Wraps two check boxes so that a host can read and set the options as plain bools. Both boxes
 * start unchecked, and the control sizes itself to fit its group box.
 */
using System.Windows.Forms;

namespace checkCIF_DFT.Forms.Setup.UserControls
{
    /// <summary>
    /// The additional DFT options: a dry run instead of the full calculation, and conversion of a
    /// centred cell to its primitive cell before the input is written.
    /// </summary>
    public class DftAdditControl : UserControl
    {
        /// <summary>
        /// Reads and writes the check box directly, so a set shows at once and the value is never
        /// cached in this class.
        /// </summary>
        public bool Dryrun
        {
            get { return checkBoxDryrun.Checked; }
            set { checkBoxDryrun.Checked = value; }
        }

        public bool ConvertToPrimitive
        {
            get { return checkBoxConvertToPrimitive.Checked; }
            set { checkBoxConvertToPrimitive.Checked = value; }
        }

        public DftAdditControl()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxDftAddit = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelDftAddit = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxDryrun = new System.Windows.Forms.CheckBox();
            this.checkBoxConvertToPrimitive = new System.Windows.Forms.CheckBox();
            this.groupBoxDftAddit.SuspendLayout();
            this.tableLayoutPanelDftAddit.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDftAddit
            // 
            this.groupBoxDftAddit.AutoSize = true;
            this.groupBoxDftAddit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxDftAddit.Controls.Add(this.tableLayoutPanelDftAddit);
            this.groupBoxDftAddit.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDftAddit.Name = "groupBoxDftAddit";
            this.groupBoxDftAddit.TabIndex = 0;
            this.groupBoxDftAddit.TabStop = false;
            this.groupBoxDftAddit.Text = "Additional options";
            // 
            // tableLayoutPanelDftAddit
            // 
            this.tableLayoutPanelDftAddit.AutoSize = true;
            this.tableLayoutPanelDftAddit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDftAddit.ColumnCount = 1;
            this.tableLayoutPanelDftAddit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDftAddit.Controls.Add(this.checkBoxDryrun, 0, 0);
            this.tableLayoutPanelDftAddit.Controls.Add(this.checkBoxConvertToPrimitive, 0, 1);
            this.tableLayoutPanelDftAddit.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelDftAddit.Name = "tableLayoutPanelDftAddit";
            this.tableLayoutPanelDftAddit.RowCount = 2;
            this.tableLayoutPanelDftAddit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDftAddit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDftAddit.TabIndex = 0;
            // 
            // checkBoxDryrun
            // 
            this.checkBoxDryrun.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxDryrun.AutoSize = true;
            this.checkBoxDryrun.Name = "checkBoxDryrun";
            this.checkBoxDryrun.TabIndex = 0;
            this.checkBoxDryrun.Text = "Perform dry run";
            this.checkBoxDryrun.UseVisualStyleBackColor = true;
            // 
            // checkBoxConvertToPrimitive
            // 
            this.checkBoxConvertToPrimitive.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxConvertToPrimitive.AutoSize = true;
            this.checkBoxConvertToPrimitive.Name = "checkBoxConvertToPrimitive";
            this.checkBoxConvertToPrimitive.TabIndex = 1;
            this.checkBoxConvertToPrimitive.Text = "Convert centred cell to primitive";
            this.checkBoxConvertToPrimitive.UseVisualStyleBackColor = true;
            // 
            // DftAdditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxDftAddit);
            this.Name = "DftAdditControl";
            this.groupBoxDftAddit.ResumeLayout(false);
            this.groupBoxDftAddit.PerformLayout();
            this.tableLayoutPanelDftAddit.ResumeLayout(false);
            this.tableLayoutPanelDftAddit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDftAddit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDftAddit;
        private System.Windows.Forms.CheckBox checkBoxDryrun;
        private System.Windows.Forms.CheckBox checkBoxConvertToPrimitive;
    }
}
