using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// What the main window keeps for one queued CASTEP job: its tree node, the settings at queue
    /// time, the last status and the job state window while it shows this job.
    /// </summary>
    internal class CastepJobDisplayEntry
    {
        public TreeNode TreeNode { get; }
        public CastepConfig CastepConfig { get; }
        public CastepStatusInfo LastStatus { get; set; }
        public TextForm TextForm { get; set; }

        public CastepJobDisplayEntry(TreeNode treeNode, CastepConfig castepConfig)
        {
            TreeNode = treeNode;
            CastepConfig = castepConfig;
        }
    }
}
