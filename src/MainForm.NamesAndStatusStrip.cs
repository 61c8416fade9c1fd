/*
 * Holds names the main form shares: context-menu item identifiers, combinable project-state flags,
 * tree node kinds and fixed status-bar messages. Also holds helpers that show, advance and hide
 * the status-strip progress bar and set its text.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Numerics;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public partial class MainForm : Form
    {
        enum ContextMenuItemName
        {
            addOptimStruc, removeOptimStruc, removeProj, renameProj, openFileLoc, editStruc, stopProcess
        };
        /// <summary>
        /// The values are powers of two, so states combine bitwise; for example InputLoaded |
        /// ProcessRuns is 5, and None means no bit is set.
        /// </summary>
        [Flags]
        public enum ProjectState
        {
            None        = 0,
            InputLoaded = 1,
            OutputLoaded= 2,
            ProcessRuns = 4,
        };
        enum TreeNodeCodeName
        {
            input, output, jobState, comparison
        };
        static class StatusStripText
        {
            public const string
                Ready                       = "Ready",
                LoadingStructures           = "Loading structures...",
                CreatingVisualization       = "Creating visualization...",
                UpdatingTreeView            = "Updating tree view...",
                CreatingComparisonTable     = "Creating comparison table...",
                ConvertingCastepOutput      = "Converting CASTEP output...",
                ConvertingQeOutput          = "Converting Quantum ESPRESSO output...",
                GeneratingCastepInput       = "Generating CASTEP input...",
                GeneratingQeInput           = "Generating Quantum ESPRESSO input...",
                GeneratingGulpInput         = "Generating GULP input...";
        }

        /// <summary>
        /// Value is reset to 0 on each call, so later values passed to UpdateProgressBar should lie
        /// between 0 and this maximum; a progress bar throws for values outside its range.
        /// </summary>
        void ShowProgressBar(int maximum)
        {
            toolStripProgressBar.Visible = true;
            toolStripProgressBar.Maximum = maximum;
            toolStripProgressBar.Value = 0;
        }
        void UpdateProgressBar(int value)
        {
            toolStripProgressBar.Value = value;
        }
        void HideProgressBar()
        {
            toolStripProgressBar.Visible = false;
        }
        void SetStatusStripText(string text)
        {
            toolStripStatusLabel.Text = text;
            statusStrip.Refresh();      // To update status strip immediately if a lengthy operation follows.
        }
    }
}
