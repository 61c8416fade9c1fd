/*
 * Collects three file paths for a CIF conversion: the original CIF, a CASTEP input CELL and an
 * output CELL. Each path is typed in or picked with a file dialog. Convert normalizes all three
 * boxes, reports every empty one in a single error box, and otherwise sets DialogResult to OK. The
 * caller then reads the three path properties.
 */
using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public partial class CastepCifConvertForm : Form
    {
        /// <summary>
        /// Set only by ButtonConvert_Click, and null when the matching box held nothing but blanks
        /// or quotes.
        /// </summary>
        public string PathCif { get; private set; }

        public string PathInCell { get; private set; }

        public string PathOutCell { get; private set; }

        #region Constructors

        public CastepCifConvertForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Cancelling the dialog leaves the text box unchanged.
        /// </summary>
        private void ButtonSelectFileCif_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "CIF|*.cif" })
            {
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;
                textBoxPathCif.Text = ofd.FileName;
            }
        }

        private void ButtonSelectFileCellIn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "CELL|*.cell" })
            {
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;
                textBoxPathInCell.Text = ofd.FileName;
            }
        }

        private void ButtonSelectFileCellOut_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "CELL|*.cell" })
            {
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;
                textBoxPathOutCell.Text = ofd.FileName;
            }
        }

        private void ButtonConvert_Click(object sender, EventArgs e)
        {
            PathCif = ToPath(textBoxPathCif.Text);
            PathInCell = ToPath(textBoxPathInCell.Text);
            PathOutCell = ToPath(textBoxPathOutCell.Text);

            // Adding a string to null yields that string, so message stays null only if all three
            // paths are present.
            string message = null;
            if (PathCif == null)
                message += "No original CIF file is loaded!\n";
            if (PathInCell == null)
                message += "No input CELL file is loaded!\n";
            if (PathOutCell == null)
                message += "No output CELL file is loaded!\n";
            if (message != null)
            {
                MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // When the form is shown modally, this closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Whitespace is trimmed first, then quotes, so ` "x.cif" ` gives x.cif; an empty result
        /// becomes null.
        /// </summary>
        private static string ToPath(string text)
        {
            string path = text.Trim().Trim('\"');
            return path.Length > 0 ? path : null;
        }

        #endregion
    }
}
