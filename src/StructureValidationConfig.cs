/*
 * Wraps the atom filter settings used when validating a structure.
 */
namespace checkCIF_DFT
{
    public class StructureValidationConfig
    {
        public AtomsFilterConfig AtomsFilterConfig { get; set; } = new AtomsFilterConfig();
    }
}
