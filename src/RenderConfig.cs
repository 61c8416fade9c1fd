namespace checkCIF_DFT
{
    /// <summary>
    /// Drawing defaults: symbol labels, ball-and-stick style, the default coloring mode, and size
    /// factors of 0.5, 1.5 and 0.1.
    /// </summary>
    public class RenderConfig
    {
        public LabelMode LabelMode { get; set; } = LabelMode.Symbol;

        public MoleculeStyle MoleculeStyle { get; set; } = MoleculeStyle.BallAndStick;

        public ColoringMode ColoringMode { get; set; }

        public float BallCovRadMult { get; set; } = 0.5f;

        public float SpacefillCovRadMult { get; set; } = 1.5f;

        public float BondCylinderRad { get; set; } = 0.1f;
    }
}
