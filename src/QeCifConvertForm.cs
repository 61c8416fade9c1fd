/*
 * Collects an original CIF path and a Quantum ESPRESSO output path. The browse buttons only fill
 * the text boxes; the convert button cleans and checks both, exposes them through PathCif and
 * PathOut, and returns OK only when neither is blank.
 */
using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public partial class QeCifConvertForm : Form
    {
        /// <summary>
        /// Set again on every convert click, so read these after the dialog returns OK; after a
        /// rejected click either may be null.
        /// </summary>
        public string PathCif { get; private set; }
        public string PathOut { get; private set; }

        public QeCifConvertForm()
        {
            InitializeComponent();
        }

        private void ButtonSelectFileCif_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "CIF|*.cif";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxPathCif.Text = dialog.FileName;
                }
            }
        }

        private void ButtonSelectFileOut_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "OUT|*.out";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBoxPathOut.Text = dialog.FileName;
                }
            }
        }

        private void ButtonConvert_Click(object sender, EventArgs e)
        {
            this.PathCif = ToPath(textBoxPathCif.Text);
            this.PathOut = ToPath(textBoxPathOut.Text);

            string message = null;
            if (this.PathCif == null)
            {
                // message starts null, and += on a null string yields just the appended text, so
                // both errors can stack in one box.
                message += "No original CIF file is loaded!\n";
            }
            if (this.PathOut == null)
            {
                message += "No Quantum ESPRESSO output file is loaded!\n";
            }
            if (message != null)
            {
                MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // On a form shown with ShowDialog, setting DialogResult closes it and returns OK to
            // the caller.
            DialogResult = DialogResult.OK;
        }

        private static string ToPath(string text)
        {
            // Whitespace is trimmed before quotes, so `  "C:\a b.cif"  ` becomes `C:\a b.cif`.
            string path = text.Trim().Trim('\"');
            // Blank or quote-only input becomes null, which the caller treats as no file.
            if (path.Length == 0) return null;
            return path;
        }
    }
}
