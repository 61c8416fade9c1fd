using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// What the main window keeps for one queued QE job: its tree node, the settings at queue
    /// time, the last status and the job state window while it shows this job.
    /// </summary>
    internal class QeJobDisplayEntry
    {
        public TreeNode TreeNode { get; }
        public QeConfig QeConfig { get; }
        public QeStatusInfo LastStatus { get; set; }
        public TextForm TextForm { get; set; }

        public QeJobDisplayEntry(TreeNode treeNode, QeConfig qeConfig)
        {
            TreeNode = treeNode;
            QeConfig = qeConfig;
        }
    }
}
