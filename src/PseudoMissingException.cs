using System;

namespace checkCIF_DFT
{
    /// <summary>
    /// Thrown when the pseudopotential list has no entry for some species. The message names
    /// them and is shown to the user.
    /// </summary>
    internal class PseudoMissingException : Exception
    {
        public PseudoMissingException(string[] missingSpecies)
            : base("The pseudopotential list (PseudopotentialDatabase/PseudopotentialList.txt) has no entry for: "
                + string.Join(", ", missingSpecies) + "!")
        {
        }
    }
}
