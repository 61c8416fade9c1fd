using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// What the main window keeps for one project's comparison: its tree node and the results
    /// window while it is open.
    /// </summary>
    internal class ComparisonDisplayEntry
    {
        public TreeNode TreeNode { get; }
        public TextForm TextForm { get; set; }

        public ComparisonDisplayEntry(TreeNode treeNode)
        {
            TreeNode = treeNode;
        }
    }
}
