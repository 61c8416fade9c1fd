using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Serves as a container for parsed CIF data, organizing content by data block. 
    /// Enables efficient access to header metadata, tag-value pairs, and loop structures (tag-value matrices).
    /// </summary>
    internal class CifDataBlock
    {
        public string Name { get; }
        /// <summary>
        /// Items keep file order, which CifStructureParser relies on to let the first occurrence of
        /// a tag win.
        /// </summary>
        public List<CifDataItem> Items { get; } = new();
        public CifDataBlock(string name)
        {
            Name = name;
        }

    }


}
