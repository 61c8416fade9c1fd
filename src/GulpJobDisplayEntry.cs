using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// What the main window keeps for one queued GULP job: its tree node, the settings at queue
    /// time, the last status and the job state window while it shows this job.
    /// </summary>
    internal class GulpJobDisplayEntry
    {
        public TreeNode TreeNode { get; }
        public GulpConfig GulpConfig { get; }
        public GulpStatusInfo LastStatus { get; set; }
        public TextForm TextForm { get; set; }

        public GulpJobDisplayEntry(TreeNode treeNode, GulpConfig gulpConfig)
        {
            TreeNode = treeNode;
            GulpConfig = gulpConfig;
        }
    }
}
