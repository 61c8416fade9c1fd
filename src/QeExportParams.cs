/*
 * Carries the save and pseudopotential directories written into the QE &CONTROL block, plus a
 * CopyPseudo flag.
 */
namespace checkCIF_DFT
{
    public class QeExportParams
    {
        public string DirSave { get; set; }
        public string DirPseudo { get; set; }
        public bool CopyPseudo { get; set; }

        public QeExportParams(string dirSave, string dirPseudo, bool copyPseudo)
        {
            DirSave = dirSave;
            DirPseudo = dirPseudo;
            CopyPseudo = copyPseudo;
        }
    }
}
