/*
 * A settings dialog that edits a shared Configuration object in place. The constructor builds the
 * controls and then copies values from the configuration into them: default program, thread and
 * template preview, thermal expansion, atom filters, bond detection and atom pairing. Numeric text
 * boxes are checked by ValidateText handlers, which either reject the text or rewrite it in a
 * fixed format. The configuration is only written in SetValues, which runs on the OK click. The
 * static Programs array ties the program combo box index, the preview tab index and the
 * ProgramUsed value together by position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public class CheckCifDftSetupForm : Form
    {
        /// <summary>
        /// Scientific format with six decimals and an exponent of at least three digits; for
        /// example 0.000035 is shown as "3.500000E-005". Both ToString here and float.Parse in
        /// SetValues use the current culture, so the shown text parses back.
        /// </summary>
        private const string FormatAlphaV = "0.000000E000";
        /// <summary>
        /// Two decimals, so 293 is shown as "293.00" and 298.15 stays "298.15".
        /// </summary>
        private const string FormatTemperature = "0.00";
        /// <summary>
        /// Three decimals; 0.4 is shown as "0.400".
        /// </summary>
        private const string FormatBondTolerance = "0.000";
        private const string FormatToleranceCoefficient = "0.000";

        /// <summary>
        /// The same object the caller passed in; SetValues changes its sub-objects directly, so the
        /// caller sees the new values without any copy being returned.
        /// </summary>
        private readonly Configuration configuration;
        
        private IContainer components;
        
        private TableLayoutPanel tableLayoutPanelCalculation;
        private TabControl tabControlPreview;
        private RichTextBox richTextBoxPreviewQe;
        private TabPage tabPagePreviewQe;
        private RichTextBox richTextBoxPreviewCastep;
        private TabPage tabPagePreviewCastep;
        private RichTextBox richTextBoxPreviewGulp;
        private TabPage tabPagePreviewGulp;
        private TableLayoutPanel tableLayoutPanelCalcSide;
        private TableLayoutPanel tableLayoutPanelDefaultProgram;
        private ComboBox comboBoxDefaultProgram;
        private GroupBox groupBoxDefaultProgram;
        private TableLayoutPanel tableLayoutPanelConfiguration;
        private Label labelOmpThreads;
        private TextBox textBoxOmpThreads;
        private Label labelMpiProcesses;
        private TextBox textBoxMpiProcesses;
        private Label labelTemplateUsed;
        private TextBox textBoxTemplateUsed;
        private GroupBox groupBoxConfiguration;
        private TabPage tabPageCalculation;
        private TableLayoutPanel tableLayoutPanelThermal;
        private TableLayoutPanel tableLayoutPanelCoefficients;
        private Label labelAlphaV;
        private ValidatedTextBox validatedTextBoxAlphaV;
        private Label labelAlphaVUnit;
        private Label labelAlphaVNote;
        private GroupBox groupBoxExpansionCoefficient;
        private TableLayoutPanel tableLayoutPanelTemperature;
        private Label labelTempOriginal;
        private ValidatedTextBox validatedTextBoxTempOriginal;
        private Label labelUnitTempOriginal;
        private Label labelTempOptimized;
        private ValidatedTextBox validatedTextBoxTempOptimized;
        private Label labelUnitTempOptimized;
        private GroupBox groupBoxTemperature;
        private TabPage tabPageThermalExpansion;
        private TableLayoutPanel tableLayoutPanelLabelFilter;
        private Label tableLayoutPanelLabelFilterHeaderInput;
        private Label tableLayoutPanelLabelFilterHeaderOutput;
        private Label labelFilterDisordered;
        private CheckBox checkBoxFilterDisorderedInput;
        private CheckBox checkBoxFilterDisorderedOutput;
        private Label labelFilterEquivalentLabel;
        private CheckBox checkBoxFilterEquivalentLabelInput;
        private CheckBox checkBoxFilterEquivalentLabelOutput;
        private Label labelFilterSymmetricalLabel;
        private CheckBox checkBoxFilterSymmetricalLabelInput;
        private CheckBox checkBoxFilterSymmetricalLabelOutput;
        private GroupBox groupBoxLabelFilter;
        private TableLayoutPanel tableLayoutPanelPositionFilter;
        private Label tableLayoutPanelPositionFilterHeaderInput;
        private Label tableLayoutPanelPositionFilterHeaderOutput;
        private Label labelFilterEquivalent;
        private CheckBox checkBoxFilterEquivalentInput;
        private CheckBox checkBoxFilterEquivalentOutput;
        private Label labelFilterSymmetrical;
        private CheckBox checkBoxFilterSymmetricalInput;
        private CheckBox checkBoxFilterSymmetricalOutput;
        private GroupBox groupBoxPositionFilter;
        private TableLayoutPanel tableLayoutPanelAtomicPositions;
        private GroupBox groupBoxAtomicPositions;
        private TabPage tabPageImportFilter;
        private RadioButton radioButtonCovalentRadiiReference1;
        private RadioButton radioButtonCovalentRadiiReference2;
        private TableLayoutPanel tableLayoutPanelCovalentRadii;
        private GroupBox groupBoxCovalentRadii;
        private RadioButton radioButtonBondDetectionTolerance;
        private RadioButton radioButtonBondDetectionCoefficient;
        private Label labelDistanceTolerance;
        private ValidatedTextBox validatedTextBoxDistanceTolerance;
        private Label labelDistanceToleranceUnit;
        private Label labelToleranceCoefficient;
        private ValidatedTextBox validatedTextBoxToleranceCoefficient;
        private TableLayoutPanel tableLayoutPanelBondDetection;
        private GroupBox groupBoxBondDetection;
        private TableLayoutPanel tableLayoutPanelMolecularTopology;
        private TabPage tabPageMolecularTopology;
        private CheckBox checkBoxPairingByOrder;
        private CheckBox checkBoxPairingByLabels;
        private CheckBox checkBoxPairingByDistance;
        private TableLayoutPanel tableLayoutPanelPairingMechanism;
        private GroupBox groupBoxPairingMechanism;
        private RadioButton radioButtonExperimentalCell;
        private RadioButton radioButtonRespectiveCells;
        private TableLayoutPanel tableLayoutPanelDistancePairing;
        private GroupBox groupBoxDistancePairing;
        private CheckBox checkBoxCheckAtomCount;
        private TableLayoutPanel tableLayoutPanelUtility;
        private GroupBox groupBoxUtility;
        private TableLayoutPanel tableLayoutPanelPairing;
        private TabPage tabPageAtomsPairing;
        private TabControl tabControlMain;
        private OkCancelControl okCancelControl1;
        private TableLayoutPanel tableLayoutPanelMain;

        /// <summary>
        /// InitializeComponent must run first because every later step touches controls. The
        /// configuration is assigned before SetInitialControlValues, which reads it. Enter and
        /// Escape are routed to the OK and Cancel buttons, and the previews get a fixed-width font
        /// at the form's size so template columns line up.
        /// </summary>
        public CheckCifDftSetupForm(Configuration configuration)
        {
            this.InitializeComponent();
            SettingsPanelSizeHelper.FitGroupBoxes(this);
            this.configuration = configuration;
            this.AcceptButton = this.okCancelControl1.OkButton;
            this.CancelButton = this.okCancelControl1.CancelButton;
            
            var mainFontSize = this.Font.Size;
            var courierNew = new Font("Consolas", mainFontSize);
            this.richTextBoxPreviewQe.Font = courierNew;
            this.richTextBoxPreviewCastep.Font = courierNew;
            this.richTextBoxPreviewGulp.Font = courierNew;
            
            this.SetInitialControlValues();
        }

        /// <summary>
        /// Lets a caller open the dialog on a given page; Focus puts keyboard focus on the tab
        /// strip rather than on a control inside the page.
        /// </summary>
        internal void SelectImportFilterTab()
        {
            this.tabControlMain.SelectedTab = this.tabPageImportFilter;
            this.tabControlMain.Focus();
        }

        internal void SelectAtomsPairingTab()
        {
            this.tabControlMain.SelectedTab = this.tabPageAtomsPairing;
            this.tabControlMain.Focus();
        }

        private void SetInitialControlValues()
        {
            // Array.IndexOf returns -1 when the stored program is not in Programs, and Math.Max
            // turns that into 0, so QE is shown. The combo and the preview tabs are set to the
            // same index only here; afterwards the combo alone decides what is saved and the tabs
            // only decide what is previewed.
            var defaultProgramIndex = Math.Max(0, Array.IndexOf(CheckCifDftSetupForm.Programs, this.configuration.ProgramUsed));
            this.comboBoxDefaultProgram.SelectedIndex = defaultProgramIndex;
            this.tabControlPreview.SelectedIndex = defaultProgramIndex;
            // Called directly rather than through the tab control's change event, so the side
            // panel and preview are filled even when index 0 is already selected.
            this.ShowProgramConfiguration(CheckCifDftSetupForm.Programs[defaultProgramIndex]);

            RichTextBoxEditHelper.AttachContextMenu(this.richTextBoxPreviewQe);
            RichTextBoxEditHelper.AttachContextMenu(this.richTextBoxPreviewCastep);
            RichTextBoxEditHelper.AttachContextMenu(this.richTextBoxPreviewGulp);

            this.SetThermalExpansionValues();
            this.SetImportFilterValues();
            this.SetMolecularTopologyValues();
            this.SetAtomsPairingValues();
        }

        /// <summary>
        /// Uses the same format constants as the validators, so the first text shown already
        /// matches what a validation pass would write back.
        /// </summary>
        private void SetThermalExpansionValues()
        {
            var thermal = this.configuration.StructuresAnalysisConfig.ThermalExpansionConfig;

            this.validatedTextBoxTempOriginal.Text = thermal.OriginalStrucTemperature.ToString(FormatTemperature);
            this.validatedTextBoxTempOptimized.Text = thermal.OptimizedStrucTemperature.ToString(FormatTemperature);
            this.validatedTextBoxAlphaV.Text = thermal.AlphaV.ToString(FormatAlphaV);
        }

        /// <summary>
        /// Input and output structures have separate filter settings; each filter row has one check
        /// box for each, in the Input and Output columns.
        /// </summary>
        private void SetImportFilterValues()
        {
            var inputFilter = this.configuration.StrucValidationConfigInput.AtomsFilterConfig;
            var outputFilter = this.configuration.StrucValidationConfigOutput.AtomsFilterConfig;

            this.checkBoxFilterDisorderedInput.Checked = inputFilter.FilterDisorderedAtomsByLabel;
            this.checkBoxFilterEquivalentLabelInput.Checked = inputFilter.FilterEquivalentAtomsByLabel;
            this.checkBoxFilterSymmetricalLabelInput.Checked = inputFilter.FilterSymmetricalAtomsByLabel;
            this.checkBoxFilterEquivalentInput.Checked = inputFilter.FilterEquivalentAtoms;
            this.checkBoxFilterSymmetricalInput.Checked = inputFilter.FilterSymmetricalAtoms;

            this.checkBoxFilterDisorderedOutput.Checked = outputFilter.FilterDisorderedAtomsByLabel;
            this.checkBoxFilterEquivalentLabelOutput.Checked = outputFilter.FilterEquivalentAtomsByLabel;
            this.checkBoxFilterSymmetricalLabelOutput.Checked = outputFilter.FilterSymmetricalAtomsByLabel;
            this.checkBoxFilterEquivalentOutput.Checked = outputFilter.FilterEquivalentAtoms;
            this.checkBoxFilterSymmetricalOutput.Checked = outputFilter.FilterSymmetricalAtoms;
        }

        private void SetMolecularTopologyValues()
        {
            var bonds = this.configuration.BondsConfig;
            // If the stored source matches neither value, both buttons stay unchecked and
            // SetValues then saves Reference1, because it only tests the Reference2 button.
            this.radioButtonCovalentRadiiReference1.Checked = bonds.CovalentRadiiSource == CovalentRadiiSource.Reference1;
            this.radioButtonCovalentRadiiReference2.Checked = bonds.CovalentRadiiSource == CovalentRadiiSource.Reference2;
            this.validatedTextBoxDistanceTolerance.Text = bonds.BondTolerance.ToString(FormatBondTolerance);
            this.validatedTextBoxToleranceCoefficient.Text = bonds.ToleranceCoefficient.ToString(FormatToleranceCoefficient);
            // If the mode matches neither value, both buttons stay unchecked.
            // UpdateBondDetectionControls then enables the coefficient row, and SetValues saves
            // DistanceTolerance.
            this.radioButtonBondDetectionTolerance.Checked = bonds.BondDetectionMode == BondDetectionMode.DistanceTolerance;
            this.radioButtonBondDetectionCoefficient.Checked = bonds.BondDetectionMode == BondDetectionMode.ToleranceCoefficient;
            // Must come after both radio buttons are set, because it reads their state. It is
            // called explicitly because CheckedChanged does not fire when a button keeps its
            // current state.
            this.UpdateBondDetectionControls();
        }

        private void SetAtomsPairingValues()
        {
            var atomPairing = this.configuration.StructuresAnalysisConfig.AtomPairingConfig;
            this.checkBoxPairingByOrder.Checked = atomPairing.AttemptPairingByOrder;
            this.checkBoxPairingByLabels.Checked = atomPairing.AttemptPairingByLabels;
            this.checkBoxPairingByDistance.Checked = atomPairing.AttemptPairingByDistance;
            this.checkBoxCheckAtomCount.Checked = atomPairing.CheckAtomCount;
            // If neither mode matches, both buttons stay unchecked and SetValues saves
            // UseRespectiveCells.
            this.radioButtonRespectiveCells.Checked = atomPairing.DistancePairingCellMode == AtomPairingCellMode.UseRespectiveCells;
            this.radioButtonExperimentalCell.Checked = atomPairing.DistancePairingCellMode == AtomPairingCellMode.UseExperimentalCell;
        }

        /// <summary>
        /// The tab index is used directly as an index into Programs (0 QE, 1 CASTEP, 2 GULP). The
        /// template file is read from disk again on each switch.
        /// </summary>
        private void TabControlPreview_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowProgramConfiguration(CheckCifDftSetupForm.Programs[this.tabControlPreview.SelectedIndex]);
        }

        /// <summary>
        /// The order must match both the combo box items and the preview tab pages, because both
        /// controls index this array by position. Being static, it is initialized before any
        /// constructor reads it.
        /// </summary>
        private static readonly ProgramUsed[] Programs = new ProgramUsed[] {ProgramUsed.QE, ProgramUsed.CASTEP, ProgramUsed.GULP};

        /// <summary>
        /// Both bond detection radio buttons share this handler, so one click raises it twice, once
        /// for the button being unchecked and once for the one being checked. The update only reads
        /// the current state, so the repeated call is harmless.
        /// </summary>
        private void RadioButtonBondDetection_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateBondDetectionControls();
        }

        /// <summary>
        /// float.TryParse with default styles accepts exponent notation, so "1e-4" is accepted and
        /// rewritten as "1.000000E-004". Setting e.Cancel reports the rejection to the
        /// ValidatedTextBox. This message uses a plain MessageBox.Show, without the caption and
        /// icon that ShowError adds.
        /// </summary>
        private void ValidatedTextBoxAlphaV_ValidateText(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var text = this.validatedTextBoxAlphaV.Text;
            if (!float.TryParse(text, out var value))
            {
                MessageBox.Show($"'{text}' is not a valid alpha V number value!");
                e.Cancel = true;
            }
            else
            {
                this.validatedTextBoxAlphaV.Text = value.ToString(FormatAlphaV);
            }
        }

        private void ValidatedTextBoxTempOriginal_ValidateText(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ValidateTemperature(this.validatedTextBoxTempOriginal, e);
        }

        private void ValidatedTextBoxTempOptimized_ValidateText(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.ValidateTemperature(this.validatedTextBoxTempOptimized, e);
        }

        /// <summary>
        /// After a successful parse, the value is range-checked and reformatted, for example "0.45"
        /// becomes "0.450".
        /// </summary>
        private void ValidatedTextBoxDistanceTolerance_ValidateText(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var text = this.validatedTextBoxDistanceTolerance.Text;
            if (!float.TryParse(text, out var value))
            {
                ShowError($"'{text}' is not a valid bond tolerance number value!");
                e.Cancel = true;
            }
            else if (value > 1.0f || value < 0.0f)
            {
                ShowError("Bond tolerance value must be within the range of 0-1 Å!");
                e.Cancel = true;
            }
            else
            {
                this.validatedTextBoxDistanceTolerance.Text = value.ToString(FormatBondTolerance);
            }
        }

        /// <summary>
        /// Only a lower bound is checked: 0 is accepted, and there is no upper limit, so 5 is
        /// rewritten as "5.000".
        /// </summary>
        private void ValidatedTextBoxToleranceCoefficient_ValidateText(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var text = this.validatedTextBoxToleranceCoefficient.Text;
            if (!float.TryParse(text, out var value))
            {
                ShowError($"'{text}' is not a valid c_tol number value!");
                e.Cancel = true;
            }
            else if (value < 0.0f)
            {
                ShowError("c_tol must not be negative!");
                e.Cancel = true;
            }
            else
            {
                this.validatedTextBoxToleranceCoefficient.Text = value.ToString(FormatToleranceCoefficient);
            }
        }

        /// <summary>
        /// The only place the configuration is written. float.Parse in SetValues throws on text
        /// that does not parse, so it relies on the validators having already rejected such text.
        /// </summary>
        private void OkCancelControl1_OkClick(object sender, EventArgs e)
        {
            this.SetValues();
        }

        /// <summary>
        /// Chooses the thread count, process count, template path and preview box for one program,
        /// then fills the read-only side panel. The default branch throws for any ProgramUsed value
        /// other than the three handled here.
        /// </summary>
        private void ShowProgramConfiguration(ProgramUsed program)
        {
            int ompNumThreads, mpiNumProcesses;
            string templatePath;
            RichTextBox preview;
            switch (program)
            {
                case ProgramUsed.QE:
                    ompNumThreads = this.configuration.QeConfig.OmpNumThreads;
                    mpiNumProcesses = this.configuration.QeConfig.MpiNumProcesses;
                    templatePath = this.configuration.QeConfig.PathInputTemplate;
                    preview = this.richTextBoxPreviewQe;
                    break;
                case ProgramUsed.CASTEP:
                    ompNumThreads = this.configuration.CastepConfig.OmpNumThreads;
                    mpiNumProcesses = this.configuration.CastepConfig.MpiNumProcesses;
                    templatePath = this.configuration.CastepConfig.PathInputTemplate;
                    preview = this.richTextBoxPreviewCastep;
                    break;
                case ProgramUsed.GULP:
                    ompNumThreads = this.configuration.GulpConfig.OmpNumThreads;
                    mpiNumProcesses = this.configuration.GulpConfig.MpiNumProcesses;
                    templatePath = this.configuration.GulpConfig.PathInputTemplate;
                    preview = this.richTextBoxPreviewGulp;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(program), program, "Unknown ProgramUsed value!");
            }

            this.textBoxOmpThreads.Text = ompNumThreads.ToString();
            this.textBoxMpiProcesses.Text = mpiNumProcesses.ToString();
            // Only the file name is shown, so a stored path such as "templates/qe.in" appears as
            // "qe.in".
            this.textBoxTemplateUsed.Text = Path.GetFileName(templatePath);
            this.ShowTemplatePreview(program, templatePath, preview);
        }

        /// <summary>
        /// The stored path is first resolved by TemplatePathHelper.ToFullPath. Any exception, from
        /// resolving or from reading, is caught and shown as an error. In that case Lines is never
        /// assigned, so the preview keeps whatever it showed before.
        /// </summary>
        private void ShowTemplatePreview(ProgramUsed program, string storedTemplatePath, RichTextBox preview)
        {
            try
            {
                var templatePath = TemplatePathHelper.ToFullPath(storedTemplatePath);
                preview.Lines = File.ReadAllLines(templatePath);
            }
            catch
            {
                ShowError($"Unable to load {program} template file!");
            }
        }

        /// <summary>
        /// The distance row, including its unit label, is enabled only when the tolerance mode is
        /// checked, and the coefficient row otherwise. Disabled boxes keep their text, and
        /// SetValues saves both values regardless of mode.
        /// </summary>
        private void UpdateBondDetectionControls()
        {
            var checkDistanceTolerance = this.radioButtonBondDetectionTolerance.Checked;
            this.labelDistanceTolerance.Enabled = checkDistanceTolerance;
            this.validatedTextBoxDistanceTolerance.Enabled = checkDistanceTolerance;
            this.labelDistanceToleranceUnit.Enabled = checkDistanceTolerance;
            this.labelToleranceCoefficient.Enabled = !checkDistanceTolerance;
            this.validatedTextBoxToleranceCoefficient.Enabled = !checkDistanceTolerance;
        }
        
        /// <summary>
        /// Shared by both temperature boxes. Only parsing is checked, with no range, so a negative
        /// temperature is accepted and rewritten as, for example, "-5.00".
        /// </summary>
        private void ValidateTemperature(ValidatedTextBox textBox, System.ComponentModel.CancelEventArgs e)
        {
            var text = textBox.Text;
            if (!float.TryParse(text, out var value))
            {
                ShowError($"'{text}' is not a valid temperature number value!");
                e.Cancel = true;
            }
            else
            {
                textBox.Text = value.ToString(FormatTemperature);
            }
        }

        /// <summary>
        /// Overwrites every field in the four sections from the controls, whether or not the user
        /// changed it. The program comes from the combo index; as a drop-down list set in
        /// SetInitialControlValues, it holds 0 to 2.
        /// </summary>
        private void SetValues()
        {
            // default program
            this.configuration.ProgramUsed = CheckCifDftSetupForm.Programs[this.comboBoxDefaultProgram.SelectedIndex];

            // thermal expansion
            var thermal = this.configuration.StructuresAnalysisConfig.ThermalExpansionConfig;
            // Parses the text that the validators left in the fixed formats, using the same
            // current culture that produced it.
            thermal.OriginalStrucTemperature = float.Parse(this.validatedTextBoxTempOriginal.Text);
            thermal.OptimizedStrucTemperature = float.Parse(this.validatedTextBoxTempOptimized.Text);
            thermal.AlphaV = float.Parse(this.validatedTextBoxAlphaV.Text);

            // import filter
            var inputFilter = this.configuration.StrucValidationConfigInput.AtomsFilterConfig;
            inputFilter.FilterDisorderedAtomsByLabel = this.checkBoxFilterDisorderedInput.Checked;
            inputFilter.FilterEquivalentAtomsByLabel = this.checkBoxFilterEquivalentLabelInput.Checked;
            inputFilter.FilterSymmetricalAtomsByLabel = this.checkBoxFilterSymmetricalLabelInput.Checked;
            inputFilter.FilterEquivalentAtoms = this.checkBoxFilterEquivalentInput.Checked;
            inputFilter.FilterSymmetricalAtoms = this.checkBoxFilterSymmetricalInput.Checked;

            var outputFilter = this.configuration.StrucValidationConfigOutput.AtomsFilterConfig;
            outputFilter.FilterDisorderedAtomsByLabel = this.checkBoxFilterDisorderedOutput.Checked;
            outputFilter.FilterEquivalentAtomsByLabel = this.checkBoxFilterEquivalentLabelOutput.Checked;
            outputFilter.FilterSymmetricalAtomsByLabel = this.checkBoxFilterSymmetricalLabelOutput.Checked;
            outputFilter.FilterEquivalentAtoms = this.checkBoxFilterEquivalentOutput.Checked;
            outputFilter.FilterSymmetricalAtoms = this.checkBoxFilterSymmetricalOutput.Checked;

            // molecular topology
            var bonds = this.configuration.BondsConfig;
            // Both tolerance values are stored even though only the one matching BondDetectionMode
            // is active, so switching modes later keeps the other value.
            bonds.BondTolerance = float.Parse(this.validatedTextBoxDistanceTolerance.Text);
            bonds.ToleranceCoefficient = float.Parse(this.validatedTextBoxToleranceCoefficient.Text);
            // Only the coefficient button is tested: if it is checked the mode is
            // ToleranceCoefficient, otherwise DistanceTolerance.
            bonds.BondDetectionMode = this.radioButtonBondDetectionCoefficient.Checked ? BondDetectionMode.ToleranceCoefficient : BondDetectionMode.DistanceTolerance;
            bonds.CovalentRadiiSource = this.radioButtonCovalentRadiiReference2.Checked ? CovalentRadiiSource.Reference2 : CovalentRadiiSource.Reference1;

            // atoms pairing
            var atomPairing = this.configuration.StructuresAnalysisConfig.AtomPairingConfig;
            atomPairing.AttemptPairingByOrder = this.checkBoxPairingByOrder.Checked;
            atomPairing.AttemptPairingByLabels = this.checkBoxPairingByLabels.Checked;
            atomPairing.AttemptPairingByDistance = this.checkBoxPairingByDistance.Checked;
            atomPairing.CheckAtomCount = this.checkBoxCheckAtomCount.Checked;
            // Only the original-cell button is tested: if it is checked the mode is
            // UseExperimentalCell, otherwise UseRespectiveCells.
            atomPairing.DistancePairingCellMode = this.radioButtonExperimentalCell.Checked ? AtomPairingCellMode.UseExperimentalCell : AtomPairingCellMode.UseRespectiveCells;
        }
        
        /// <summary>
        /// Shared error dialog with an "Error" caption, an OK button and the error icon, used by
        /// the validators and the template loader.
        /// </summary>
        private static void ShowError(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit Dispose call and only when it exists,
            // then lets the base Form release the controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds and nests all controls while layout is suspended, then resumes it at the end so
        /// sizing runs once. This is also where the handlers are wired: the preview tab change, the
        /// five ValidateText handlers, the bond detection CheckedChanged handler and the OK click.
        /// Renaming a handler requires updating its line here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelCalculation = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlPreview = new System.Windows.Forms.TabControl();
            this.richTextBoxPreviewQe = new System.Windows.Forms.RichTextBox();
            this.tabPagePreviewQe = new System.Windows.Forms.TabPage();
            this.richTextBoxPreviewCastep = new System.Windows.Forms.RichTextBox();
            this.tabPagePreviewCastep = new System.Windows.Forms.TabPage();
            this.richTextBoxPreviewGulp = new System.Windows.Forms.RichTextBox();
            this.tabPagePreviewGulp = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelCalcSide = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDefaultProgram = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxDefaultProgram = new System.Windows.Forms.ComboBox();
            this.groupBoxDefaultProgram = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelConfiguration = new System.Windows.Forms.TableLayoutPanel();
            this.labelOmpThreads = new System.Windows.Forms.Label();
            this.textBoxOmpThreads = new System.Windows.Forms.TextBox();
            this.labelMpiProcesses = new System.Windows.Forms.Label();
            this.textBoxMpiProcesses = new System.Windows.Forms.TextBox();
            this.labelTemplateUsed = new System.Windows.Forms.Label();
            this.textBoxTemplateUsed = new System.Windows.Forms.TextBox();
            this.groupBoxConfiguration = new System.Windows.Forms.GroupBox();
            this.tabPageCalculation = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelThermal = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelCoefficients = new System.Windows.Forms.TableLayoutPanel();
            this.labelAlphaV = new System.Windows.Forms.Label();
            this.validatedTextBoxAlphaV = new ValidatedTextBox();
            this.labelAlphaVUnit = new System.Windows.Forms.Label();
            this.labelAlphaVNote = new System.Windows.Forms.Label();
            this.groupBoxExpansionCoefficient = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTemperature = new System.Windows.Forms.TableLayoutPanel();
            this.labelTempOriginal = new System.Windows.Forms.Label();
            this.validatedTextBoxTempOriginal = new ValidatedTextBox();
            this.labelUnitTempOriginal = new System.Windows.Forms.Label();
            this.labelTempOptimized = new System.Windows.Forms.Label();
            this.validatedTextBoxTempOptimized = new ValidatedTextBox();
            this.labelUnitTempOptimized = new System.Windows.Forms.Label();
            this.groupBoxTemperature = new System.Windows.Forms.GroupBox();
            this.tabPageThermalExpansion = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelLabelFilter = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLabelFilterHeaderInput = new System.Windows.Forms.Label();
            this.tableLayoutPanelLabelFilterHeaderOutput = new System.Windows.Forms.Label();
            this.labelFilterDisordered = new System.Windows.Forms.Label();
            this.checkBoxFilterDisorderedInput = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterDisorderedOutput = new System.Windows.Forms.CheckBox();
            this.labelFilterEquivalentLabel = new System.Windows.Forms.Label();
            this.checkBoxFilterEquivalentLabelInput = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterEquivalentLabelOutput = new System.Windows.Forms.CheckBox();
            this.labelFilterSymmetricalLabel = new System.Windows.Forms.Label();
            this.checkBoxFilterSymmetricalLabelInput = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterSymmetricalLabelOutput = new System.Windows.Forms.CheckBox();
            this.groupBoxLabelFilter = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPositionFilter = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelPositionFilterHeaderInput = new System.Windows.Forms.Label();
            this.tableLayoutPanelPositionFilterHeaderOutput = new System.Windows.Forms.Label();
            this.labelFilterEquivalent = new System.Windows.Forms.Label();
            this.checkBoxFilterEquivalentInput = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterEquivalentOutput = new System.Windows.Forms.CheckBox();
            this.labelFilterSymmetrical = new System.Windows.Forms.Label();
            this.checkBoxFilterSymmetricalInput = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterSymmetricalOutput = new System.Windows.Forms.CheckBox();
            this.groupBoxPositionFilter = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelAtomicPositions = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxAtomicPositions = new System.Windows.Forms.GroupBox();
            this.tabPageImportFilter = new System.Windows.Forms.TabPage();
            this.radioButtonCovalentRadiiReference1 = new System.Windows.Forms.RadioButton();
            this.radioButtonCovalentRadiiReference2 = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelCovalentRadii = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxCovalentRadii = new System.Windows.Forms.GroupBox();
            this.radioButtonBondDetectionTolerance = new System.Windows.Forms.RadioButton();
            this.radioButtonBondDetectionCoefficient = new System.Windows.Forms.RadioButton();
            this.labelDistanceTolerance = new System.Windows.Forms.Label();
            this.validatedTextBoxDistanceTolerance = new ValidatedTextBox();
            this.labelDistanceToleranceUnit = new System.Windows.Forms.Label();
            this.labelToleranceCoefficient = new System.Windows.Forms.Label();
            this.validatedTextBoxToleranceCoefficient = new ValidatedTextBox();
            this.tableLayoutPanelBondDetection = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxBondDetection = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelMolecularTopology = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageMolecularTopology = new System.Windows.Forms.TabPage();
            this.checkBoxPairingByOrder = new System.Windows.Forms.CheckBox();
            this.checkBoxPairingByLabels = new System.Windows.Forms.CheckBox();
            this.checkBoxPairingByDistance = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelPairingMechanism = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPairingMechanism = new System.Windows.Forms.GroupBox();
            this.radioButtonExperimentalCell = new System.Windows.Forms.RadioButton();
            this.radioButtonRespectiveCells = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanelDistancePairing = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxDistancePairing = new System.Windows.Forms.GroupBox();
            this.checkBoxCheckAtomCount = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelUtility = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxUtility = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPairing = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageAtomsPairing = new System.Windows.Forms.TabPage();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.okCancelControl1 = new OkCancelControl();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelCalculation.SuspendLayout();
            this.tabControlPreview.SuspendLayout();
            this.tabPagePreviewQe.SuspendLayout();
            this.tabPagePreviewCastep.SuspendLayout();
            this.tabPagePreviewGulp.SuspendLayout();
            this.tableLayoutPanelCalcSide.SuspendLayout();
            this.tableLayoutPanelDefaultProgram.SuspendLayout();
            this.groupBoxDefaultProgram.SuspendLayout();
            this.tableLayoutPanelConfiguration.SuspendLayout();
            this.groupBoxConfiguration.SuspendLayout();
            this.tabPageCalculation.SuspendLayout();
            this.tableLayoutPanelThermal.SuspendLayout();
            this.tableLayoutPanelCoefficients.SuspendLayout();
            this.groupBoxExpansionCoefficient.SuspendLayout();
            this.tableLayoutPanelTemperature.SuspendLayout();
            this.groupBoxTemperature.SuspendLayout();
            this.tabPageThermalExpansion.SuspendLayout();
            this.tableLayoutPanelLabelFilter.SuspendLayout();
            this.groupBoxLabelFilter.SuspendLayout();
            this.tableLayoutPanelPositionFilter.SuspendLayout();
            this.groupBoxPositionFilter.SuspendLayout();
            this.tableLayoutPanelAtomicPositions.SuspendLayout();
            this.groupBoxAtomicPositions.SuspendLayout();
            this.tabPageImportFilter.SuspendLayout();
            this.tableLayoutPanelCovalentRadii.SuspendLayout();
            this.groupBoxCovalentRadii.SuspendLayout();
            this.tableLayoutPanelBondDetection.SuspendLayout();
            this.groupBoxBondDetection.SuspendLayout();
            this.tableLayoutPanelMolecularTopology.SuspendLayout();
            this.tabPageMolecularTopology.SuspendLayout();
            this.tableLayoutPanelPairingMechanism.SuspendLayout();
            this.groupBoxPairingMechanism.SuspendLayout();
            this.tableLayoutPanelDistancePairing.SuspendLayout();
            this.groupBoxDistancePairing.SuspendLayout();
            this.tableLayoutPanelUtility.SuspendLayout();
            this.groupBoxUtility.SuspendLayout();
            this.tableLayoutPanelPairing.SuspendLayout();
            this.tabPageAtomsPairing.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelCalculation
            // 
            this.tableLayoutPanelCalculation.ColumnCount = 2;
            this.tableLayoutPanelCalculation.RowCount = 1;
            this.tableLayoutPanelCalculation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCalculation.Name = "tableLayoutPanelCalculation";
            this.tableLayoutPanelCalculation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCalculation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCalculation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCalculation.Controls.Add(this.tabControlPreview, 0, 0);
            this.tableLayoutPanelCalculation.Controls.Add(this.tableLayoutPanelCalcSide, 1, 0);
            this.tableLayoutPanelCalculation.Location = new System.Drawing.Point(9, 12);
            // 
            // tabControlPreview
            // 
            this.tabControlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPreview.Name = "tabControlPreview";
            this.tabControlPreview.SelectedIndexChanged += new System.EventHandler(this.TabControlPreview_SelectedIndexChanged);
            this.tabControlPreview.Controls.Add(this.tabPagePreviewQe);
            this.tabControlPreview.Controls.Add(this.tabPagePreviewCastep);
            this.tabControlPreview.Controls.Add(this.tabPagePreviewGulp);
            // 
            // richTextBoxPreviewQe
            // 
            this.richTextBoxPreviewQe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxPreviewQe.ReadOnly = true;
            this.richTextBoxPreviewQe.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxPreviewQe.WordWrap = false;
            this.richTextBoxPreviewQe.Text = "";
            this.richTextBoxPreviewQe.Name = "richTextBoxPreviewQe";
            // 
            // tabPagePreviewQe
            // 
            this.tabPagePreviewQe.Text = "Quantum ESPRESSO";
            this.tabPagePreviewQe.UseVisualStyleBackColor = true;
            this.tabPagePreviewQe.Name = "tabPagePreviewQe";
            this.tabPagePreviewQe.Controls.Add(this.richTextBoxPreviewQe);
            // 
            // richTextBoxPreviewCastep
            // 
            this.richTextBoxPreviewCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxPreviewCastep.ReadOnly = true;
            this.richTextBoxPreviewCastep.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxPreviewCastep.WordWrap = false;
            this.richTextBoxPreviewCastep.Text = "";
            this.richTextBoxPreviewCastep.Name = "richTextBoxPreviewCastep";
            // 
            // tabPagePreviewCastep
            // 
            this.tabPagePreviewCastep.Text = "CASTEP";
            this.tabPagePreviewCastep.UseVisualStyleBackColor = true;
            this.tabPagePreviewCastep.Name = "tabPagePreviewCastep";
            this.tabPagePreviewCastep.Controls.Add(this.richTextBoxPreviewCastep);
            // 
            // richTextBoxPreviewGulp
            // 
            this.richTextBoxPreviewGulp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxPreviewGulp.ReadOnly = true;
            this.richTextBoxPreviewGulp.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxPreviewGulp.WordWrap = false;
            this.richTextBoxPreviewGulp.Text = "";
            this.richTextBoxPreviewGulp.Name = "richTextBoxPreviewGulp";
            // 
            // tabPagePreviewGulp
            // 
            this.tabPagePreviewGulp.Text = "GULP";
            this.tabPagePreviewGulp.UseVisualStyleBackColor = true;
            this.tabPagePreviewGulp.Name = "tabPagePreviewGulp";
            this.tabPagePreviewGulp.Controls.Add(this.richTextBoxPreviewGulp);
            // 
            // tableLayoutPanelCalcSide
            // 
            this.tableLayoutPanelCalcSide.AutoSize = true;
            this.tableLayoutPanelCalcSide.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCalcSide.ColumnCount = 1;
            this.tableLayoutPanelCalcSide.RowCount = 2;
            this.tableLayoutPanelCalcSide.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelCalcSide.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tableLayoutPanelCalcSide.Name = "tableLayoutPanelCalcSide";
            this.tableLayoutPanelCalcSide.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCalcSide.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCalcSide.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCalcSide.Controls.Add(this.groupBoxDefaultProgram, 0, 0);
            this.tableLayoutPanelCalcSide.Controls.Add(this.groupBoxConfiguration, 0, 1);
            // 
            // tableLayoutPanelDefaultProgram
            // 
            this.tableLayoutPanelDefaultProgram.AutoSize = true;
            this.tableLayoutPanelDefaultProgram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDefaultProgram.ColumnCount = 1;
            this.tableLayoutPanelDefaultProgram.RowCount = 1;
            this.tableLayoutPanelDefaultProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDefaultProgram.Name = "tableLayoutPanelDefaultProgram";
            this.tableLayoutPanelDefaultProgram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDefaultProgram.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDefaultProgram.Controls.Add(this.comboBoxDefaultProgram, 0, 0);
            // 
            // comboBoxDefaultProgram
            // 
            this.comboBoxDefaultProgram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultProgram.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboBoxDefaultProgram.Size = new System.Drawing.Size(175, 21);
            this.comboBoxDefaultProgram.Name = "comboBoxDefaultProgram";
            this.comboBoxDefaultProgram.Items.AddRange(new object[] {
            "Quantum ESPRESSO",
            "CASTEP",
            "GULP"});
            // 
            // groupBoxDefaultProgram
            // 
            this.groupBoxDefaultProgram.AutoSize = true;
            this.groupBoxDefaultProgram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxDefaultProgram.TabStop = false;
            this.groupBoxDefaultProgram.Text = "Default program";
            this.groupBoxDefaultProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDefaultProgram.Name = "groupBoxDefaultProgram";
            this.groupBoxDefaultProgram.Controls.Add(this.tableLayoutPanelDefaultProgram);
            // 
            // tableLayoutPanelConfiguration
            // 
            this.tableLayoutPanelConfiguration.AutoSize = true;
            this.tableLayoutPanelConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelConfiguration.ColumnCount = 1;
            this.tableLayoutPanelConfiguration.RowCount = 6;
            this.tableLayoutPanelConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfiguration.Name = "tableLayoutPanelConfiguration";
            this.tableLayoutPanelConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfiguration.Controls.Add(this.labelOmpThreads, 0, 0);
            this.tableLayoutPanelConfiguration.Controls.Add(this.textBoxOmpThreads, 0, 1);
            this.tableLayoutPanelConfiguration.Controls.Add(this.labelMpiProcesses, 0, 2);
            this.tableLayoutPanelConfiguration.Controls.Add(this.textBoxMpiProcesses, 0, 3);
            this.tableLayoutPanelConfiguration.Controls.Add(this.labelTemplateUsed, 0, 4);
            this.tableLayoutPanelConfiguration.Controls.Add(this.textBoxTemplateUsed, 0, 5);
            // 
            // labelOmpThreads
            // 
            this.labelOmpThreads.AutoSize = true;
            this.labelOmpThreads.Text = "Number of OMP threads:";
            this.labelOmpThreads.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelOmpThreads.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelOmpThreads.Name = "labelOmpThreads";
            // 
            // textBoxOmpThreads
            // 
            this.textBoxOmpThreads.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxOmpThreads.ReadOnly = true;
            this.textBoxOmpThreads.TabStop = false;
            this.textBoxOmpThreads.Size = new System.Drawing.Size(155, 20);
            this.textBoxOmpThreads.Name = "textBoxOmpThreads";
            // 
            // labelMpiProcesses
            // 
            this.labelMpiProcesses.AutoSize = true;
            this.labelMpiProcesses.Text = "Number of MPI processes:";
            this.labelMpiProcesses.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelMpiProcesses.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelMpiProcesses.Name = "labelMpiProcesses";
            // 
            // textBoxMpiProcesses
            // 
            this.textBoxMpiProcesses.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxMpiProcesses.ReadOnly = true;
            this.textBoxMpiProcesses.TabStop = false;
            this.textBoxMpiProcesses.Size = new System.Drawing.Size(155, 20);
            this.textBoxMpiProcesses.Name = "textBoxMpiProcesses";
            // 
            // labelTemplateUsed
            // 
            this.labelTemplateUsed.AutoSize = true;
            this.labelTemplateUsed.Text = "Template used:";
            this.labelTemplateUsed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTemplateUsed.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelTemplateUsed.Name = "labelTemplateUsed";
            // 
            // textBoxTemplateUsed
            // 
            this.textBoxTemplateUsed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBoxTemplateUsed.ReadOnly = true;
            this.textBoxTemplateUsed.TabStop = false;
            this.textBoxTemplateUsed.Size = new System.Drawing.Size(155, 20);
            this.textBoxTemplateUsed.Name = "textBoxTemplateUsed";
            // 
            // groupBoxConfiguration
            // 
            this.groupBoxConfiguration.AutoSize = true;
            this.groupBoxConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxConfiguration.TabStop = false;
            this.groupBoxConfiguration.Text = "Configuration";
            this.groupBoxConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConfiguration.Name = "groupBoxConfiguration";
            this.groupBoxConfiguration.Controls.Add(this.tableLayoutPanelConfiguration);
            // 
            // tabPageCalculation
            // 
            this.tabPageCalculation.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.tabPageCalculation.Text = "Calculation Config Preview";
            this.tabPageCalculation.UseVisualStyleBackColor = true;
            this.tabPageCalculation.Name = "tabPageCalculation";
            this.tabPageCalculation.Controls.Add(this.tableLayoutPanelCalculation);
            // 
            // tableLayoutPanelThermal
            // 
            this.tableLayoutPanelThermal.AutoSize = true;
            this.tableLayoutPanelThermal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelThermal.ColumnCount = 1;
            this.tableLayoutPanelThermal.RowCount = 2;
            this.tableLayoutPanelThermal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelThermal.Name = "tableLayoutPanelThermal";
            this.tableLayoutPanelThermal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelThermal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelThermal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelThermal.Controls.Add(this.groupBoxExpansionCoefficient, 0, 0);
            this.tableLayoutPanelThermal.Controls.Add(this.groupBoxTemperature, 0, 1);
            this.tableLayoutPanelThermal.Location = new System.Drawing.Point(9, 12);
            // 
            // tableLayoutPanelCoefficients
            // 
            this.tableLayoutPanelCoefficients.AutoSize = true;
            this.tableLayoutPanelCoefficients.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCoefficients.ColumnCount = 3;
            this.tableLayoutPanelCoefficients.RowCount = 2;
            this.tableLayoutPanelCoefficients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCoefficients.Name = "tableLayoutPanelCoefficients";
            this.tableLayoutPanelCoefficients.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCoefficients.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCoefficients.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCoefficients.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCoefficients.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCoefficients.Controls.Add(this.labelAlphaV, 0, 0);
            this.tableLayoutPanelCoefficients.Controls.Add(this.validatedTextBoxAlphaV, 1, 0);
            this.tableLayoutPanelCoefficients.Controls.Add(this.labelAlphaVUnit, 2, 0);
            this.tableLayoutPanelCoefficients.Controls.Add(this.labelAlphaVNote, 0, 1);
            this.tableLayoutPanelCoefficients.SetColumnSpan(this.labelAlphaVNote, 3);
            // 
            // labelAlphaV
            // 
            this.labelAlphaV.AutoSize = true;
            this.labelAlphaV.Text = "αᵥ = ";
            this.labelAlphaV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAlphaV.Name = "labelAlphaV";
            // 
            // validatedTextBoxAlphaV
            // 
            this.validatedTextBoxAlphaV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.validatedTextBoxAlphaV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.validatedTextBoxAlphaV.Size = new System.Drawing.Size(110, 20);
            this.validatedTextBoxAlphaV.Name = "validatedTextBoxAlphaV";
            this.validatedTextBoxAlphaV.ValidateText += new System.ComponentModel.CancelEventHandler(this.ValidatedTextBoxAlphaV_ValidateText);
            // 
            // labelAlphaVUnit
            // 
            this.labelAlphaVUnit.AutoSize = true;
            this.labelAlphaVUnit.Text = "1/K";
            this.labelAlphaVUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAlphaVUnit.Name = "labelAlphaVUnit";
            // 
            // labelAlphaVNote
            // 
            this.labelAlphaVNote.AutoSize = true;
            this.labelAlphaVNote.Text = "Note: \"αᵥ\" denotes the isobaric volumetric thermal expansion coefficient.";
            this.labelAlphaVNote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAlphaVNote.MaximumSize = new System.Drawing.Size(170, 0);
            this.labelAlphaVNote.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labelAlphaVNote.Name = "labelAlphaVNote";
            // 
            // groupBoxExpansionCoefficient
            // 
            this.groupBoxExpansionCoefficient.AutoSize = true;
            this.groupBoxExpansionCoefficient.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxExpansionCoefficient.TabStop = false;
            this.groupBoxExpansionCoefficient.Text = "Coefficients";
            this.groupBoxExpansionCoefficient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExpansionCoefficient.Name = "groupBoxExpansionCoefficient";
            this.groupBoxExpansionCoefficient.Controls.Add(this.tableLayoutPanelCoefficients);
            // 
            // tableLayoutPanelTemperature
            // 
            this.tableLayoutPanelTemperature.AutoSize = true;
            this.tableLayoutPanelTemperature.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTemperature.ColumnCount = 2;
            this.tableLayoutPanelTemperature.RowCount = 4;
            this.tableLayoutPanelTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTemperature.Name = "tableLayoutPanelTemperature";
            this.tableLayoutPanelTemperature.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTemperature.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelTemperature.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTemperature.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTemperature.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTemperature.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTemperature.Controls.Add(this.labelTempOriginal, 0, 0);
            this.tableLayoutPanelTemperature.SetColumnSpan(this.labelTempOriginal, 2);
            this.tableLayoutPanelTemperature.Controls.Add(this.validatedTextBoxTempOriginal, 0, 1);
            this.tableLayoutPanelTemperature.Controls.Add(this.labelUnitTempOriginal, 1, 1);
            this.tableLayoutPanelTemperature.Controls.Add(this.labelTempOptimized, 0, 2);
            this.tableLayoutPanelTemperature.SetColumnSpan(this.labelTempOptimized, 2);
            this.tableLayoutPanelTemperature.Controls.Add(this.validatedTextBoxTempOptimized, 0, 3);
            this.tableLayoutPanelTemperature.Controls.Add(this.labelUnitTempOptimized, 1, 3);
            // 
            // labelTempOriginal
            // 
            this.labelTempOriginal.AutoSize = true;
            this.labelTempOriginal.Text = "Default temperature for original structure:";
            this.labelTempOriginal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTempOriginal.MaximumSize = new System.Drawing.Size(150, 0);
            this.labelTempOriginal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labelTempOriginal.Name = "labelTempOriginal";
            // 
            // validatedTextBoxTempOriginal
            // 
            this.validatedTextBoxTempOriginal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.validatedTextBoxTempOriginal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.validatedTextBoxTempOriginal.Size = new System.Drawing.Size(110, 20);
            this.validatedTextBoxTempOriginal.Name = "validatedTextBoxTempOriginal";
            this.validatedTextBoxTempOriginal.ValidateText += new System.ComponentModel.CancelEventHandler(this.ValidatedTextBoxTempOriginal_ValidateText);
            // 
            // labelUnitTempOriginal
            // 
            this.labelUnitTempOriginal.AutoSize = true;
            this.labelUnitTempOriginal.Text = "K";
            this.labelUnitTempOriginal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelUnitTempOriginal.Name = "labelUnitTempOriginal";
            // 
            // labelTempOptimized
            // 
            this.labelTempOptimized.AutoSize = true;
            this.labelTempOptimized.Text = "Default temperature for optimized structure:";
            this.labelTempOptimized.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTempOptimized.MaximumSize = new System.Drawing.Size(150, 0);
            this.labelTempOptimized.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labelTempOptimized.Name = "labelTempOptimized";
            // 
            // validatedTextBoxTempOptimized
            // 
            this.validatedTextBoxTempOptimized.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.validatedTextBoxTempOptimized.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.validatedTextBoxTempOptimized.Size = new System.Drawing.Size(110, 20);
            this.validatedTextBoxTempOptimized.Name = "validatedTextBoxTempOptimized";
            this.validatedTextBoxTempOptimized.ValidateText += new System.ComponentModel.CancelEventHandler(this.ValidatedTextBoxTempOptimized_ValidateText);
            // 
            // labelUnitTempOptimized
            // 
            this.labelUnitTempOptimized.AutoSize = true;
            this.labelUnitTempOptimized.Text = "K";
            this.labelUnitTempOptimized.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelUnitTempOptimized.Name = "labelUnitTempOptimized";
            // 
            // groupBoxTemperature
            // 
            this.groupBoxTemperature.AutoSize = true;
            this.groupBoxTemperature.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTemperature.TabStop = false;
            this.groupBoxTemperature.Text = "Temperature";
            this.groupBoxTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTemperature.Name = "groupBoxTemperature";
            this.groupBoxTemperature.Controls.Add(this.tableLayoutPanelTemperature);
            // 
            // tabPageThermalExpansion
            // 
            this.tabPageThermalExpansion.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.tabPageThermalExpansion.Text = "Thermal Expansion";
            this.tabPageThermalExpansion.UseVisualStyleBackColor = true;
            this.tabPageThermalExpansion.Name = "tabPageThermalExpansion";
            this.tabPageThermalExpansion.Controls.Add(this.tableLayoutPanelThermal);
            // 
            // tableLayoutPanelLabelFilter
            // 
            this.tableLayoutPanelLabelFilter.AutoSize = true;
            this.tableLayoutPanelLabelFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelLabelFilter.ColumnCount = 3;
            this.tableLayoutPanelLabelFilter.RowCount = 4;
            this.tableLayoutPanelLabelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLabelFilter.Name = "tableLayoutPanelLabelFilter";
            this.tableLayoutPanelLabelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLabelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLabelFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelLabelFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLabelFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLabelFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLabelFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelLabelFilter.Controls.Add(this.tableLayoutPanelLabelFilterHeaderInput, 1, 0);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.tableLayoutPanelLabelFilterHeaderOutput, 2, 0);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.labelFilterDisordered, 0, 1);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.checkBoxFilterDisorderedInput, 1, 1);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.checkBoxFilterDisorderedOutput, 2, 1);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.labelFilterEquivalentLabel, 0, 2);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.checkBoxFilterEquivalentLabelInput, 1, 2);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.checkBoxFilterEquivalentLabelOutput, 2, 2);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.labelFilterSymmetricalLabel, 0, 3);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.checkBoxFilterSymmetricalLabelInput, 1, 3);
            this.tableLayoutPanelLabelFilter.Controls.Add(this.checkBoxFilterSymmetricalLabelOutput, 2, 3);
            // 
            // tableLayoutPanelLabelFilterHeaderInput
            // 
            this.tableLayoutPanelLabelFilterHeaderInput.AutoSize = true;
            this.tableLayoutPanelLabelFilterHeaderInput.Text = "Input";
            this.tableLayoutPanelLabelFilterHeaderInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanelLabelFilterHeaderInput.Name = "tableLayoutPanelLabelFilterHeaderInput";
            // 
            // tableLayoutPanelLabelFilterHeaderOutput
            // 
            this.tableLayoutPanelLabelFilterHeaderOutput.AutoSize = true;
            this.tableLayoutPanelLabelFilterHeaderOutput.Text = "Output";
            this.tableLayoutPanelLabelFilterHeaderOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanelLabelFilterHeaderOutput.Name = "tableLayoutPanelLabelFilterHeaderOutput";
            // 
            // labelFilterDisordered
            // 
            this.labelFilterDisordered.AutoSize = true;
            this.labelFilterDisordered.Text = "Filter disordered atoms (e.g. H1?)";
            this.labelFilterDisordered.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFilterDisordered.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.labelFilterDisordered.Name = "labelFilterDisordered";
            // 
            // checkBoxFilterDisorderedInput
            // 
            this.checkBoxFilterDisorderedInput.AutoSize = true;
            this.checkBoxFilterDisorderedInput.UseVisualStyleBackColor = true;
            this.checkBoxFilterDisorderedInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterDisorderedInput.Name = "checkBoxFilterDisorderedInput";
            // 
            // checkBoxFilterDisorderedOutput
            // 
            this.checkBoxFilterDisorderedOutput.AutoSize = true;
            this.checkBoxFilterDisorderedOutput.UseVisualStyleBackColor = true;
            this.checkBoxFilterDisorderedOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterDisorderedOutput.Name = "checkBoxFilterDisorderedOutput";
            // 
            // labelFilterEquivalentLabel
            // 
            this.labelFilterEquivalentLabel.AutoSize = true;
            this.labelFilterEquivalentLabel.Text = "Filter equivalent atoms (e.g. H1*)";
            this.labelFilterEquivalentLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFilterEquivalentLabel.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.labelFilterEquivalentLabel.Name = "labelFilterEquivalentLabel";
            // 
            // checkBoxFilterEquivalentLabelInput
            // 
            this.checkBoxFilterEquivalentLabelInput.AutoSize = true;
            this.checkBoxFilterEquivalentLabelInput.UseVisualStyleBackColor = true;
            this.checkBoxFilterEquivalentLabelInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterEquivalentLabelInput.Name = "checkBoxFilterEquivalentLabelInput";
            // 
            // checkBoxFilterEquivalentLabelOutput
            // 
            this.checkBoxFilterEquivalentLabelOutput.AutoSize = true;
            this.checkBoxFilterEquivalentLabelOutput.UseVisualStyleBackColor = true;
            this.checkBoxFilterEquivalentLabelOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterEquivalentLabelOutput.Name = "checkBoxFilterEquivalentLabelOutput";
            // 
            // labelFilterSymmetricalLabel
            // 
            this.labelFilterSymmetricalLabel.AutoSize = true;
            this.labelFilterSymmetricalLabel.Text = "Filter symmetrical atoms (e.g. H1A)";
            this.labelFilterSymmetricalLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFilterSymmetricalLabel.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.labelFilterSymmetricalLabel.Name = "labelFilterSymmetricalLabel";
            // 
            // checkBoxFilterSymmetricalLabelInput
            // 
            this.checkBoxFilterSymmetricalLabelInput.AutoSize = true;
            this.checkBoxFilterSymmetricalLabelInput.UseVisualStyleBackColor = true;
            this.checkBoxFilterSymmetricalLabelInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterSymmetricalLabelInput.Name = "checkBoxFilterSymmetricalLabelInput";
            // 
            // checkBoxFilterSymmetricalLabelOutput
            // 
            this.checkBoxFilterSymmetricalLabelOutput.AutoSize = true;
            this.checkBoxFilterSymmetricalLabelOutput.UseVisualStyleBackColor = true;
            this.checkBoxFilterSymmetricalLabelOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterSymmetricalLabelOutput.Name = "checkBoxFilterSymmetricalLabelOutput";
            // 
            // groupBoxLabelFilter
            // 
            this.groupBoxLabelFilter.AutoSize = true;
            this.groupBoxLabelFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxLabelFilter.TabStop = false;
            this.groupBoxLabelFilter.Text = "Label filter";
            this.groupBoxLabelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLabelFilter.Name = "groupBoxLabelFilter";
            this.groupBoxLabelFilter.Controls.Add(this.tableLayoutPanelLabelFilter);
            // 
            // tableLayoutPanelPositionFilter
            // 
            this.tableLayoutPanelPositionFilter.AutoSize = true;
            this.tableLayoutPanelPositionFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPositionFilter.ColumnCount = 3;
            this.tableLayoutPanelPositionFilter.RowCount = 3;
            this.tableLayoutPanelPositionFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPositionFilter.Name = "tableLayoutPanelPositionFilter";
            this.tableLayoutPanelPositionFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPositionFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPositionFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPositionFilter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPositionFilter.Controls.Add(this.tableLayoutPanelPositionFilterHeaderInput, 1, 0);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.tableLayoutPanelPositionFilterHeaderOutput, 2, 0);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.labelFilterEquivalent, 0, 1);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxFilterEquivalentInput, 1, 1);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxFilterEquivalentOutput, 2, 1);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.labelFilterSymmetrical, 0, 2);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxFilterSymmetricalInput, 1, 2);
            this.tableLayoutPanelPositionFilter.Controls.Add(this.checkBoxFilterSymmetricalOutput, 2, 2);
            // 
            // tableLayoutPanelPositionFilterHeaderInput
            // 
            this.tableLayoutPanelPositionFilterHeaderInput.AutoSize = true;
            this.tableLayoutPanelPositionFilterHeaderInput.Text = "Input";
            this.tableLayoutPanelPositionFilterHeaderInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanelPositionFilterHeaderInput.Name = "tableLayoutPanelPositionFilterHeaderInput";
            // 
            // tableLayoutPanelPositionFilterHeaderOutput
            // 
            this.tableLayoutPanelPositionFilterHeaderOutput.AutoSize = true;
            this.tableLayoutPanelPositionFilterHeaderOutput.Text = "Output";
            this.tableLayoutPanelPositionFilterHeaderOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanelPositionFilterHeaderOutput.Name = "tableLayoutPanelPositionFilterHeaderOutput";
            // 
            // labelFilterEquivalent
            // 
            this.labelFilterEquivalent.AutoSize = true;
            this.labelFilterEquivalent.Text = "Filter equivalent atoms";
            this.labelFilterEquivalent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFilterEquivalent.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.labelFilterEquivalent.Name = "labelFilterEquivalent";
            // 
            // checkBoxFilterEquivalentInput
            // 
            this.checkBoxFilterEquivalentInput.AutoSize = true;
            this.checkBoxFilterEquivalentInput.UseVisualStyleBackColor = true;
            this.checkBoxFilterEquivalentInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterEquivalentInput.Name = "checkBoxFilterEquivalentInput";
            // 
            // checkBoxFilterEquivalentOutput
            // 
            this.checkBoxFilterEquivalentOutput.AutoSize = true;
            this.checkBoxFilterEquivalentOutput.UseVisualStyleBackColor = true;
            this.checkBoxFilterEquivalentOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterEquivalentOutput.Name = "checkBoxFilterEquivalentOutput";
            // 
            // labelFilterSymmetrical
            // 
            this.labelFilterSymmetrical.AutoSize = true;
            this.labelFilterSymmetrical.Text = "Filter symmetrical atoms";
            this.labelFilterSymmetrical.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFilterSymmetrical.Margin = new System.Windows.Forms.Padding(3, 3, 12, 3);
            this.labelFilterSymmetrical.Name = "labelFilterSymmetrical";
            // 
            // checkBoxFilterSymmetricalInput
            // 
            this.checkBoxFilterSymmetricalInput.AutoSize = true;
            this.checkBoxFilterSymmetricalInput.UseVisualStyleBackColor = true;
            this.checkBoxFilterSymmetricalInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterSymmetricalInput.Name = "checkBoxFilterSymmetricalInput";
            // 
            // checkBoxFilterSymmetricalOutput
            // 
            this.checkBoxFilterSymmetricalOutput.AutoSize = true;
            this.checkBoxFilterSymmetricalOutput.UseVisualStyleBackColor = true;
            this.checkBoxFilterSymmetricalOutput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxFilterSymmetricalOutput.Name = "checkBoxFilterSymmetricalOutput";
            // 
            // groupBoxPositionFilter
            // 
            this.groupBoxPositionFilter.AutoSize = true;
            this.groupBoxPositionFilter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPositionFilter.TabStop = false;
            this.groupBoxPositionFilter.Text = "Symmetry filter";
            this.groupBoxPositionFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPositionFilter.Name = "groupBoxPositionFilter";
            this.groupBoxPositionFilter.Controls.Add(this.tableLayoutPanelPositionFilter);
            // 
            // tableLayoutPanelAtomicPositions
            // 
            this.tableLayoutPanelAtomicPositions.AutoSize = true;
            this.tableLayoutPanelAtomicPositions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelAtomicPositions.ColumnCount = 1;
            this.tableLayoutPanelAtomicPositions.RowCount = 2;
            this.tableLayoutPanelAtomicPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAtomicPositions.Name = "tableLayoutPanelAtomicPositions";
            this.tableLayoutPanelAtomicPositions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAtomicPositions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAtomicPositions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelAtomicPositions.Controls.Add(this.groupBoxLabelFilter, 0, 0);
            this.tableLayoutPanelAtomicPositions.Controls.Add(this.groupBoxPositionFilter, 0, 1);
            // 
            // groupBoxAtomicPositions
            // 
            this.groupBoxAtomicPositions.AutoSize = true;
            this.groupBoxAtomicPositions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxAtomicPositions.TabStop = false;
            this.groupBoxAtomicPositions.Text = "Atomic positions";
            this.groupBoxAtomicPositions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.groupBoxAtomicPositions.Name = "groupBoxAtomicPositions";
            this.groupBoxAtomicPositions.Controls.Add(this.tableLayoutPanelAtomicPositions);
            this.groupBoxAtomicPositions.Location = new System.Drawing.Point(9, 12);
            // 
            // tabPageImportFilter
            // 
            this.tabPageImportFilter.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.tabPageImportFilter.Text = "Import Filter";
            this.tabPageImportFilter.UseVisualStyleBackColor = true;
            this.tabPageImportFilter.Name = "tabPageImportFilter";
            this.tabPageImportFilter.Controls.Add(this.groupBoxAtomicPositions);
            // 
            // radioButtonCovalentRadiiReference1
            // 
            this.radioButtonCovalentRadiiReference1.AutoSize = true;
            this.radioButtonCovalentRadiiReference1.Text = "Reference 1 (Pyykkö && Atsumi, 2009)";
            this.radioButtonCovalentRadiiReference1.UseVisualStyleBackColor = true;
            this.radioButtonCovalentRadiiReference1.Name = "radioButtonCovalentRadiiReference1";
            // 
            // radioButtonCovalentRadiiReference2
            // 
            this.radioButtonCovalentRadiiReference2.AutoSize = true;
            this.radioButtonCovalentRadiiReference2.Text = "Reference 2 (Cordero et al., 2008)";
            this.radioButtonCovalentRadiiReference2.UseVisualStyleBackColor = true;
            this.radioButtonCovalentRadiiReference2.Name = "radioButtonCovalentRadiiReference2";
            // 
            // tableLayoutPanelCovalentRadii
            // 
            this.tableLayoutPanelCovalentRadii.AutoSize = true;
            this.tableLayoutPanelCovalentRadii.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelCovalentRadii.ColumnCount = 1;
            this.tableLayoutPanelCovalentRadii.RowCount = 2;
            this.tableLayoutPanelCovalentRadii.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelCovalentRadii.Name = "tableLayoutPanelCovalentRadii";
            this.tableLayoutPanelCovalentRadii.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCovalentRadii.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCovalentRadii.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelCovalentRadii.Controls.Add(this.radioButtonCovalentRadiiReference1, 0, 0);
            this.tableLayoutPanelCovalentRadii.Controls.Add(this.radioButtonCovalentRadiiReference2, 0, 1);
            // 
            // groupBoxCovalentRadii
            // 
            this.groupBoxCovalentRadii.AutoSize = true;
            this.groupBoxCovalentRadii.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxCovalentRadii.TabStop = false;
            this.groupBoxCovalentRadii.Text = "Atom covalent radii";
            this.groupBoxCovalentRadii.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCovalentRadii.Name = "groupBoxCovalentRadii";
            this.groupBoxCovalentRadii.Controls.Add(this.tableLayoutPanelCovalentRadii);
            // 
            // radioButtonBondDetectionTolerance
            // 
            this.radioButtonBondDetectionTolerance.AutoSize = true;
            this.radioButtonBondDetectionTolerance.Text = "Bonded if atom distance < r_cov1 + r_cov2 + d_tol";
            this.radioButtonBondDetectionTolerance.UseVisualStyleBackColor = true;
            this.radioButtonBondDetectionTolerance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonBondDetectionTolerance.Margin = new System.Windows.Forms.Padding(3, 3, 24, 3);
            this.radioButtonBondDetectionTolerance.Name = "radioButtonBondDetectionTolerance";
            this.radioButtonBondDetectionTolerance.CheckedChanged += new System.EventHandler(this.RadioButtonBondDetection_CheckedChanged);
            // 
            // radioButtonBondDetectionCoefficient
            // 
            this.radioButtonBondDetectionCoefficient.AutoSize = true;
            this.radioButtonBondDetectionCoefficient.Text = "Bonded if atom distance < c_tol × (r_cov1 + r_cov2)";
            this.radioButtonBondDetectionCoefficient.UseVisualStyleBackColor = true;
            this.radioButtonBondDetectionCoefficient.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radioButtonBondDetectionCoefficient.Margin = new System.Windows.Forms.Padding(3, 3, 24, 3);
            this.radioButtonBondDetectionCoefficient.Name = "radioButtonBondDetectionCoefficient";
            this.radioButtonBondDetectionCoefficient.CheckedChanged += new System.EventHandler(this.RadioButtonBondDetection_CheckedChanged);
            // 
            // labelDistanceTolerance
            // 
            this.labelDistanceTolerance.AutoSize = true;
            this.labelDistanceTolerance.Text = "d_tol =";
            this.labelDistanceTolerance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDistanceTolerance.Name = "labelDistanceTolerance";
            // 
            // validatedTextBoxDistanceTolerance
            // 
            this.validatedTextBoxDistanceTolerance.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.validatedTextBoxDistanceTolerance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.validatedTextBoxDistanceTolerance.Size = new System.Drawing.Size(80, 20);
            this.validatedTextBoxDistanceTolerance.Name = "validatedTextBoxDistanceTolerance";
            this.validatedTextBoxDistanceTolerance.ValidateText += new System.ComponentModel.CancelEventHandler(this.ValidatedTextBoxDistanceTolerance_ValidateText);
            // 
            // labelDistanceToleranceUnit
            // 
            this.labelDistanceToleranceUnit.AutoSize = true;
            this.labelDistanceToleranceUnit.Text = "Å";
            this.labelDistanceToleranceUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDistanceToleranceUnit.Name = "labelDistanceToleranceUnit";
            // 
            // labelToleranceCoefficient
            // 
            this.labelToleranceCoefficient.AutoSize = true;
            this.labelToleranceCoefficient.Text = "c_tol =";
            this.labelToleranceCoefficient.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelToleranceCoefficient.Name = "labelToleranceCoefficient";
            // 
            // validatedTextBoxToleranceCoefficient
            // 
            this.validatedTextBoxToleranceCoefficient.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.validatedTextBoxToleranceCoefficient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.validatedTextBoxToleranceCoefficient.Size = new System.Drawing.Size(80, 20);
            this.validatedTextBoxToleranceCoefficient.Name = "validatedTextBoxToleranceCoefficient";
            this.validatedTextBoxToleranceCoefficient.ValidateText += new System.ComponentModel.CancelEventHandler(this.ValidatedTextBoxToleranceCoefficient_ValidateText);
            // 
            // tableLayoutPanelBondDetection
            // 
            this.tableLayoutPanelBondDetection.AutoSize = true;
            this.tableLayoutPanelBondDetection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelBondDetection.ColumnCount = 4;
            this.tableLayoutPanelBondDetection.RowCount = 2;
            this.tableLayoutPanelBondDetection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBondDetection.Name = "tableLayoutPanelBondDetection";
            this.tableLayoutPanelBondDetection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBondDetection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBondDetection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBondDetection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelBondDetection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBondDetection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelBondDetection.Controls.Add(this.radioButtonBondDetectionTolerance, 0, 0);
            this.tableLayoutPanelBondDetection.Controls.Add(this.labelDistanceTolerance, 1, 0);
            this.tableLayoutPanelBondDetection.Controls.Add(this.validatedTextBoxDistanceTolerance, 2, 0);
            this.tableLayoutPanelBondDetection.Controls.Add(this.labelDistanceToleranceUnit, 3, 0);
            this.tableLayoutPanelBondDetection.Controls.Add(this.radioButtonBondDetectionCoefficient, 0, 1);
            this.tableLayoutPanelBondDetection.Controls.Add(this.labelToleranceCoefficient, 1, 1);
            this.tableLayoutPanelBondDetection.Controls.Add(this.validatedTextBoxToleranceCoefficient, 2, 1);
            // 
            // groupBoxBondDetection
            // 
            this.groupBoxBondDetection.AutoSize = true;
            this.groupBoxBondDetection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxBondDetection.TabStop = false;
            this.groupBoxBondDetection.Text = "Bond detection";
            this.groupBoxBondDetection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxBondDetection.Name = "groupBoxBondDetection";
            this.groupBoxBondDetection.Controls.Add(this.tableLayoutPanelBondDetection);
            // 
            // tableLayoutPanelMolecularTopology
            // 
            this.tableLayoutPanelMolecularTopology.AutoSize = true;
            this.tableLayoutPanelMolecularTopology.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMolecularTopology.ColumnCount = 1;
            this.tableLayoutPanelMolecularTopology.RowCount = 2;
            this.tableLayoutPanelMolecularTopology.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelMolecularTopology.Name = "tableLayoutPanelMolecularTopology";
            this.tableLayoutPanelMolecularTopology.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMolecularTopology.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMolecularTopology.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMolecularTopology.Controls.Add(this.groupBoxCovalentRadii, 0, 0);
            this.tableLayoutPanelMolecularTopology.Controls.Add(this.groupBoxBondDetection, 0, 1);
            this.tableLayoutPanelMolecularTopology.Location = new System.Drawing.Point(9, 12);
            // 
            // tabPageMolecularTopology
            // 
            this.tabPageMolecularTopology.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.tabPageMolecularTopology.Text = "Molecular Topology";
            this.tabPageMolecularTopology.UseVisualStyleBackColor = true;
            this.tabPageMolecularTopology.Name = "tabPageMolecularTopology";
            this.tabPageMolecularTopology.Controls.Add(this.tableLayoutPanelMolecularTopology);
            // 
            // checkBoxPairingByOrder
            // 
            this.checkBoxPairingByOrder.AutoSize = true;
            this.checkBoxPairingByOrder.UseVisualStyleBackColor = true;
            this.checkBoxPairingByOrder.Text = "Attempt Pairing By Order";
            this.checkBoxPairingByOrder.Name = "checkBoxPairingByOrder";
            // 
            // checkBoxPairingByLabels
            // 
            this.checkBoxPairingByLabels.AutoSize = true;
            this.checkBoxPairingByLabels.UseVisualStyleBackColor = true;
            this.checkBoxPairingByLabels.Text = "Attempt Pairing By Label";
            this.checkBoxPairingByLabels.Name = "checkBoxPairingByLabels";
            // 
            // checkBoxPairingByDistance
            // 
            this.checkBoxPairingByDistance.AutoSize = true;
            this.checkBoxPairingByDistance.UseVisualStyleBackColor = true;
            this.checkBoxPairingByDistance.Text = "Attempt Pairing By Distance";
            this.checkBoxPairingByDistance.Name = "checkBoxPairingByDistance";
            // 
            // tableLayoutPanelPairingMechanism
            // 
            this.tableLayoutPanelPairingMechanism.AutoSize = true;
            this.tableLayoutPanelPairingMechanism.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPairingMechanism.ColumnCount = 1;
            this.tableLayoutPanelPairingMechanism.RowCount = 3;
            this.tableLayoutPanelPairingMechanism.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPairingMechanism.Name = "tableLayoutPanelPairingMechanism";
            this.tableLayoutPanelPairingMechanism.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPairingMechanism.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPairingMechanism.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPairingMechanism.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPairingMechanism.Controls.Add(this.checkBoxPairingByOrder, 0, 0);
            this.tableLayoutPanelPairingMechanism.Controls.Add(this.checkBoxPairingByLabels, 0, 1);
            this.tableLayoutPanelPairingMechanism.Controls.Add(this.checkBoxPairingByDistance, 0, 2);
            // 
            // groupBoxPairingMechanism
            // 
            this.groupBoxPairingMechanism.AutoSize = true;
            this.groupBoxPairingMechanism.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxPairingMechanism.TabStop = false;
            this.groupBoxPairingMechanism.Text = "Atoms Pairing Mechanism";
            this.groupBoxPairingMechanism.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPairingMechanism.Name = "groupBoxPairingMechanism";
            this.groupBoxPairingMechanism.Controls.Add(this.tableLayoutPanelPairingMechanism);
            // 
            // radioButtonExperimentalCell
            // 
            this.radioButtonExperimentalCell.AutoSize = true;
            this.radioButtonExperimentalCell.Text = "Use Original Cell";
            this.radioButtonExperimentalCell.UseVisualStyleBackColor = true;
            this.radioButtonExperimentalCell.Name = "radioButtonExperimentalCell";
            // 
            // radioButtonRespectiveCells
            // 
            this.radioButtonRespectiveCells.AutoSize = true;
            this.radioButtonRespectiveCells.Text = "Use Respective Cells";
            this.radioButtonRespectiveCells.UseVisualStyleBackColor = true;
            this.radioButtonRespectiveCells.Name = "radioButtonRespectiveCells";
            // 
            // tableLayoutPanelDistancePairing
            // 
            this.tableLayoutPanelDistancePairing.AutoSize = true;
            this.tableLayoutPanelDistancePairing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDistancePairing.ColumnCount = 1;
            this.tableLayoutPanelDistancePairing.RowCount = 2;
            this.tableLayoutPanelDistancePairing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDistancePairing.Name = "tableLayoutPanelDistancePairing";
            this.tableLayoutPanelDistancePairing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelDistancePairing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDistancePairing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDistancePairing.Controls.Add(this.radioButtonExperimentalCell, 0, 0);
            this.tableLayoutPanelDistancePairing.Controls.Add(this.radioButtonRespectiveCells, 0, 1);
            // 
            // groupBoxDistancePairing
            // 
            this.groupBoxDistancePairing.AutoSize = true;
            this.groupBoxDistancePairing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxDistancePairing.TabStop = false;
            this.groupBoxDistancePairing.Text = "Distance Pairing";
            this.groupBoxDistancePairing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDistancePairing.Name = "groupBoxDistancePairing";
            this.groupBoxDistancePairing.Controls.Add(this.tableLayoutPanelDistancePairing);
            // 
            // checkBoxCheckAtomCount
            // 
            this.checkBoxCheckAtomCount.AutoSize = true;
            this.checkBoxCheckAtomCount.UseVisualStyleBackColor = true;
            this.checkBoxCheckAtomCount.Text = "Check Atom Count";
            this.checkBoxCheckAtomCount.Name = "checkBoxCheckAtomCount";
            // 
            // tableLayoutPanelUtility
            // 
            this.tableLayoutPanelUtility.AutoSize = true;
            this.tableLayoutPanelUtility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelUtility.ColumnCount = 1;
            this.tableLayoutPanelUtility.RowCount = 1;
            this.tableLayoutPanelUtility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUtility.Name = "tableLayoutPanelUtility";
            this.tableLayoutPanelUtility.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUtility.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUtility.Controls.Add(this.checkBoxCheckAtomCount, 0, 0);
            // 
            // groupBoxUtility
            // 
            this.groupBoxUtility.AutoSize = true;
            this.groupBoxUtility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxUtility.TabStop = false;
            this.groupBoxUtility.Text = "Utility";
            this.groupBoxUtility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxUtility.Name = "groupBoxUtility";
            this.groupBoxUtility.Controls.Add(this.tableLayoutPanelUtility);
            // 
            // tableLayoutPanelPairing
            // 
            this.tableLayoutPanelPairing.AutoSize = true;
            this.tableLayoutPanelPairing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPairing.ColumnCount = 1;
            this.tableLayoutPanelPairing.RowCount = 3;
            this.tableLayoutPanelPairing.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelPairing.Name = "tableLayoutPanelPairing";
            this.tableLayoutPanelPairing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPairing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPairing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPairing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPairing.Controls.Add(this.groupBoxPairingMechanism, 0, 0);
            this.tableLayoutPanelPairing.Controls.Add(this.groupBoxDistancePairing, 0, 1);
            this.tableLayoutPanelPairing.Controls.Add(this.groupBoxUtility, 0, 2);
            this.tableLayoutPanelPairing.Location = new System.Drawing.Point(9, 12);
            // 
            // tabPageAtomsPairing
            // 
            this.tabPageAtomsPairing.Padding = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.tabPageAtomsPairing.Text = "Atoms Pairing";
            this.tabPageAtomsPairing.UseVisualStyleBackColor = true;
            this.tabPageAtomsPairing.Name = "tabPageAtomsPairing";
            this.tabPageAtomsPairing.Controls.Add(this.tableLayoutPanelPairing);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Controls.Add(this.tabPageCalculation);
            this.tabControlMain.Controls.Add(this.tabPageThermalExpansion);
            this.tabControlMain.Controls.Add(this.tabPageImportFilter);
            this.tabControlMain.Controls.Add(this.tabPageMolecularTopology);
            this.tabControlMain.Controls.Add(this.tabPageAtomsPairing);
            // 
            // okCancelControl1
            // 
            this.okCancelControl1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.okCancelControl1.AutoSize = true;
            this.okCancelControl1.Name = "okCancelControl1";
            this.okCancelControl1.OkClick += new System.EventHandler(this.OkCancelControl1_OkClick);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Controls.Add(this.tabControlMain, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.okCancelControl1, 0, 1);
            // 
            // CheckCifDftSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 455);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Name = "CheckCifDftSetupForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup checkCIF-DFT";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabControlMain.PerformLayout();
            this.tabPageAtomsPairing.ResumeLayout(false);
            this.tabPageAtomsPairing.PerformLayout();
            this.tableLayoutPanelPairing.ResumeLayout(false);
            this.tableLayoutPanelPairing.PerformLayout();
            this.groupBoxUtility.ResumeLayout(false);
            this.groupBoxUtility.PerformLayout();
            this.tableLayoutPanelUtility.ResumeLayout(false);
            this.tableLayoutPanelUtility.PerformLayout();
            this.groupBoxDistancePairing.ResumeLayout(false);
            this.groupBoxDistancePairing.PerformLayout();
            this.tableLayoutPanelDistancePairing.ResumeLayout(false);
            this.tableLayoutPanelDistancePairing.PerformLayout();
            this.groupBoxPairingMechanism.ResumeLayout(false);
            this.groupBoxPairingMechanism.PerformLayout();
            this.tableLayoutPanelPairingMechanism.ResumeLayout(false);
            this.tableLayoutPanelPairingMechanism.PerformLayout();
            this.tabPageMolecularTopology.ResumeLayout(false);
            this.tabPageMolecularTopology.PerformLayout();
            this.tableLayoutPanelMolecularTopology.ResumeLayout(false);
            this.tableLayoutPanelMolecularTopology.PerformLayout();
            this.groupBoxCovalentRadii.ResumeLayout(false);
            this.groupBoxCovalentRadii.PerformLayout();
            this.tableLayoutPanelCovalentRadii.ResumeLayout(false);
            this.tableLayoutPanelCovalentRadii.PerformLayout();
            this.groupBoxBondDetection.ResumeLayout(false);
            this.groupBoxBondDetection.PerformLayout();
            this.tableLayoutPanelBondDetection.ResumeLayout(false);
            this.tableLayoutPanelBondDetection.PerformLayout();
            this.tabPageImportFilter.ResumeLayout(false);
            this.tabPageImportFilter.PerformLayout();
            this.groupBoxAtomicPositions.ResumeLayout(false);
            this.groupBoxAtomicPositions.PerformLayout();
            this.tableLayoutPanelAtomicPositions.ResumeLayout(false);
            this.tableLayoutPanelAtomicPositions.PerformLayout();
            this.groupBoxPositionFilter.ResumeLayout(false);
            this.groupBoxPositionFilter.PerformLayout();
            this.tableLayoutPanelPositionFilter.ResumeLayout(false);
            this.tableLayoutPanelPositionFilter.PerformLayout();
            this.groupBoxLabelFilter.ResumeLayout(false);
            this.groupBoxLabelFilter.PerformLayout();
            this.tableLayoutPanelLabelFilter.ResumeLayout(false);
            this.tableLayoutPanelLabelFilter.PerformLayout();
            this.tabPageThermalExpansion.ResumeLayout(false);
            this.tabPageThermalExpansion.PerformLayout();
            this.groupBoxTemperature.ResumeLayout(false);
            this.groupBoxTemperature.PerformLayout();
            this.tableLayoutPanelTemperature.ResumeLayout(false);
            this.tableLayoutPanelTemperature.PerformLayout();
            this.groupBoxExpansionCoefficient.ResumeLayout(false);
            this.groupBoxExpansionCoefficient.PerformLayout();
            this.tableLayoutPanelCoefficients.ResumeLayout(false);
            this.tableLayoutPanelCoefficients.PerformLayout();
            this.tableLayoutPanelThermal.ResumeLayout(false);
            this.tableLayoutPanelThermal.PerformLayout();
            this.tabPageCalculation.ResumeLayout(false);
            this.tabPageCalculation.PerformLayout();
            this.groupBoxConfiguration.ResumeLayout(false);
            this.groupBoxConfiguration.PerformLayout();
            this.tableLayoutPanelConfiguration.ResumeLayout(false);
            this.tableLayoutPanelConfiguration.PerformLayout();
            this.groupBoxDefaultProgram.ResumeLayout(false);
            this.groupBoxDefaultProgram.PerformLayout();
            this.tableLayoutPanelDefaultProgram.ResumeLayout(false);
            this.tableLayoutPanelDefaultProgram.PerformLayout();
            this.tableLayoutPanelCalcSide.ResumeLayout(false);
            this.tableLayoutPanelCalcSide.PerformLayout();
            this.tabPagePreviewGulp.ResumeLayout(false);
            this.tabPagePreviewGulp.PerformLayout();
            this.tabPagePreviewCastep.ResumeLayout(false);
            this.tabPagePreviewCastep.PerformLayout();
            this.tabPagePreviewQe.ResumeLayout(false);
            this.tabPagePreviewQe.PerformLayout();
            this.tabControlPreview.ResumeLayout(false);
            this.tabControlPreview.PerformLayout();
            this.tableLayoutPanelCalculation.ResumeLayout(false);
            this.tableLayoutPanelCalculation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
