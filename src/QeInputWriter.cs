/*
 * Builds a Quantum ESPRESSO input file by streaming a template and rewriting its marker lines. The
 * structure is first turned into its primitive cell when the transform was applied, and its atoms
 * are symmetrized. Each template line is then dropped if it is a '#' comment, copied, or replaced
 * by generated control, system, cell, atom, species or k-point content. The branches are tried in
 * order, so a line matching an earlier marker never reaches a later one. The pseudopotential file
 * names chosen for ATOMIC_SPECIES come back through pseudoList.
 */
using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.IO;
using System.Linq;

namespace checkCIF_DFT
{
    internal class QeInputWriter
    {
        //Public constants:
        public const string Extension = ".in";


        //Public methods:
        public void WriteInput(StreamWriter writer, StructureD structure, CentToPrimTransform transform, 
            QeConfig config, QeExportParams exportParams, out string[] pseudoList)
        {
            // The conversion happens before anything is written, so nat, positions, cell vectors
            // and k-points all describe the primitive cell.
            if (transform.Applied)
            {
                var transformer = new CentToPrimTransformerD();
                structure = transformer.ApplyToPrimitive(structure, transform);
            }

            structure.SymmetrizeAtoms();

            
            var templatePath = config.PathInputTemplate;
            // Species are collected once, in order of first appearance. The same list sets ntyp
            // and drives ATOMIC_SPECIES, so the two always agree.
            var atomicSpecies = GetAtomicSpecies(structure.Atoms);
            // Stays null if the template has no ATOMIC_SPECIES line, and pseudoList is then null
            // too.
            string[] pseudoInUse = null;

            //Read & modify input template content:
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(templatePath);
            }
            catch (Exception exc)
            {
                // The original exception is reduced to its message inside the new one, next to the
                // template path.
                throw new Exception($"Could not open QE input template file: {templatePath}\n{exc.Message}");
            }

            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    //Remove internal comments:
                    if (line.Trim().StartsWith(@"#")) continue;

