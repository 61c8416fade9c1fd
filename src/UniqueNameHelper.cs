using System.Collections.Generic;

namespace checkCIF_DFT
{
    internal static class UniqueNameHelper
    {
        /// <summary>
        /// A free name is returned unchanged; a taken one gets the lowest free suffix "_2", "_3", ...
        /// </summary>
        public static string GetUniqueName(string name, IEnumerable<string> existing)
        {
            var taken = new HashSet<string>(existing);
            string unique = name;
            for (int number = 2; taken.Contains(unique); number++)
            {
                unique = name + "_" + number;
            }
            return unique;
        }
    }
}
