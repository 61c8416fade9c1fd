/*
 * Checks the six unit-cell parameters, three lengths and three angles, either on an existing
 * CellParameters value or on raw data that it copies into a new CellParameters. Both public entry
 * points send each parameter through ValidateAndAssignParameter, which tests the value with
 * ValidateValue and, on success, hands it to a setter delegate; the checking-only path passes a
 * setter that does nothing. Every parameter is checked even after an earlier one fails, so all
 * problems are reported in one pass, and FinalizeValidation then adds one summary error if any
 * check failed. The collector is optional, and each diagnostic step is skipped when it is null.
 */
using System;

namespace checkCIF_DFT
{
    /// <summary>
    /// Contains functions for validating the cell parameters.
    /// </summary>
    internal class CellParamsValidator
    {
        #region Private Enums

        /// <summary>
        /// Chooses the range rule in ValidateValue: lengths only need to be non-negative, while
        /// angles also must not exceed 180.
        /// </summary>
        private enum CellParamType
        {
            CellLength,
            CellAngle
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the cell parameters.
        /// </summary>
        /// <param name="cellParams">The cell parameters to validate.</param>
        /// <param name="collector">The diagnostic collector to collect possible diagnostics.</param>
        /// <returns><see langword="true"/> if the validation was a success, otherwise <see langword="false"/>.</returns>
        public bool ValidateCellParams(CellParameters cellParams, DiagnosticCollector collector = null)
        {
            bool success = true;

            // The non-short-circuiting &= keeps validating and reporting the later parameters
            // after an earlier one fails.
            success &= ValidateParameter(cellParams.cellLengthA, "cell length A", CellParamType.CellLength, collector);
            success &= ValidateParameter(cellParams.cellLengthB, "cell length B", CellParamType.CellLength, collector);
            success &= ValidateParameter(cellParams.cellLengthC, "cell length C", CellParamType.CellLength, collector);

            success &= ValidateParameter(cellParams.cellAngleAlpha, "cell angle alpha", CellParamType.CellAngle, collector);
            success &= ValidateParameter(cellParams.cellAngleBeta, "cell angle beta", CellParamType.CellAngle, collector);
            success &= ValidateParameter(cellParams.cellAngleGamma, "cell angle gamma", CellParamType.CellAngle, collector);

            // Runs after all six checks, so the summary diagnostic comes after the individual
            // ones.
            FinalizeValidation(success, collector);

            return success;
        }

        /// <summary>
        /// Validates the cell parameters.
        /// </summary>
        /// <param name="cellParamData">The raw cell parameter data object to validate.</param>
        /// <param name="cellParams">The resulting cell parameters. Can be incomplete if the validation wasn't successful.</param>
        /// <param name="collector">The diagnostic collector to collect possible diagnostics.</param>
        /// <returns><see langword="true"/> if the validation was a success, otherwise <see langword="false"/>.</returns>
        public bool ValidateCellParamData(ICellParamData cellParamData, out CellParameters cellParams, DiagnosticCollector collector = null)
        {
            // Filled only through the setter lambdas, so a parameter that fails keeps whatever
            // value the new CellParameters started with.
            CellParameters cellParamsTemp = new CellParameters();
            bool success = true;

            success &= ValidateAndAssignParameter(cellParamData.CellLengthA, "cell length A", CellParamType.CellLength, v => cellParamsTemp.cellLengthA = v, collector);
            success &= ValidateAndAssignParameter(cellParamData.CellLengthB, "cell length B", CellParamType.CellLength, v => cellParamsTemp.cellLengthB = v, collector);
            success &= ValidateAndAssignParameter(cellParamData.CellLengthC, "cell length C", CellParamType.CellLength, v => cellParamsTemp.cellLengthC = v, collector);

            success &= ValidateAndAssignParameter(cellParamData.CellAngleAlpha, "cell angle alpha", CellParamType.CellAngle, v => cellParamsTemp.cellAngleAlpha = v, collector);
            success &= ValidateAndAssignParameter(cellParamData.CellAngleBeta, "cell angle beta", CellParamType.CellAngle, v => cellParamsTemp.cellAngleBeta = v, collector);
            success &= ValidateAndAssignParameter(cellParamData.CellAngleGamma, "cell angle gamma", CellParamType.CellAngle, v => cellParamsTemp.cellAngleGamma = v, collector);

            FinalizeValidation(success, collector);

            // Assigned even when validation failed, so callers must check the return value before
            // trusting every field.
            cellParams = cellParamsTemp;
            return success;
        }

