/*
 * Holds one CIF data item as a list of tag tokens plus rows of value tokens, one column per tag.
 * Lookups scan the tags until BuildTagIndexPairs caches a case-insensitive tag-to-column map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace checkCIF_DFT
{
    internal class CifDataItem
    {
        Dictionary<string, int>? tagIndexPairs;
        public List<CifToken> Tags { get; set; }
        public List<CifToken[]> ValueRows { get; set; }

        public bool ContainsTag(string tag)
        {
            if (tagIndexPairs != null)
                return tagIndexPairs.ContainsKey(tag);

            return Tags.Exists(t => t.value == tag);
        }

        public void BuildTagIndexPairs()
        {
            tagIndexPairs = new(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < Tags.Count; i++)
            {
                // Add throws on a tag repeated in any case, such as _cell_length_a and
                // _CELL_LENGTH_A.
                tagIndexPairs.Add(Tags[i].value, i);
            }
        }

        public bool TryGetValue(int rowIndex, string keyword, out CifToken token)
        {
            token = default;
            if (ValueRows.Count <= rowIndex)
                return false;

            if (tagIndexPairs != null)
            {
                if (tagIndexPairs.TryGetValue(keyword, out var valIndex)
                    && ValueRows[rowIndex].Length > valIndex)
                {
                    token = ValueRows[rowIndex][valIndex];
                    return true;
                }
                return false;
            }

            // Without the index the keyword is ignored and column 0 is returned, which suits items
            // holding a single tag.
            if (ValueRows[rowIndex].Length > 0)
            {
                token = ValueRows[rowIndex][0];
                return true;
            }
            return false;
        }
    }
}
