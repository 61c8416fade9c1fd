namespace checkCIF_DFT
{
    // Enums of the 3D view. Those stored in the XML configuration are public.

    public enum StructureModel { Input, Output }

    /// <summary>
    /// The order follows the items of the picking combo box; Disabled is the same value as None.
    /// </summary>
    public enum PickingMode { None, PickAtoms, MeasureDistances, MeasureAngles, MeasureTorsions, Disabled = None }

    public enum DisplayMode { Regular, RadiusRestricted }

    public enum Direction { Up, Down, Left, Right }

    public enum ProjectionMode { Perspective, Orthographic }

    public enum StructureColoring { None, Active, Passive }

    public enum ColoringMode { Element, Model, CartDisp }

    public enum LabelMode { NoLabel, Symbol, Label, Name, Number, CartDisp }

    /// <summary>
    /// CrossedLines is the same value as Wireframe: crosses for unbonded atoms and line bonds.
    /// </summary>
    public enum MoleculeStyle { Wireframe, CappedSticks, BallAndStick, Spacefill, CrossedLines = Wireframe }

    public enum CellColorMode { Colored, Blank }
}
