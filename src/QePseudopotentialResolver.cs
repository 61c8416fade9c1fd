/*
 * Maps each species to a pseudopotential file name from the shared database. In the stored stem,
 * '*' is replaced by the requested pseudopotential and "$fct" by the functional.
 */
using System;
using System.Collections.Generic;

namespace checkCIF_DFT
{
    internal class QePseudopotentialResolver
    {
        public string[] GeneratePseudopotentials(List<string> atomicSpecies, string functional, string pseudopotential)
        {
            //Ensure database is loaded
            EnsureDatabaseInitialized();
            
            List<string> missingSpecies = new List<string>();
            // Positions match atomicSpecies, so entry i belongs to species i.
            string[] pseudoList = new string[atomicSpecies.Count];
            
            for (int i = 0; i < atomicSpecies.Count; i++)
            {
                //Get the conventional element symbol for database lookup
                string chemicalSymbol = ElementProperties.GetChemicalSymbol(atomicSpecies[i]);
                
                // Missing species are collected rather than thrown one at a time, so the exception
                // names all of them.
                if (!QePseudopotentialDatabase.Pseudopotentials.TryGetValue(chemicalSymbol, out string filename))
                {
                    missingSpecies.Add(atomicSpecies[i]);
                    continue;
                }
                
                // Example: stem "Si.$fct-n-*" with functional "pbe" and pseudopotential "kjpaw"
                // gives "Si.pbe-n-kjpaw.UPF".
                pseudoList[i] = filename.Replace("*", pseudopotential).Replace("$fct", functional) + ".UPF";
            }
            
            //Check if any species are missing
            if (missingSpecies.Count > 0)
            {
                throw new PseudoMissingException(missingSpecies.ToArray());
            }
            
            return pseudoList;
        }
        
        private static void EnsureDatabaseInitialized()
        {
            //If not already loaded
            QePseudopotentialDatabase.Initialize();
        }
    }
}
