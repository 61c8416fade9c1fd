// Stand-in for the NuGet package Microsoft.WindowsAPICodePack (Dialogs), which the registry here
// does not serve: the folder picker this program calls, done with the Windows Forms folder dialog.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class CommonOpenFileDialog : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        /// <summary>
        /// Only folder picking is done here.
        /// </summary>
        public bool IsFolderPicker { get; set; }

        public string InitialDirectory { get; set; }

        public string Title { get; set; }

        public string FileName => dialog.SelectedPath;

        public CommonFileDialogResult ShowDialog()
        {
            dialog.Description = Title;
            if (!string.IsNullOrEmpty(InitialDirectory)) dialog.SelectedPath = InitialDirectory;
            return dialog.ShowDialog() == DialogResult.OK ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