        #endregion

        #region Private Methods

        private bool ValidateParameter(float parameterValue, string parameterName, CellParamType cellParamType, DiagnosticCollector collector)
        {
            // Reuses the assigning overload with a discard setter, so both public paths share one
            // range rule and one diagnostic format.
            return ValidateAndAssignParameter(parameterValue, parameterName, cellParamType, _ => { }, collector);
        }

        /// <summary>
        /// An out-of-range value adds an INVALID_CELL_PARAMETER_VALUE error and skips the setter.
        /// For example, an angle of 200 is rejected while a length of 200 passes.
        /// </summary>
        private bool ValidateAndAssignParameter(float parameterValue, string parameterName, CellParamType cellParamType, Action<float> setter, DiagnosticCollector collector)
        {
            if (!ValidateValue(parameterValue, cellParamType))
            {
                if (collector != null)
                {
                    string code = "CELL_PARAMETERS.INVALID_CELL_PARAMETER_VALUE";
                    // float.ToString() uses the current culture, so the decimal separator in the
                    // message depends on that culture.
                    string message = ValidationMessageHelper.CreateInvalidValueMessage(parameterValue.ToString(), parameterName);
                    Diagnostic diagnostic = new Diagnostic(code, message, DiagnosticSeverity.Error);
                    collector.Add(diagnostic);
                }

                return false;
            }
            else
            {
                setter(parameterValue);

                return true;
            }
        }

        /// <summary>
        /// Handles nullable input. A missing value adds a MISSING_CELL_PARAMETER_VALUE error
        /// instead of a range error, and the setter is not called.
        /// </summary>
        private bool ValidateAndAssignParameter(float? parameterValue, string parameterName, CellParamType cellParamType, Action<float> setter, DiagnosticCollector collector)
        {
            if (!parameterValue.HasValue)
            {
                if (collector != null)
                {
                    string code = "CELL_PARAMETERS.MISSING_CELL_PARAMETER_VALUE";
                    string message = ValidationMessageHelper.CreateMissingValueMessage(parameterName);
                    Diagnostic diagnostic = new Diagnostic(code, message, DiagnosticSeverity.Error);
                    collector.Add(diagnostic);
                }

                return false;
            }

            return ValidateAndAssignParameter(parameterValue.Value, parameterName, cellParamType, setter, collector);
        }

        /// <summary>
        /// Negative values fail for both kinds, and angles above 180 also fail. Zero and exactly
        /// 180 pass, and NaN passes because every comparison with NaN is false.
        /// </summary>
        private bool ValidateValue(float value, CellParamType cellParamType)
        {
            if (value < 0)
            {
                return false;
            }

            if (cellParamType == CellParamType.CellAngle
                && value > 180)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds one summary error however many parameters failed, and nothing when all of them
        /// passed.
        /// </summary>
        private void FinalizeValidation(bool success, DiagnosticCollector collector)
        {
            if (!success)
            {
                if (collector != null)
                {
                    string code = "CELL_PARAMETERS.INCOMPLETE_CELL_PARAMETERS";
                    string message = "Cell parameters are incomplete";

                    Diagnostic diagnostic = new Diagnostic(code, message, DiagnosticSeverity.Error);
                    collector.Add(diagnostic);
                }
            }
        }

        #endregion
    }
}
