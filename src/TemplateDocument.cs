/*
 * Binds a RichTextBox editor and a name box to one .tpl template file on disk. The constructor
 * turns the stored path into a full one, shows its file name and loads the text. Open and SaveAs
 * pick a new file through dialogs, while Save writes back to FullPath. The editor's Modified flag
 * marks unsaved edits and is cleared only after a successful read or write. Failures are shown in
 * a message box and returned as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    class TemplateDocument
    {
        /// <summary>
        /// Keyed by the normalized default directory, so all documents sharing a default folder
        /// also share the last folder chosen in Open.
        /// </summary>
        static readonly Dictionary<string, string> LastDirectories = new Dictionary<string, string>();

        readonly RichTextBox textBox;
        readonly TextBox nameTextBox;
        readonly string defaultDirectory;

        public RichTextBox TextBox => textBox;
        public string StoredPath => TemplatePathHelper.ToStoredPath(FullPath);
        public string FullPath { get; private set; }

        public TemplateDocument(RichTextBox textBox, TextBox nameTextBox, string storedPath, string defaultDirectory)
        {
            this.textBox = textBox;
            this.nameTextBox = nameTextBox;
            // Normalized so that different spellings of the same folder map to one dictionary key.
            this.defaultDirectory = Path.GetFullPath(defaultDirectory);

            RichTextBoxEditHelper.AttachContextMenu(this.textBox);
            this.textBox.PreviewKeyDown += TextBox_PreviewKeyDown;

            // The path is set before loading, so even when the read fails the name box shows the
            // file and Save targets it.
            SetPath(TemplatePathHelper.ToFullPath(storedPath));
            Load(FullPath);
        }

        public void Open()
        {
            string path;

            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "TPL|*.tpl";
                dialog.InitialDirectory = GetInitialDirectory();

                if (dialog.ShowDialog() == DialogResult.OK)
                    path = dialog.FileName;
                else
                    return;
            }

            // The comparison is case-sensitive, so a name such as 'a.TPL' is rejected.
            if (Path.GetExtension(path) != ".tpl")
            {
                ShowError("Invalid file!");
                return;
            }

            LastDirectories[defaultDirectory] = Path.GetDirectoryName(path);

            // The document switches to the new path only once its text has been read.
            if (Load(path))
                SetPath(path);
        }

        public void Save()
        {
            if (Write(FullPath))
                textBox.Modified = false;
        }

        public void SaveIfModified()
        {
            if (textBox.Modified)
                Save();
        }

        public void SaveAs()
        {
            string path;

            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "TPL|*.tpl";
                dialog.InitialDirectory = GetInitialDirectory();
                // Prefills the current file name; the folder still comes from GetInitialDirectory.
                dialog.FileName = Path.GetFileName(FullPath);

                if (dialog.ShowDialog() == DialogResult.OK)
                    path = dialog.FileName;
                else
                    return;
            }

            if (!Write(path))
                return;

            SetPath(path);
            // Rereading the written file makes the editor show exactly what was stored and clears
            // Modified.
            Load(FullPath);
        }

        bool Load(string path)
        {
            string[] lines;

            try
            {
                lines = File.ReadAllLines(path);
            }
            catch
            {
                ShowError("Unable to load template file!");
                return false;
            }

            textBox.Lines = lines;
            textBox.Modified = false;
            return true;
        }

        bool Write(string path)
        {
            try
            {
                FileExportHelper.CreateFile(path, LineBreak.LF, textBox.Lines);
            }
            catch (Exception e)
            {
                ShowError("Unable to save file at '" + path + "'!\n" + e.Message);
                return false;
            }

            return true;
        }

        void SetPath(string fullPath)
        {
            FullPath = fullPath;
            nameTextBox.Text = Path.GetFileName(fullPath);
        }

        string GetInitialDirectory()
        {
            string lastDirectory;
            if (LastDirectories.TryGetValue(defaultDirectory, out lastDirectory))
                return lastDirectory;
            return defaultDirectory;
        }

        static void ShowError(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Marking Return as an input key lets the editor receive it instead of the form treating
        /// it as a dialog key; read-only editors leave it to the form.
        /// </summary>
        void TextBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !textBox.ReadOnly)
                e.IsInputKey = true;
        }
    }
}
