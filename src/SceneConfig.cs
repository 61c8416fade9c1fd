/*
 * Scene switches, all on by default, and a lattice size starting at 1x1x1.
 */
namespace checkCIF_DFT
{
    public class SceneConfig
    {
        public bool ShowCell { get; set; } = true;

        public bool ShowPacking { get; set; } = true;

        public bool ShowHydrogenAtoms { get; set; } = true;

        public LatticeSize LatticeSize { get; set; } = LatticeSize.Get1x1x1();
    }
}
