/*
 * Builds the CASTEP setup dialog, which edits a caller's CastepConfig in place. The constructor
 * fills the template editor, the parallelism control and the DFT option control from the config,
 * and the OK handler saves the template if it was modified, then writes the control values back.
 * KeyPreview lets the form see Ctrl+S first, so the template can be saved at any time. Only the OK
 * path writes to the config, so closing the dialog any other way leaves it unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public partial class CastepSettingsForm : Form
    {
        /// <summary>
        /// Comes from the caller and is changed in place on OK, so the caller reads the new values
        /// through its own reference.
        /// </summary>
        private readonly CastepConfig config;
        private TemplateDocument template;
        /// <summary>
        /// Set on the first activation so focus is cleared only once; later activations keep
        /// whatever control the user focused.
        /// </summary>
        private bool formFirstActived;

        public CastepSettingsForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before they are
        /// read or filled here.
        /// </summary>
        public CastepSettingsForm(CastepConfig config) : this()
        {
            this.config = config;

            // Enter and Escape on the form map to the OK and Cancel buttons.
            this.AcceptButton = this.okCancelControl1.OkButton;
            this.CancelButton = this.okCancelControl1.CancelButton;

            this.SetInitialControlValues();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SettingsPanelSizeHelper.FitPanel2(this.splitContainer1, this.tableLayoutPanelSettings);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (!this.formFirstActived)
            {
                // This prevents the text in RealTextBox being initially selected.
                this.ActiveControl = null;

                this.formFirstActived = true;
            }
        }

        /// <summary>
        /// 表示する各コントロールのデフォルト値を設定します。
        /// </summary>
        private void SetInitialControlValues()
        {
            this.SetInitialTemplate();
            this.SetInitialParallelism();
            this.SetInitialDftAddit();
        }

        /// <summary>
        /// 入力テンプレートを表示／編集するコントロールを初期化します。
        /// </summary>
        private void SetInitialTemplate()
        {
            this.template = new TemplateDocument(
                this.richTextBoxEdit,
                this.textBoxTemplate,
                this.config.PathInputTemplate,
                @"Configuration/Calculators_calculation_setup/CASTEP");
            this.templateEditorBar1.Document = this.template;
        }

        /// <summary>
        /// 並列処理のパラメータを表示するコントロールを初期化します。
        /// </summary>
        private void SetInitialParallelism()
        {
            var maxThreads = Environment.ProcessorCount;
            // Saved counts are capped at the processor count: OmpNumThreads 16 on an 8-processor
            // machine shows 8, and smaller values pass through unchanged.
            var ompThreads = Math.Min(this.config.OmpNumThreads, maxThreads);
            var mpiProcs = Math.Min(this.config.MpiNumProcesses, maxThreads);

            this.parallelismControl1.SetValues(ompThreads, mpiProcs, maxThreads);
        }

        /// <summary>
        /// Dft付加機能のパラメータを表示するコントロールを初期化します。
        /// </summary>
        private void SetInitialDftAddit()
        {
            // Any mode other than Dryrun shows unchecked, and SetValues then writes Fullrun back.
            this.dftAdditControl1.Dryrun = this.config.CalculationMode == CalculationMode.Dryrun;
            this.dftAdditControl1.ConvertToPrimitive = this.config.AutoConvertCentToPrim;
        }

        private void CastepSettingsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                this.templateEditorBar1.Save();
                // Keeps the S keystroke from reaching the focused control, such as the template
                // editor.
                e.SuppressKeyPress = true;
            }
        }

        private void OkCancelControl1_OkClick(object sender, EventArgs e)
        {
            // Saves before SetValues so StoredPath is read after any save has happened.
            this.template.SaveIfModified();
            this.SetValues();
        }

        /// <summary>
        /// 各コントロールから設定値を取得し、設定クラスに反映します。
        /// </summary>
        private void SetValues()
        {
            int mpi, omp;

            // GetValues returns omp first and mpi second, the reverse of the declaration order
            // above.
            this.parallelismControl1.GetValues(out omp, out mpi);
            this.config.PathInputTemplate = this.template.StoredPath;
            this.config.OmpNumThreads = omp;
            this.config.MpiNumProcesses = mpi;
            this.config.CalculationMode = this.dftAdditControl1.Dryrun ? CalculationMode.Dryrun : CalculationMode.Fullrun;
            this.config.AutoConvertCentToPrim = this.dftAdditControl1.ConvertToPrimitive;
        }
    }
}
