/*
 * Turns a structure file into one Structure per CIF data block, together with a parallel list of
 * diagnostics for each block. Only the .cif extension is accepted. The reader, parser and
 * validator are single static instances shared by every call. A block with an Error diagnostic
 * yields null at the same index in the structures list, so both lists stay aligned.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace checkCIF_DFT
{
	static class StructureFactory
	{
		private static readonly CifStructureReader CifReader = new CifStructureReader();
		private static readonly CifStructureParser CifParser = new CifStructureParser();
		private static readonly StructureValidator StructureValidator = new StructureValidator();

		public static List<List<Diagnostic>> CreateFromFile(string path, StructureValidationConfig validationConfig, BondsConfig bondsConfig, out List<Structure> structures)
		{
			var extension = Path.GetExtension(path);
			// Path.GetExtension returns "" for a path with no extension, which falls to the
			// default case. ToLower lets ".CIF" match as well.
			switch (extension.ToLower())
			{
				case ".cif":
					return CreateFromCifFile(path, validationConfig, bondsConfig, out structures);
				default:
					throw new NotSupportedException("Structure format " + extension + " is not supported!");
			}
		}

		private static List<List<Diagnostic>> CreateFromCifFile(string path, StructureValidationConfig validationConfig, BondsConfig bondsConfig, out List<Structure> structures)
		{
			List<CifDataBlock> cifDataBlocks = CifReader.ReadStructureData(path);
			var hasMultipleBlocks = cifDataBlocks.Count > 1;
			var diagnosticsPerBlock = new List<List<Diagnostic>>();
			structures = new List<Structure>();
			for (int i = 0; i < cifDataBlocks.Count; i++)
			{
				DiagnosticCollector dc = new DiagnosticCollector();
				CifParser.ParseData(cifDataBlocks[i], out CifStructureData structureData, dc);
				StructureValidator.TryValidateStructureData(structureData, validationConfig, out Structure structure, dc);
				List<Diagnostic> diagnosticsOfBlock = dc.ToList();
				// Only files with several blocks get the prefix. For example, block "abc" turns
				// message "x" into "data_abc: x". New Diagnostic objects are built rather than
				// existing ones being changed.
				if (hasMultipleBlocks) diagnosticsOfBlock = PrefixWithBlockName(diagnosticsOfBlock, cifDataBlocks[i].Name);
				diagnosticsPerBlock.Add(diagnosticsOfBlock);
				if (diagnosticsOfBlock.Exists(d => d.Severity == DiagnosticSeverity.Error))
				{
					// The null placeholder keeps structures[i] paired with diagnosticsPerBlock[i].
					structures.Add(null);
				}
				else
				{
					structure.PathFile = path;
					structure.LoadDiagnostics = diagnosticsOfBlock;
					// BondsConfig must be set before UpdateDerivedData, because UpdateBonds
					// rebuilds the bonds with it.
					structure.BondsConfig = bondsConfig;
					structure.UpdateDerivedData();
					structures.Add(structure);
				}
			}
			return diagnosticsPerBlock;
		}

		private static List<Diagnostic> PrefixWithBlockName(List<Diagnostic> diagnostics, string blockName)
		{
			var prefixed = new List<Diagnostic>(diagnostics.Count);
			for (int i = 0; i < diagnostics.Count; i++)
			{
				Diagnostic d = diagnostics[i];
				string msg = "data_" + blockName + ": " + d.Message;
				prefixed.Add(new Diagnostic(d.Code, msg, d.Location, d.Severity, d.Category));
			}
			return prefixed;
		}
	}
}
