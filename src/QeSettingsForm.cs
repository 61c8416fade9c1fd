/*
 * Builds the Quantum ESPRESSO setup dialog, which edits a caller's QeConfig in place. The
 * constructor loads the template editor, the parallelism control and the DFT option control from
 * the config, and the OK handler saves a modified template before copying the control values back.
 * With KeyPreview on, Ctrl+S reaches the form first and saves the template whichever control has
 * focus. The config is written only on the OK path, so any other way of closing leaves it as it
 * was.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public partial class QeSettingsForm : Form
    {
        /// <summary>
        /// Owned by the caller and updated in place on OK, so no result object is returned.
        /// </summary>
        private readonly QeConfig config;
        private TemplateDocument template;
        /// <summary>
        /// Guards the focus reset so it happens on the first activation only, not each time the
        /// form regains focus.
        /// </summary>
        private bool formFirstActived;

        public QeSettingsForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the controls it creates exist before the
        /// config is copied into them.
        /// </summary>
        public QeSettingsForm(QeConfig config) : this()
        {
            this.config = config;

            // Enter and Escape on the form act as OK and Cancel.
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
        /// PWinputテンプレートを表示／編集するコントロールを初期化します。
        /// </summary>
        private void SetInitialTemplate()
        {
            this.template = new TemplateDocument(
                this.richTextBoxEdit,
                this.textBoxTemplate,
                this.config.PathInputTemplate,
                @"Configuration/Calculators_calculation_setup/QE");
            this.templateEditorBar1.Document = this.template;
        }

        /// <summary>
        /// 並列処理のパラメータを表示するコントロールを初期化します。
        /// </summary>
        private void SetInitialParallelism()
        {
            var maxThreads = Environment.ProcessorCount;
            // Values above the processor count are clamped, e.g. MpiNumProcesses 12 on a
            // 4-processor machine shows 4.
            var ompThreads = Math.Min(this.config.OmpNumThreads, maxThreads);
            var mpiProcs = Math.Min(this.config.MpiNumProcesses, maxThreads);

            this.parallelismControl1.SetValues(ompThreads, mpiProcs, maxThreads);
        }

        /// <summary>
        /// Dft付加機能のパラメータを表示するコントロールを初期化します。
        /// </summary>
        private void SetInitialDftAddit()
        {
            // Only Dryrun checks the box; on OK an unchecked box is always written as Fullrun.
            this.dftAdditControl1.Dryrun = this.config.CalculationMode == CalculationMode.Dryrun;
            this.dftAdditControl1.ConvertToPrimitive = this.config.AutoConvertCentToPrim;
        }

        private void QeSettingsForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                this.templateEditorBar1.Save();
                // The S key is not passed on to the focused control, such as the template editor.
                e.SuppressKeyPress = true;
            }
        }

        private void OkCancelControl1_OkClick(object sender, EventArgs e)
        {
            // Saving first means StoredPath is read after any save.
            this.template.SaveIfModified();
            this.SetValues();
        }

        /// <summary>
        /// 各コントロールから設定値を取得し、設定クラスに反映します。
        /// </summary>
        private void SetValues()
        {
            int mpi, omp;
            // The out parameters come back as omp then mpi, opposite to how they are declared.
            this.parallelismControl1.GetValues(out omp, out mpi);
            this.config.PathInputTemplate = this.template.StoredPath;
            this.config.OmpNumThreads = omp;
            this.config.MpiNumProcesses = mpi;
            this.config.CalculationMode = this.dftAdditControl1.Dryrun ? CalculationMode.Dryrun : CalculationMode.Fullrun;
            this.config.AutoConvertCentToPrim = this.dftAdditControl1.ConvertToPrimitive;
        }
    }
}
