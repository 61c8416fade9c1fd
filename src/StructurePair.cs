/*
 * Holds an input and an output structure together; both references are fixed at construction.
 */
namespace checkCIF_DFT
{
    class StructurePair
    {
        public Structure Input { get; }
        public Structure Output { get; }

        public StructurePair(Structure input, Structure output)
        {
            Input = input;
            Output = output;
        }
    }
}