                    //Replace special calculation mode-dependent entries in input template:
                    if (line.Contains("&CONTROL"))
                    {
                        // The generated pseudo_dir, outdir and prefix lines go right after the
                        // &CONTROL header, inside that namelist.
                        writer.WriteLine(line);
                        WriteControlParams(writer, exportParams.DirSave, exportParams.DirPseudo);
                    }
                    else if (line.Contains("nstep") && config.CalculationMode == CalculationMode.Dryrun)
                    {
                        // In dry-run mode, any template line containing "nstep" is replaced by
                        // nstep = 0, whatever value it held.
                        writer.WriteLine(@"  nstep = 0");
                    }
                    else if (line.Contains("&SYSTEM"))
                    {
                        writer.WriteLine(line);
                        // nat uses the atom count after any primitive conversion.
                        WriteSystemParams(writer, structure.Atoms.Count, atomicSpecies);
                    }
                    else if (line.Contains("ATOMIC_POSITIONS"))
                    {
                        // The template's own ATOMIC_POSITIONS line is replaced so that crystal
                        // (fractional) units match the CoordFract values written next.
                        writer.WriteLine(@"ATOMIC_POSITIONS crystal");
                        WriteAtomicPositions(writer, structure.Atoms);
                    }
                    else if (line.Contains("CELL_PARAMETERS"))
                    {
                        // The comment takes cell parameters from the possibly converted structure,
                        // while the matrix it prints comes from the transform.
                        InputFileCommentHelper.WriteCellComment(writer, structure.CellParameters, transform); //before cell params are written in input file!!!
                        writer.WriteLine(@"");
                        // The template's CELL_PARAMETERS line is discarded; vectors are always
                        // written in angstrom.
                        writer.WriteLine(@"CELL_PARAMETERS angstrom");
                        WriteCellVectors(writer, structure.CellMatrix);
                    }
                    else if (line.Contains("ATOMIC_SPECIES"))
                    {
                        //Write the pseudopotential (default or man selected) list:
                        writer.WriteLine(@"ATOMIC_SPECIES");
                        // The template line itself supplies the functional and pseudopotential
                        // keywords that WriteAtomicSpecies parses.
                        pseudoInUse = WriteAtomicSpecies(writer, line, atomicSpecies);
                    }
                    else if (line.Contains("kpoint_spacing"))
                    {
                        // The kpoint_spacing line is not copied; it becomes a K_POINTS automatic
                        // block sized from the cell.
                        WriteKPoints(writer, line, structure.CellMatrix);
                    }
                    else
                    {
                        writer.WriteLine(line);
                    }
                }
            }
            finally
            {
                reader?.Close();
            }

            // The list is assigned only after the whole template has been processed; an exception
            // anywhere earlier leaves the caller without it.
            pseudoList = pseudoInUse;
        }

        //Private methods:
        private void WriteControlParams(StreamWriter writer, string dirSave, string dirPseudo)
        {
            // Both paths are quoted, with backslashes turned into forward slashes, so C:\pp
            // becomes 'C:/pp'.
            writer.WriteLine(@"  pseudo_dir = '" + PathHelper.TransformToUnixPath(dirPseudo) + @"'");
            writer.WriteLine(@"  outdir = '" + PathHelper.TransformToUnixPath(dirSave) + @"'");
            writer.WriteLine(@"  prefix = 'aiida'");
        }

        private void WriteSystemParams(StreamWriter writer, int atomCount, List<string> atomicSpecies)
        {
            // ibrav = 0 makes QE take the lattice from CELL_PARAMETERS instead of a Bravais
            // lattice index.
            WriteSymmetryIbrav0(writer);
            writer.WriteLine($@"  nat = {atomCount}");
            writer.WriteLine($@"  ntyp = {atomicSpecies.Count}");
        }

        private void WriteSymmetryIbrav0(StreamWriter writer)
        {
            writer.WriteLine(@"  ibrav = 0");
        }

        private void WriteAtomicPositions(StreamWriter writer, List<AtomD> atoms)
        {
            for (int i = 0; i < atoms.Count; i++)
            {
                // Each line is a symbol left-aligned in 2 columns followed by three fractional
                // coordinates with 15 decimals. The 19- and 20-wide fields keep at least one space
                // before a negative coordinate.
                writer.WriteLine($@"  {atoms[i].Symbol,-2}{atoms[i].CoordFract.X,19:F15}{atoms[i].CoordFract.Y,20:F15}{atoms[i].CoordFract.Z,20:F15}");
            }
        }

        private void WriteCellVectors(StreamWriter writer, Matrix4x4 cellMatrix)
        {
            writer.WriteLine($@"{cellMatrix.M11,24:F15}{cellMatrix.M12,24:F15}{cellMatrix.M13,24:F15}");
            writer.WriteLine($@"{cellMatrix.M21,24:F15}{cellMatrix.M22,24:F15}{cellMatrix.M23,24:F15}");
            writer.WriteLine($@"{cellMatrix.M31,24:F15}{cellMatrix.M32,24:F15}{cellMatrix.M33,24:F15}");
        }

        private string[] WriteAtomicSpecies(StreamWriter writer, string line, List<string> atomicSpecies)
        {
            // Parse user-supplied functional / pseudopotential from the ATOMIC_SPECIES line.
            var parts = line.Split(' ');
            // The line is split on single spaces, so leading or repeated spaces create empty
            // entries and shift which words land in parts[1] and parts[2].
            if (parts.Length < 3)
            {
                throw new Exception($"Malformed ATOMIC_SPECIES line in QE input template: '{line}'. Expected format: 'ATOMIC_SPECIES <functional> <pseudopotential>'");
            }
            var userFunc = parts[1];
            var userPseudopotential = parts[2];

            var pseudoResolver = new QePseudopotentialResolver();
            // A species with no database entry makes the resolver throw PseudoMissingException,
            // which propagates out of WriteInput.
            var pseudoList = pseudoResolver.GeneratePseudopotentials(atomicSpecies, userFunc, userPseudopotential);
            
            //Write the resolved pseudopotentials to the input file
            for (int i = 0; i < atomicSpecies.Count; i++)
            {
                // The molar mass is looked up by the species symbol as it appears in the
                // structure, while the resolver maps that symbol to a chemical symbol first. A
                // symbol absent from ElementDictionary throws KeyNotFoundException.
                float molarMass = ElementProperties.ElementDictionary[atomicSpecies[i]].molarMass;

                // pseudoList[i] belongs to atomicSpecies[i], so lines follow the species order.
                writer.WriteLine($"{atomicSpecies[i]} {molarMass} {pseudoList[i]}");
            }
            
            return pseudoList;
        }

        private void WriteKPoints(StreamWriter writer, string line, Matrix4x4 cellMatrix)
        {
            var kpointSpacing = line.Replace("kpoint_spacing", "").Trim();
            // Everything left after removing the keyword is the value; for example,
            // "kpoint_spacing 0.3" gives "0.3". Parsing uses the current culture, so the decimal
            // separator must match it.
            if (!float.TryParse(kpointSpacing, out float spacing))
                throw new Exception("Invalid k-point spacing value in QE input template: '" + kpointSpacing + "'");
            
            //Generate k-points and write to the QE input file
            KpointsGenerator generator = new KpointsGenerator();
            var kpoints = generator.GenerateFromSpacingD(spacing, cellMatrix);
            // The offsets are always zero, which gives an unshifted grid.
            var kOffsets = new int[3] {0, 0, 0};

            writer.WriteLine(@"K_POINTS automatic");
            // Example: a 4×4×2 grid is written as "4 4 2 0 0 0".
            writer.WriteLine($@"{kpoints[0]} {kpoints[1]} {kpoints[2]} {kOffsets[0]} {kOffsets[1]} {kOffsets[2]}");
        }

        private List<string> GetAtomicSpecies(List<AtomD> atoms)
        {
            List<string> tempList = new List<string>();
            for (int i = 0; i < atoms.Count; i++)
            {
                // A symbol is added only the first time it is seen, so Si, O, Si, O gives [Si, O].
                if (!tempList.Contains(atoms[i].Symbol))
                {
                    tempList.Add(atoms[i].Symbol);
                }
            }

            return tempList;
        }
    }
}
