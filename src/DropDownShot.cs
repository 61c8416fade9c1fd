/*
 * Describes one drop-down screenshot: an output name, the tab page, frame and combo box paths, and
 * the text of the item to show. All five values are set by the constructor and cannot change
 * afterwards.
 */
namespace checkCIF_DFT
{
    internal sealed class DropDownShot
    {
        internal DropDownShot(
            string outputName,
            string tabPagePath,
            string framePath,
            string comboBoxPath,
            string itemText)
        {
            OutputName = outputName;
            TabPagePath = tabPagePath;
            FramePath = framePath;
            ComboBoxPath = comboBoxPath;
            ItemText = itemText;
        }

        internal string OutputName { get; private set; }
        internal string TabPagePath { get; private set; }
        internal string FramePath { get; private set; }
        internal string ComboBoxPath { get; private set; }
        internal string ItemText { get; private set; }
    }
}
