using System.Windows.Forms;

namespace checkCIF_DFT
{
    static class SettingsPanelSizeHelper
    {
        /// <summary>
        /// Moves the splitter so Panel2 gets the settings' preferred width.
        /// </summary>
        public static void FitPanel2(SplitContainer splitContainer, Control settings)
        {
            int preferredWidth = settings.GetPreferredSize(System.Drawing.Size.Empty).Width;
            // Reserve the right splitter so the settings panel does not scroll horizontally.
            int availableForPanel2 = splitContainer.Width - splitContainer.SplitterWidth
                - preferredWidth;

            // The splitter stays put when Panel1 would shrink to its minimum or below.
            if (availableForPanel2 > splitContainer.Panel1MinSize)
            {
                splitContainer.SplitterDistance = availableForPanel2;
            }
        }
    }
}
