/*
 * Groups the scene, render and dual-structure display settings, each created with its own
 * defaults.
 */
namespace checkCIF_DFT
{
    public class VisualConfig
    {
        public SceneConfig SceneConfig { get; set; } = new SceneConfig();

        public RenderConfig RenderConfig { get; set; } = new RenderConfig();

        public DualStructureConfig DualStructureConfig { get; set; } = new DualStructureConfig();
    }
}
