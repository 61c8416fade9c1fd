/*
 * Validates a whole crystal structure by running the name, measurement-condition, space group,
 * cell parameter and atom checks in order. It works either on an existing Structure, which it
 * updates in place, or on raw data, from which it builds a new Structure. It owns one validator of
 * each kind and reconfigures the shared AtomsValidator before each use, so the space group must be
 * resolved first for its operations to reach the atom step. Results are combined with
 * non-short-circuiting &=, so every check runs and reports. Name, temperature, pressure and R
 * factor problems only add warnings and never make the result false.
 */
using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Contains functions for validating the structure.
    /// </summary>
    internal class StructureValidator
    {
        #region Private Variables

        /// <summary>
        /// Kept for the lifetime of this instance. The atoms validator holds per-call settings,
        /// which both public methods overwrite before validating.
        /// </summary>
        private readonly SpaceGroupValidator spaceGroupValidator = new SpaceGroupValidator();
        private readonly CellParamsValidator cellParamsValidator = new CellParamsValidator();
        private readonly AtomsValidator atomsValidator = new AtomsValidator();

        #endregion Private Variables

        #region Public Methods

        /// <summary>
        /// The collector must not be null here, because the name and measurement checks call
        /// collector.Add directly.
        /// </summary>
        public bool ValidateStructure(Structure structure, StructureValidationConfig config, DiagnosticCollector collector)
        {
            bool success = true;

            success &= ValidateStructureName(structure.Name, collector);
            success &= ValidateTemperature(structure.TemperatureK, collector);
            success &= ValidatePressure(structure.PressureKpa, collector);
            success &= ValidateRFactor(structure.RFactor, collector);

            // space group
            success &= spaceGroupValidator.TryFindMatch(structure.SpaceGroup, out var spaceGroup, collector);
            // Replaces the structure's group with the resolved result, which is
            // SpaceGroup.Unknown() when nothing was found.
            structure.SpaceGroup = spaceGroup;

            // cell params
            success &= cellParamsValidator.ValidateCellParams(structure.CellParameters, collector);

            // atoms
            atomsValidator.AtomsFilterConfig = config.AtomsFilterConfig;
            // Reads the group that was just assigned, so the atoms are checked with the resolved
            // operations rather than the original ones.
            atomsValidator.SymmetryOperations = structure.SpaceGroup.SymmetryOperations;
            // Hands over the structure's SetCartesianCoordinate method, so the atom validator
            // writes Cartesian coordinates into this structure.
            atomsValidator.SetCartesianCoord = structure.SetCartesianCoordinate;

            success &= atomsValidator.ValidateAtoms(structure.Atoms, out var atoms, collector);
            structure.Atoms = atoms;

            return success;
        }

        /// <summary>
        /// The constraint lets one object supply the name, conditions, space group, cell and atom
        /// data. The object is passed whole to both the space group validator and the cell
        /// validator.
        /// </summary>
        public bool TryValidateStructureData<TStructureData>(TStructureData structureData, StructureValidationConfig config, out Structure structure, DiagnosticCollector collector)
            where TStructureData : IStructureData, IExperimentalData, IDiffractionData
        {
            Structure structureTemp = new Structure();
            bool success = true;

            // structure name
            success &= ValidateAndAssignStructureName(structureData.DataName, v => structureTemp.Name = v, collector);

            // measurement conditions
            success &= ValidateAndAssignTemperature(structureData.TemperatureK, v => structureTemp.TemperatureK = v, collector);
            // The value is stored into PressureKpa unchanged, with no unit conversion here.
            success &= ValidateAndAssignPressure(structureData.Pressure, v => structureTemp.PressureKpa = v, collector);
            success &= ValidateAndAssignRFactor(structureData.RFactor, v => structureTemp.RFactor = v, collector);

            // space group
            success &= spaceGroupValidator.TryFindMatch(structureData, out var spaceGroup, collector);
            structureTemp.SpaceGroup = spaceGroup;

            // cell params
            success &= cellParamsValidator.ValidateCellParamData(structureData, out var cellParams, collector);
            structureTemp.CellParameters = cellParams;

            // atoms
            atomsValidator.AtomsFilterConfig = config.AtomsFilterConfig;
            // Falls back to an empty operation list when no group was assigned, so the atom step
            // still gets a non-null list.
            atomsValidator.SymmetryOperations = structureTemp.SpaceGroup?.SymmetryOperations ?? new List<SymmetryOperation>();
            atomsValidator.SetCartesianCoord = structureTemp.SetCartesianCoordinate;

            success &= atomsValidator.ValidateAtomData(structureData.Atoms, out var atoms, collector);
            structureTemp.Atoms = atoms;

            // Returned even on failure, so the structure may be only partly filled.
            structure = structureTemp;

            return success;
        }

        #endregion Public Methods

        #region Private Methods

        private bool ValidateStructureName(string name, DiagnosticCollector collector)
        {
            return ValidateAndAssignStructureName(name, _ => { }, collector);
        }

        /// <summary>
        /// Always returns true. A blank or whitespace name only adds a warning and is replaced by
        /// "unknown".
        /// </summary>
        private bool ValidateAndAssignStructureName(string name, System.Action<string> setter, DiagnosticCollector collector)
        {
            const bool success = true;

            if (string.IsNullOrWhiteSpace(name))
            {
                string code = "STRUCTURE.NAME_NOT_FOUND";
                string message = "There is no given name for the structure!";
                Diagnostic diagnostic = new Diagnostic(code, message, DiagnosticSeverity.Warning);
                collector.Add(diagnostic);

                setter("unknown"); // set default structure name

                return success;
            }
            else
            {
                setter(name);

                return success;
            }
        }

        private bool ValidateTemperature(float? temperature, DiagnosticCollector collector)
        {
            return ValidateAndAssignTemperature(temperature, _ => { }, collector);
        }

        /// <summary>
        /// A missing temperature is valid and stored as null. An invalid one adds a warning, still
        /// returns true and skips the setter. In ValidateStructure the setter does nothing, so the
        /// invalid value stays on the structure.
        /// </summary>
        private bool ValidateAndAssignTemperature(float? temperature, System.Action<float?> setter, DiagnosticCollector collector)
        {
            if (!temperature.HasValue)
            {
                setter(null);
                return true;
            }

            bool success = true;

            if (!IsValidTemperature(temperature.Value))
            {
                string code = "STRUCTURE.INVALID_TEMPERATURE";
                string message = $"Invalid temperature value {temperature}!";
                Diagnostic diagnostic = new Diagnostic(code, message, DiagnosticSeverity.Warning);
                collector.Add(diagnostic);

                return success;
            }
            else
            {
                setter(temperature);

                return success;
            }
        }

        /// <summary>
        /// Zero kelvin is accepted, and only negative values are rejected.
        /// </summary>
        private bool IsValidTemperature(float temperature)
        {
            return temperature >= 0;
        }

        private bool ValidatePressure(float? pressure, DiagnosticCollector collector)
        {
            return ValidateAndAssignPressure(pressure, _ => { }, collector);
        }

        /// <summary>
        /// Follows the same pattern as the temperature check: null is valid and stored, and an
        /// invalid value only adds a warning and is not assigned.
        /// </summary>
        private bool ValidateAndAssignPressure(float? pressure, System.Action<float?> setter, DiagnosticCollector collector)
        {
            if (!pressure.HasValue)
            {
                setter(null);
                return true;
            }

            bool success = true;

            if (!IsValidPressure(pressure.Value))
            {
                string code = "STRUCTURE.INVALID_PRESSURE";
                string message = $"Invalid pressure value {pressure}!";
                Diagnostic diagnostic = new Diagnostic(code, message, DiagnosticSeverity.Warning);
                collector.Add(diagnostic);

                return success;
            }
            else
            {
                setter(pressure);

                return success;
            }
        }

        /// <summary>
        /// Zero is accepted, and only negative pressures are rejected.
        /// </summary>
        private bool IsValidPressure(float pressure)
        {
            return pressure >= 0;
        }

        private bool ValidateRFactor(float? rFactor, DiagnosticCollector collector)
        {
            return ValidateAndAssignRFactor(rFactor, _ => { }, collector);
        }

        /// <summary>
        /// Follows the same pattern: a missing R factor is stored as null, and an out-of-range one
        /// adds a warning without failing.
        /// </summary>
        private bool ValidateAndAssignRFactor(float? rFactor, System.Action<float?> setter, DiagnosticCollector collector)
        {
            if (!rFactor.HasValue)
            {
                setter(null);
                return true;
            }

            bool success = true;

            if (!IsValidRFactor(rFactor.Value))
            {
                string code = "STRUCTURE.INVALID_R_FACTOR";
                string message = $"Invalid R factor value {rFactor}!";
                Diagnostic diagnostic = new Diagnostic(code, message, DiagnosticSeverity.Warning);
                collector.Add(diagnostic);

                return success;
            }
            else
            {
                setter(rFactor);

                return success;
            }
        }

        /// <summary>
        /// The R factor must lie between 0 and 1 inclusive, so a value given as a percentage, such
        /// as 5, is rejected.
        /// </summary>
        private bool IsValidRFactor(float rFactor)
        {
            return rFactor >= 0 && rFactor <= 1;
        }

        #endregion Private Methods
    }
}
