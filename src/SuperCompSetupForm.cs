/*
 * The constructor builds the controls, loads each tab's template from the config paths, sets the
 * shared setup values once on the QE tab and then points the editor bar at the visible tab's
 * template. After that, the two tab controls' change events keep the setup flag and name equal on
 * both tabs, and each tab switch hands the editor bar the newly visible template. Clicking OK
 * saves any edited template of either tab and then copies the template paths and setup values into
 * config.
 */
using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// Edits the supercomputer run-script templates of QE and CASTEP and the setup-file options.
    /// The shared editor bar always works on the template of the visible tab. The config holds one
    /// setup-file flag and name for both programs, so the two tabs mirror each other's values.
    /// </summary>
    public class SuperCompSetupForm : Form
    {
        /// <summary>
        /// Written back only when OK is clicked; Cancel leaves it untouched.
        /// </summary>
        private readonly SuperCompConfig config;

        /// <summary>
        /// CASTEP opens the CASTEP tab; any other program, GULP included, opens the QE tab.
        /// </summary>
        public SuperCompSetupForm(SuperCompConfig config, ProgramUsed programUsed)
        {
            // This wires the change handlers first, so the values that SetInitialControlValues
            // puts on the QE tab are mirrored to the CASTEP tab.
            InitializeComponent();

            this.config = config;

            // Enter then triggers OK and Escape triggers Cancel.
            AcceptButton = okCancelControl1.OkButton;
            CancelButton = okCancelControl1.CancelButton;

            // The templates must exist before a tab is selected, because the tab change hands
            // them to the editor bar.
            SetInitialControlValues();

            if (programUsed == ProgramUsed.CASTEP)
            {
                tabControlPrograms.SelectedTab = tabPageCastep;
            }

            // Needed for the QE case: tab 0 is already selected, so no SelectedIndexChanged fires.
            SetActiveTemplate();
        }

        /// <summary>
        /// When the selected tab actually changes, the tab change handler moves the editor bar to
        /// the CASTEP template.
        /// </summary>
        internal void SelectCastepTab()
        {
            tabControlPrograms.SelectedTab = tabPageCastep;
            tabControlPrograms.Focus();
        }

        private void SetInitialControlValues()
        {
            scProgramSetupControlQe.LoadTemplate(config.PathQeTempl,
                "Configuration/Calculators_supercomputer_launch/QE");
            scProgramSetupControlCastep.LoadTemplate(config.PathCastepTempl,
                "Configuration/Calculators_supercomputer_launch/CASTEP");

            // Setting one tab is enough: the change handlers copy the value to the other.
            scProgramSetupControlQe.AddSetup = config.CreateSupercompFile;
            scProgramSetupControlQe.SetupFileName = config.SuperCompFileName;
        }

        private ScProgramSetupControl GetOtherControl(object sender)
        {
            return sender == scProgramSetupControlQe ? scProgramSetupControlCastep : scProgramSetupControlQe;
        }

        /// <summary>
        /// No equality check is needed here: the other check box raises its change event only when
        /// its value actually changes, so the echo stops after one round.
        /// </summary>
        private void ScProgramSetupControl_AddSetupChanged(object sender, EventArgs e)
        {
            var source = (ScProgramSetupControl)sender;
            GetOtherControl(sender).AddSetup = source.AddSetup;
        }

        private void ScProgramSetupControl_SetupFileNameChanged(object sender, EventArgs e)
        {
            var source = (ScProgramSetupControl)sender;
            // Example: typing a name on the QE tab sets the CASTEP name; the CASTEP change event
            // comes back here, finds the two names equal and stops.
            var other = GetOtherControl(sender);
            // The check ends the echo from the other tab's own change event.
            if (other.SetupFileName != source.SetupFileName)
            {
                other.SetupFileName = source.SetupFileName;
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so the form sees Ctrl+S before the focused
        /// control does; SuppressKeyPress keeps the key from reaching that control, such as the
        /// editor.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+S saves the template of the visible tab.
            if (e.Control && e.KeyCode == Keys.S)
            {
                templateEditorBar1.Save();
                e.SuppressKeyPress = true;
            }
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetActiveTemplate();
        }

        /// <summary>
        /// Both templates are saved, not only the visible one, before SetValues reads their stored
        /// paths into config.
        /// </summary>
        private void OkCancelControl1_OkClick(object sender, EventArgs e)
        {
            scProgramSetupControlQe.Template.SaveIfModified();
            scProgramSetupControlCastep.Template.SaveIfModified();
            SetValues();
        }

        private void SetActiveTemplate()
        {
            if (tabControlPrograms.SelectedTab == tabPageCastep)
            {
                templateEditorBar1.Document = scProgramSetupControlCastep.Template;
            }
            else /* tabPageQe */
            {
                templateEditorBar1.Document = scProgramSetupControlQe.Template;
            }
        }

        private void SetValues()
        {
            config.PathQeTempl = scProgramSetupControlQe.Template.StoredPath;
            config.PathCastepTempl = scProgramSetupControlCastep.Template.StoredPath;
            // Only the QE control is read, because the mirroring handlers keep the CASTEP values
            // the same.
            config.SuperCompFileName = scProgramSetupControlQe.SetupFileName;
            config.CreateSupercompFile = scProgramSetupControlQe.AddSetup;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.templateEditorBar1 = new checkCIF_DFT.TemplateEditorBar();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlPrograms = new System.Windows.Forms.TabControl();
            this.tabPageQe = new System.Windows.Forms.TabPage();
            this.scProgramSetupControlQe = new checkCIF_DFT.ScProgramSetupControl();
            this.tabPageCastep = new System.Windows.Forms.TabPage();
            this.scProgramSetupControlCastep = new checkCIF_DFT.ScProgramSetupControl();
            this.okCancelControl1 = new checkCIF_DFT.OkCancelControl();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tabControlPrograms.SuspendLayout();
            this.tabPageQe.SuspendLayout();
            this.tabPageCastep.SuspendLayout();
            this.SuspendLayout();
            // 
            // templateEditorBar1
            // 
            this.templateEditorBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.templateEditorBar1.Name = "templateEditorBar1";
            this.templateEditorBar1.TabIndex = 0;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tabControlPrograms, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.okCancelControl1, 0, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.TabIndex = 1;
            // 
            // tabControlPrograms
            // 
            this.tabControlPrograms.Controls.Add(this.tabPageQe);
            this.tabControlPrograms.Controls.Add(this.tabPageCastep);
            this.tabControlPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPrograms.Name = "tabControlPrograms";
            this.tabControlPrograms.SelectedIndex = 0;
            this.tabControlPrograms.TabIndex = 0;
            this.tabControlPrograms.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // tabPageQe
            // 
            this.tabPageQe.Controls.Add(this.scProgramSetupControlQe);
            this.tabPageQe.Name = "tabPageQe";
            this.tabPageQe.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageQe.TabIndex = 0;
            this.tabPageQe.Text = "Quantum ESPRESSO";
            this.tabPageQe.UseVisualStyleBackColor = true;
            // 
            // scProgramSetupControlQe
            // 
            this.scProgramSetupControlQe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scProgramSetupControlQe.Name = "scProgramSetupControlQe";
            this.scProgramSetupControlQe.TabIndex = 0;
            this.scProgramSetupControlQe.AddSetupChanged += new System.EventHandler(this.ScProgramSetupControl_AddSetupChanged);
            this.scProgramSetupControlQe.SetupFileNameChanged += new System.EventHandler(this.ScProgramSetupControl_SetupFileNameChanged);
            // 
            // tabPageCastep
            // 
            this.tabPageCastep.Controls.Add(this.scProgramSetupControlCastep);
            this.tabPageCastep.Name = "tabPageCastep";
            this.tabPageCastep.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCastep.TabIndex = 1;
            this.tabPageCastep.Text = "CASTEP";
            this.tabPageCastep.UseVisualStyleBackColor = true;
            // 
            // scProgramSetupControlCastep
            // 
            this.scProgramSetupControlCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scProgramSetupControlCastep.Name = "scProgramSetupControlCastep";
            this.scProgramSetupControlCastep.TabIndex = 0;
            this.scProgramSetupControlCastep.AddSetupChanged += new System.EventHandler(this.ScProgramSetupControl_AddSetupChanged);
            this.scProgramSetupControlCastep.SetupFileNameChanged += new System.EventHandler(this.ScProgramSetupControl_SetupFileNameChanged);
            // 
            // okCancelControl1
            // 
            this.okCancelControl1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.okCancelControl1.AutoSize = true;
            this.okCancelControl1.Name = "okCancelControl1";
            this.okCancelControl1.TabIndex = 1;
            this.okCancelControl1.OkClick += new System.EventHandler(this.OkCancelControl1_OkClick);
            // 
            // SuperCompSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 502);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.templateEditorBar1);
            this.KeyPreview = true;
            this.Name = "SuperCompSetupForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Super Computer";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tabControlPrograms.ResumeLayout(false);
            this.tabPageQe.ResumeLayout(false);
            this.tabPageCastep.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TemplateEditorBar templateEditorBar1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControlPrograms;
        private System.Windows.Forms.TabPage tabPageQe;
        private ScProgramSetupControl scProgramSetupControlQe;
        private System.Windows.Forms.TabPage tabPageCastep;
        private ScProgramSetupControl scProgramSetupControlCastep;
        private OkCancelControl okCancelControl1;
    }
}
