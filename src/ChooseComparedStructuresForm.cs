using System;
using System.Windows.Forms;

#if !checkCIF_DFT_CMDLINE
namespace checkCIF_DFT
{
    public partial class ChooseComparedStructuresForm : Form
    {
        public string PathOrig { get; private set; }
        public string PathOptim { get; private set; }

        public ChooseComparedStructuresForm()
        {
            InitializeComponent();
        }

        private void ButtonSelectFileOrig_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CIF|*.cif";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    textBoxPathOrig.Text = openFileDialog.FileName;
            }
        }

        private void ButtonSelectFileOptim_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CIF|*.cif";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    textBoxPathOptim.Text = openFileDialog.FileName;
            }
        }

        private void ButtonCompare_Click(object sender, EventArgs e)
        {
            PathOrig = ToPath(textBoxPathOrig.Text);
            PathOptim = ToPath(textBoxPathOptim.Text);

            string errorMessage = null;

            if (PathOrig == null)
                errorMessage += "No original CIF file is loaded!\n";

            if (PathOptim == null)
                errorMessage += "No optimized CIF file is loaded!\n";

            if (errorMessage != null)
            {
                MessageBox.Show(errorMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
        }

        static string ToPath(string text)
        {
            return text.Trim().Trim('"') is string path && path.Length > 0 ? path : null;
        }
    }
}
#endif // !checkCIF_DFT_CMDLINE
