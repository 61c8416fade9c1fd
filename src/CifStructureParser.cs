/*
 * Turns the items of one parsed CIF data block into a CifStructureData object. ParseData walks the
 * items in order and keeps the first item for each tag, with synonyms counted as one tag through
 * tagSynonyms. It sends each kept item to the handler registered for its first recognised tag.
 * Each handler builds a ParameterContext and passes the shared CifParser a lambda that writes into
 * the result object, with the collector passed through. Boolean results are combined with &, so
 * every item is still processed after a failure. The constructor fills both lookup tables, which
 * every later call relies on.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Provides high-level access to the structural content of a CIF data block,
    /// exposing cell, symmetry, refinement, and atomic information in typed form.
    /// </summary>
    internal class CifStructureParser
    {
        /// <summary>
        /// originTag is the tag text as written in the file, in its original case; the handler's
        /// result is ANDed into ParseData's result.
        /// </summary>
        private delegate bool DataItemHandler(string originTag, CifDataItem item, CifStructureData data, DiagnosticCollector collector);
        /// <summary>
        /// One CifParser is shared by all handlers of this instance.
        /// </summary>
        CifParser cifParser = new CifParser();

        /// <summary>
        /// Both tables compare keys case-insensitively and are null only until the constructor
        /// runs.
        /// </summary>
        Dictionary<string, List<string>>? tagSynonyms;
        Dictionary<string, DataItemHandler>? handlers;

        public CifStructureParser()
        {
            SetTagSynonyms();
            SetHandlers();
        }

        /// <summary>
        /// cifData is assigned before the null check, so a null block yields false together with an
        /// empty object. Items are accepted in file order and the first one for a tag wins. If
        /// _space_group_IT_number appears and _symmetry_Int_Tables_number comes later, the later
        /// item is skipped.
        /// </summary>
        public bool ParseData(CifDataBlock dataBlock, out CifStructureData cifData, DiagnosticCollector collector)
        {
            cifData = new CifStructureData();

            if (dataBlock == null)
                return false;
            bool ret = true;
            cifData.DataName = dataBlock.Name;

            HashSet<string> seenCanonicalTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            for (int diidx = 0; diidx < dataBlock.Items.Count; diidx++)
            {
                if (IsValidDataItem(dataBlock.Items[diidx], seenCanonicalTags))
                {
                    // &= does not short-circuit, so FillData runs for every accepted item even
                    // after an earlier one returned false.
                    ret &= FillData(dataBlock.Items[diidx], cifData, collector);

                    // Every tag of an accepted item is marked seen, including tags without a
                    // handler and including items whose FillData returned false. A later loop
                    // sharing any one of these tags is skipped as a whole.
                    FillSeenTags(dataBlock.Items[diidx], seenCanonicalTags);
                }
            }
            return ret;
        }

        /// <summary>
        /// Lookup is case-insensitive, so _SPACE_GROUP_IT_NUMBER reaches HandleSgNumber. Synonymous
        /// tags point at the same handler. All five atom-site tags point at HandleAtoms, which
        /// reads every atom column of the loop whichever tag triggered it.
        /// </summary>
        private void SetHandlers()
        {
            handlers = new(StringComparer.OrdinalIgnoreCase)
            {
                { "_cell_length_a", HandleCellLengthA },
                { "_cell_length_b", HandleCellLengthB },
                { "_cell_length_c", HandleCellLengthC },
                { "_cell_angle_alpha", HandleCellAngleAlpha },
                { "_cell_angle_beta", HandleCellAngleBeta },
                { "_cell_angle_gamma", HandleCellAngleGamma },
                { "_cell_measurement_temperature", HandleCellMeasurementTemperature },
                { "_diffrn_ambient_temperature", HandleDiffractionTemperature },
                { "_diffrn_ambient_pressure", HandlePressure },
                { "_refine_ls_R_factor_gt", HandleRFactor },

                { "_space_group_IT_number", HandleSgNumber },
                { "_symmetry_Int_Tables_number", HandleSgNumber },
                { "_symmetry_space_group_name_Hall", HandleSgNameHall },
                { "_space_group_name_Hall", HandleSgNameHall },
                { "_symmetry_space_group_name_H-M", HandleSgNameHm },
                { "_symmetry_space_group_name_H_M", HandleSgNameHm },
                { "_symmetry_space_group_name_H-M_alt", HandleSgNameHm },
                { "_space_group_name_H-M_alt", HandleSgNameHm },

                { "_atom_site_label", HandleAtoms },
                { "_atom_site_type_symbol", HandleAtoms },
                { "_atom_site_fract_x", HandleAtoms },
                { "_atom_site_fract_y", HandleAtoms },
                { "_atom_site_fract_z", HandleAtoms },
                { "_symmetry_equiv_pos_as_xyz", HandleSymmetryOperations },
                { "_space_group_symop_operation_xyz", HandleSymmetryOperations }
            };
        }

        /// <summary>
        /// Each tag of a group maps to the shared group list, whose first entry is the canonical
        /// form used for duplicate detection. Dictionary.Add throws if a tag is placed in two
        /// groups.
        /// </summary>
        void SetTagSynonyms()
        {
            tagSynonyms = new(StringComparer.OrdinalIgnoreCase);

            List<string> spaceGroupNumberTags = new List<string>() {
                "_space_group_IT_number",
                "_symmetry_Int_Tables_number"
            };

            foreach (string t in spaceGroupNumberTags)
            {
                tagSynonyms.Add(t, spaceGroupNumberTags);
            }

            // space group Hall name
            List<string> spaceGroupHallTags = new List<string>() {
                "_symmetry_space_group_name_Hall",
                "_space_group_name_Hall"
            };

            foreach (string t in spaceGroupHallTags)
            {
                tagSynonyms.Add(t, spaceGroupHallTags);
            }

            // space group Hermann-Mauguin name
            List<string> spaceGroupHMTags = new List<string>() {
                "_symmetry_space_group_name_H-M",
                "_symmetry_space_group_name_H_M",
                "_symmetry_space_group_name_H-M_alt",
                "_space_group_name_H-M_alt"
            };

            foreach (string t in spaceGroupHMTags)
            {
                tagSynonyms.Add(t, spaceGroupHMTags);
            }
        }

        /// <summary>
        /// Only the first tag in header order that has a handler is dispatched, and its result is
        /// returned; the item's other tags are not dispatched separately. An item with no handled
        /// tag counts as success.
        /// </summary>
        bool FillData(CifDataItem dataItem, CifStructureData cifData, DiagnosticCollector collector)
        {
            for (int i = 0; i < dataItem.Tags.Count; i++)
            {
                if (handlers!.TryGetValue(dataItem.Tags[i].value, out var handler))
                {
                    return handler(dataItem.Tags[i].value, dataItem, cifData, collector);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false when any tag of the item, reduced to its canonical form, belongs to an
        /// earlier accepted item. A loop that reuses even one earlier tag is rejected whole.
        /// </summary>
        bool IsValidDataItem(CifDataItem item, HashSet<string> seenCanonicalTags)
        {
            for (int i = 0; i < item.Tags.Count; i++)
            {
                var canonicalTag = GetCanonicalTag(item.Tags[i].value);
                if (seenCanonicalTags.Contains(canonicalTag))
                {
                    return false;
                }
            }
            return true;
        }

        void FillSeenTags(CifDataItem item, HashSet<string> seenCanonicalTags)
        {
            for (int i = 0; i < item.Tags.Count; i++)
            {
                var canonicalTag = GetCanonicalTag(item.Tags[i].value);
                seenCanonicalTags.Add(canonicalTag);
            }
        }

        /// <summary>
        /// Tags outside every synonym group are returned unchanged, in their file case. The seen
        /// set compares case-insensitively, so case differences still match.
        /// </summary>
        string GetCanonicalTag(string tag)
        {
            if (tagSynonyms!.TryGetValue(tag, out var synonyms) && synonyms.Count > 0)
            {
                return synonyms[0];
            }
            return tag;
        }

        /// <summary>
        /// Cell lengths and angles leave IsOptional false. The six cell handlers differ only in the
        /// parameter name and in the fields set by the lambda, which receives the value and its
        /// uncertainty.
        /// </summary>
        bool HandleCellLengthA(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "cell length A";
            var ctx = new ParameterContext(originTag, parameterName, "CELL_PARAMETERS.INVALID_CELL_PARAMETER_VALUE");

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.CellLengthA = v;
                    data.UncertaintyCellLengthA = u;
                },
                collector
            );
        }

        bool HandleCellLengthB(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "cell length B";
            var ctx = new ParameterContext(originTag, parameterName, "CELL_PARAMETERS.INVALID_CELL_PARAMETER_VALUE");

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.CellLengthB = v;
                    data.UncertaintyCellLengthB = u;
                },
                collector
            );
        }

        bool HandleCellLengthC(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "cell length C";
            var ctx = new ParameterContext(originTag, parameterName, "CELL_PARAMETERS.INVALID_CELL_PARAMETER_VALUE");

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.CellLengthC = v;
                    data.UncertaintyCellLengthC = u;
                },
                collector
            );
        }

        bool HandleCellAngleAlpha(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "cell angle alpha";
            var ctx = new ParameterContext(originTag, parameterName, "CELL_PARAMETERS.INVALID_CELL_PARAMETER_VALUE");

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.CellAngleAlpha = v;
                    data.UncertaintyCellAngleAlpha = u;
                },
                collector
            );
        }

        bool HandleCellAngleBeta(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "cell angle beta";
            var ctx = new ParameterContext(originTag, parameterName, "CELL_PARAMETERS.INVALID_CELL_PARAMETER_VALUE");

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.CellAngleBeta = v;
                    data.UncertaintyCellAngleBeta = u;
                },
                collector
            );
        }

        bool HandleCellAngleGamma(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "cell angle gamma";
            var ctx = new ParameterContext(originTag, parameterName, "CELL_PARAMETERS.INVALID_CELL_PARAMETER_VALUE");

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.CellAngleGamma = v;
                    data.UncertaintyCellAngleGamma = u;
                },
                collector
            );
        }

        /// <summary>
        /// Temperatures, pressure, R factor and space-group number pass IsOptional true, unlike the
        /// cell parameters and symbol names.
        /// </summary>
        bool HandleCellMeasurementTemperature(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "cell measurement temperature";
            var ctx = new ParameterContext(originTag, parameterName, "STRUCTURE.INVALID_TEMPERATURE", true);

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.CellMeasureTemperature = v;
                    data.UncertaintyCellMeasTemp = u;
                },
                collector
            );
        }

        bool HandleDiffractionTemperature(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "diffraction temperature";
            var ctx = new ParameterContext(originTag, parameterName, "STRUCTURE.INVALID_TEMPERATURE", true);

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.DiffractionTemperature = v;
                    data.UncertaintyDiffrTemp = u;
                },
                collector
            );
        }

        bool HandlePressure(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "pressure";
            var ctx = new ParameterContext(originTag, parameterName, "STRUCTURE.INVALID_PRESSURE", true);

            return cifParser.HandleFloatWithUncertainty(cifItem, ctx,
                (v, u) =>
                {
                    data.Pressure = v;
                    data.UncertaintyPressure = u;
                },
                collector
            );
        }

        /// <summary>
        /// Only a value is set here; the R factor has no uncertainty field.
        /// </summary>
        bool HandleRFactor(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "R factor";
            var ctx = new ParameterContext(originTag, parameterName, "STRUCTURE.INVALID_R_FACTOR", true);

            return cifParser.HandleFloat(cifItem, ctx,
                v =>
                {
                    data.RFactor = v;
                },
                collector
            );
        }

        /// <summary>
        /// Both space-group number tags reach this handler, but ParseData lets only the first of
        /// them in a block through.
        /// </summary>
        bool HandleSgNumber(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "space group number";
            var ctx = new ParameterContext(originTag, parameterName, "SPACE_GROUP.INVALID_SPACE_GROUP_NUMBER", true);

            return cifParser.HandleInt(cifItem, ctx,
                v =>
                {
                    data.NumberInternational = v;
                },
                collector
            );
        }

        bool HandleSgNameHall(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "space group Hall symbol";
            var ctx = new ParameterContext(originTag, parameterName, "SPACE_GROUP.INVALID_SYMBOL_HALL");

            return cifParser.HandleString(cifItem, ctx,
                v =>
                {
                    data.SymbolHall = v;
                },
                collector
            );
        }

        bool HandleSgNameHm(string originTag, CifDataItem cifItem, CifStructureData data, DiagnosticCollector collector)
        {
            var parameterName = "space group Hermann-Mauguin symbol";
            var ctx = new ParameterContext(originTag, parameterName, "SPACE_GROUP.INVALID_SYMBOL_HM");

            return cifParser.HandleString(cifItem, ctx,
                v =>
                {
                    data.SymbolHermannMauguin = v;
                },
                collector
            );
        }

        /// <summary>
        /// The two symmetry-operation tags are not synonyms, so loops for both can be accepted.
        /// _space_group_symop_operation_xyz wins in either order. If it comes second, the earlier
        /// list moves to IgnoredSymmetryOperations. If _symmetry_equiv_pos_as_xyz comes second, its
        /// values go there instead.
        /// </summary>
        bool HandleSymmetryOperations(string originTag, CifDataItem item, CifStructureData data, DiagnosticCollector collector)
        {
            bool symOpsTag = string.Equals(originTag, "_space_group_symop_operation_xyz", StringComparison.OrdinalIgnoreCase);
            List<string> target = new List<string>();
            // target is installed before it is filled, so the chosen property holds the same list
            // that receives the values.
            if (data.SymmetryOperations == null)
            {
                data.SymmetryOperations = target;
            }
            else if (symOpsTag)
            {
                data.IgnoredSymmetryOperations = data.SymmetryOperations;
                data.SymmetryOperations = target;
            }
            else
            {
                data.IgnoredSymmetryOperations = target;
            }


            // The index makes keyword lookups in this item go by column and ignore case.
            item.BuildTagIndexPairs();
            bool ret = true;
            // The symmetry-operation tags are in no synonym group, so this falls back to a
            // one-entry list holding originTag. Every row is then read once for each tag in the
            // list.
            if (!tagSynonyms!.TryGetValue(originTag, out var tags))
                tags = new List<string>() { originTag };

            for (int vridx = 0; vridx < item.ValueRows.Count; vridx++)
            {
                for (int tidx = 0; tidx < tags.Count; tidx++)
                {
                    ret &= HandleSymmetryOperation(item, vridx, tags[tidx], target, collector);
                }
            }
            return ret;
        }

        /// <summary>
        /// Called once per row and tag; the ParameterContext carries the keyword being looked up in
        /// that row.
        /// </summary>
        bool HandleSymmetryOperation(CifDataItem item, int rowIndex, string keyword, List<string> target, DiagnosticCollector collector)
        {
            var parameterName = "symmetry operation";
            var ctx = new ParameterContext(keyword, parameterName, "SPACE_GROUP.INVALID_SYMMETRY_OPERATION_FOUND");

            return cifParser.HandleString(item, rowIndex, ctx,
                v =>
                {
                    target.Add(v);
                },
                collector
            );
        }

        /// <summary>
        /// Atoms is created on the first atom loop and reused, so atoms from a later accepted atom
        /// loop are appended to the same list.
        /// </summary>
        bool HandleAtoms(string originTag, CifDataItem item, CifStructureData data, DiagnosticCollector collector)
        {
            if (data.Atoms == null)
                data.Atoms = new List<CifAtomData>();


            item.BuildTagIndexPairs();
            bool ret = true;
            // Each row becomes one atom, and the result is false if any row fails.
            for (int vridx = 0; vridx < item.ValueRows.Count; vridx++)
            {
                ret &= HandleAtom(item, vridx, data, collector);
            }

            return ret;
        }

        /// <summary>
        /// Only columns present in the loop are read, so a loop without _atom_site_type_symbol
        /// leaves Symbol at its default. &amp;= runs every present field even after one fails, and
        /// the atom is stored only when all of them succeeded.
        /// </summary>
        bool HandleAtom(CifDataItem item, int rowIndex, CifStructureData data, DiagnosticCollector collector)
        {
            CifAtomData atom = new CifAtomData();
            bool ret = true;
            if (item.ContainsTag("_atom_site_label"))
                ret &= HandleAtomLabel(item, rowIndex, atom, collector);

            if (item.ContainsTag("_atom_site_type_symbol"))
                ret &= HandleAtomSymbol(item, rowIndex, atom, collector);

            if (item.ContainsTag("_atom_site_fract_x"))
                ret &= HandleAtomCoordinateX(item, rowIndex, atom, collector);

            if (item.ContainsTag("_atom_site_fract_y"))
                ret &= HandleAtomCoordinateY(item, rowIndex, atom, collector);

            if (item.ContainsTag("_atom_site_fract_z"))
                ret &= HandleAtomCoordinateZ(item, rowIndex, atom, collector);


            if (ret)
            {
                data.Atoms!.Add(atom);
            }
            return ret;
        }

        /// <summary>
        /// The coordinate handlers use the fixed lowercase tag as keyword rather than the file's
        /// spelling. Lookup still matches because the index built in HandleAtoms ignores case.
        /// </summary>
        bool HandleAtomCoordinateX(CifDataItem item, int rowIndex, CifAtomData atomData, DiagnosticCollector collector)
        {
            var parameterName = "atom coordinate x";
            var ctx = new ParameterContext("_atom_site_fract_x", parameterName, "INVALID_ATOM_FOUND");

            return cifParser.HandleFloatWithUncertainty(item, rowIndex, ctx,
                (v, u) =>
                {
                    atomData.FractX = v;
                    atomData.UncertaintyX = u;
                },
                collector
            );
        }

        bool HandleAtomCoordinateY(CifDataItem item, int rowIndex, CifAtomData atomData, DiagnosticCollector collector)
        {
            var parameterName = "atom coordinate y";
            var ctx = new ParameterContext("_atom_site_fract_y", parameterName, "INVALID_ATOM_FOUND");

            return cifParser.HandleFloatWithUncertainty(item, rowIndex, ctx,
                (v, u) =>
                {
                    atomData.FractY = v;
                    atomData.UncertaintyY = u;
                },
                collector
            );
        }

        bool HandleAtomCoordinateZ(CifDataItem item, int rowIndex, CifAtomData atomData, DiagnosticCollector collector)
        {
            var parameterName = "atom coordinate z";
            var ctx = new ParameterContext("_atom_site_fract_z", parameterName, "INVALID_ATOM_FOUND");

            return cifParser.HandleFloatWithUncertainty(item, rowIndex, ctx,
                (v, u) =>
                {
                    atomData.FractZ = v;
                    atomData.UncertaintyZ = u;
                },
                collector
            );
        }

        /// <summary>
        /// The label and symbol are read as strings through the row-based overload, as the symmetry
        /// operations are.
        /// </summary>
        bool HandleAtomLabel(CifDataItem item, int rowIndex, CifAtomData atomData, DiagnosticCollector collector)
        {
            var parameterName = "atom label";
            var ctx = new ParameterContext("_atom_site_label", parameterName, "INVALID_ATOM_FOUND");

            return cifParser.HandleString(item, rowIndex, ctx,
                v =>
                {
                    atomData.Label = v;
                },
                collector
            );
        }

        bool HandleAtomSymbol(CifDataItem item, int rowIndex, CifAtomData atomData, DiagnosticCollector collector)
        {
            var parameterName = "atom symbol";
            var ctx = new ParameterContext("_atom_site_type_symbol", parameterName, "INVALID_ATOM_FOUND");

            return cifParser.HandleString(item, rowIndex, ctx,
                v =>
                {
                    atomData.Symbol = v;
                },
                collector
            );
        }
    }
}
