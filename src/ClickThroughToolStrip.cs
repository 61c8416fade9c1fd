/*
 * Lets a mouse press that activates the tool strip's window also reach the strip's items, instead
 * of only activating the window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ToolStrip))]
    public class ClickThroughToolStrip : ToolStrip
    {
        private const int WmMouseActivate = 0x21;
        private const int MaActivateAndEat = 2;
        private const int MaActivate = 1;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // The base handler answers first, and only its activate-and-discard reply is changed
            // to plain activation.
            if (m.Msg == WmMouseActivate && m.Result == (System.IntPtr)MaActivateAndEat)
                m.Result = (System.IntPtr)MaActivate;
        }
    }
}
