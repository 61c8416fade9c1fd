/*
 * Reads one CIF value at a time from a data item, converts it to a float, float with uncertainty,
 * int or string, and passes it to a caller's callback. Failures are recorded as warnings in a
 * DiagnosticCollector. Every Handle method has an overload that reads row 0, and each first calls
 * TryGetAndValidateValue, which rejects a missing keyword or a blank value. The numeric ones then
 * skip optional null values, strip enclosing quotes, remove spaces and parse with the invariant
 * culture. A true result means no error, not that a value was assigned.
 */
using System;
using System.Globalization;

namespace checkCIF_DFT
{
    internal class CifParser
    {
        public bool HandleFloatWithUncertainty(CifDataItem cifItem, ParameterContext context, Action<float, float?> assignParameter, DiagnosticCollector collector)
        {
            var rowIndex = 0;
            return this.HandleFloatWithUncertainty(cifItem, rowIndex, context, assignParameter, collector);
        }

        public bool HandleFloatWithUncertainty(CifDataItem cifItem, int rowIndex, ParameterContext context, Action<float, float?> assignParameter, DiagnosticCollector collector)
        {
            bool isSuccess;

            CifToken token;
            isSuccess = this.TryGetAndValidateValue(
                cifItem: cifItem,
                rowIndex: rowIndex,
                context: context,
                collector: collector,
                token: out token);
            if (isSuccess == false)
            {
                return false;
            }

            // An optional parameter marked unknown or not applicable leaves the target untouched
            // but still counts as success.
            if (this.IsSkippableNullValue(token: token, context: context))
            {
                return true;
            }

            float value;
            float? uncertainty;
            var adjValue = this.AdjustStringValue(token.value);
            // Example: "1.234(5)" assigns 1.234 with uncertainty 0.005; a value without
            // parentheses assigns a null uncertainty.
            if (this.TryParseFloatValueWithUncertainty(text: adjValue, value: out value, uncertainty: out uncertainty) == false)
            {
                // The message quotes the raw token, including any quotes, so it matches the file
                // text.
                string message = "Unable to parse " + context.ParameterName + " - invalid value \"" + token.value + "\"";
                int lineNumber = token.lineNumber;
                FillDiagnostic(code: context.DiagnosticCode, message: message, lineNumber: lineNumber, severity: DiagnosticSeverity.Warning, collector: collector);
                return false;
            }

            assignParameter(value, uncertainty);

            return true;
        }

        public bool HandleFloat(
            CifDataItem cifItem,
            ParameterContext context,
            Action<float> assignParameter,
            DiagnosticCollector collector)
        {
            var rowIndex = 0;
            return this.HandleFloat(cifItem, rowIndex, context, assignParameter, collector);
        }

        public bool HandleFloat(
            CifDataItem cifItem,
            int rowIndex,
            ParameterContext context,
            Action<float> assignParameter,
            DiagnosticCollector collector)
        {
            bool isSuccess;

            CifToken token;
            isSuccess = TryGetAndValidateValue(
                cifItem: cifItem,
                rowIndex: rowIndex,
                context: context,
                collector: collector,
                token: out token);
            if (isSuccess == false)
            {
                return false;
            }

            if (IsSkippableNullValue(token: token, context: context))
            {
                return true;
            }

            float value;
            var adjValue = this.AdjustStringValue(token.value);
            // Spaces are removed before parsing, so "1 234" parses as 1234.
            var adjNum = adjValue.Replace(" ", "");
            if (float.TryParse(s: adjNum, style: NumberStyles.Float, provider: CultureInfo.InvariantCulture, result: out value) == false)
            {
                this.FillDiagnostic(context.DiagnosticCode, "Unable to parse " + context.ParameterName + " - invalid value \"" + token.value + "\"", token.lineNumber, DiagnosticSeverity.Warning, collector);
                return false;
            }
            assignParameter(value);

            return true;
        }

        public bool HandleInt(
            CifDataItem cifItem,
            ParameterContext context,
            Action<int> assignParameter,
            DiagnosticCollector collector)
        {
            var rowIndex = 0;
            return this.HandleInt(cifItem, rowIndex, context, assignParameter, collector);
        }

        public bool HandleInt(
            CifDataItem cifItem,
            int rowIndex,
            ParameterContext context,
            Action<int> assignParameter,
            DiagnosticCollector collector)
        {
            bool isSuccess;

            CifToken token;
            isSuccess = TryGetAndValidateValue(
                cifItem: cifItem,
                rowIndex: rowIndex,
                context: context,
                collector: collector,
                token: out token);
            if (isSuccess == false)
            {
                return false;
            }

            if (IsSkippableNullValue(token: token, context: context))
            {
                return true;
            }

            int value;
            string adjValue = this.AdjustStringValue(token.value);
            string adjNum = adjValue.Replace(" ", "");
            // NumberStyles.Integer allows a sign and surrounding white space but no decimal point,
            // so "3.0" produces the warning.
            if (int.TryParse(s: adjNum, style: NumberStyles.Integer, provider: CultureInfo.InvariantCulture, result: out value) == false)
            {
                string message = "Unable to parse " + context.ParameterName + " - invalid value \"" + token.value + "\"";
                int lineNumber = token.lineNumber;
                FillDiagnostic(code: context.DiagnosticCode, message: message, lineNumber: lineNumber, severity: DiagnosticSeverity.Warning, collector: collector);
                return false;
            }

            assignParameter(value);

            return true;
        }

        public bool HandleString(
            CifDataItem cifItem,
            ParameterContext context,
            Action<string> assignParameter,
            DiagnosticCollector collector)
        {
            var rowIndex = 0;
            return this.HandleString(cifItem, rowIndex, context, assignParameter, collector);
        }

        public bool HandleString(
            CifDataItem cifItem,
            int rowIndex,
            ParameterContext context,
            Action<string> assignParameter,
            DiagnosticCollector collector)
        {
            bool isSuccess;

            CifToken token;
            isSuccess = TryGetAndValidateValue(
                cifItem: cifItem,
                rowIndex: rowIndex,
                context: context,
                collector: collector,
                token: out token);
            if (isSuccess == false)
            {
                return false;
            }

            // Unlike the numeric handlers, this one has no optional-null check, so "?" or "."
            // reaches the callback as text.
            string value = AdjustStringValue(token.value);

            assignParameter(value);

            return true;
        }

        #region Helpers

        /// <summary>
        /// Splits text of the form value(digits) at the last '(' and scales the integer in
        /// parentheses by the place value of the value's last digit, taking any exponent into
        /// account. A '(' at the very start is not taken as an uncertainty, so "(5)" fails as a
        /// float. Returns false on blank text or when either part fails to parse.
        /// </summary>
        bool TryParseFloatValueWithUncertainty(
            string text,
            out float value,
            out float? uncertainty)
        {
            value = 0.0F;
            uncertainty = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            text = text.Trim();

            int parenthesisPos = text.LastIndexOf('(');

            string valueText = text;
            string uncertText = null;
            if (parenthesisPos > 0 &&
                text.EndsWith(")"))
            {
                valueText = text.Substring(0, parenthesisPos).Trim();
                // Takes the characters between the '(' and the final ')'.
                uncertText = text.Substring(parenthesisPos + 1, text.Length - parenthesisPos - 2).Trim();
            }

            if (float.TryParse(valueText.Replace(" ", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out value) == false)
            {
                return false;
            }

            if (string.IsNullOrEmpty(uncertText) == false)
            {
                int uncertInt;
                if (int.TryParse(uncertText.Replace(" ", ""), out uncertInt) == false)
                {
                    return false;
                }

                // Digits after the decimal point
                int decNum = 0;
                int decimalPos = valueText.IndexOf('.');
                if (decimalPos >= 0)
                {
                    // Example: "1.234" has length 5 with the point at 1, giving 3 decimals.
                    decNum = valueText.Length - decimalPos - 1;
                }

                int expPos = valueText.IndexOfAny(new char[] { 'e', 'E' });
                // Characters from the exponent marker on are not decimals, so they are subtracted,
                // and a negative exponent adds places. Example: "1.23e-2" gives 5, minus 3 for
                // "e-2", minus -2, so 4 places, and "(4)" yields 0.0004.
                if (expPos > 0)
                {
                    if (decimalPos >= 0 && decimalPos < expPos)
                    {
                        decNum -= valueText.Length - expPos;
                    }

                    int expNum;
                    if (int.TryParse(valueText.Substring(expPos + 1), out expNum))
                    {
                        decNum -= expNum;
                    }
                }

                // Example: "12(3)" has no point, so decNum is 0 and the uncertainty is 3.
                uncertainty = uncertInt * (float)Math.Pow(10, -decNum);
            }

            return true;
        }

        /// <summary>
        /// Trims the text and removes one pair of matching enclosing quotes, so 'abc' becomes abc,
        /// while a quote on only one end is kept. Callers pass text already checked as non-blank.
        /// </summary>
        string AdjustStringValue(string text)
        {
            string adjValue = text.Trim();
            if (adjValue.Length >= 2)
            {
                if (((adjValue[0] == '\'') || (adjValue[0] == '\"')) &&
                    (adjValue[adjValue.Length - 1] == adjValue[0]))
                {
                    return adjValue.Substring(1, adjValue.Length - 2);
                }
            }

            return adjValue;
        }

        bool TryGetAndValidateValue(
            CifDataItem cifItem,
            int rowIndex,
            ParameterContext context,
            DiagnosticCollector collector,
            out CifToken token)
        {
            // lineNumber 0 is reported because there is no token to supply a line.
            if (cifItem.TryGetValue(rowIndex: rowIndex, keyword: context.Keyword, token: out token) == false)
            {
                FillDiagnostic(code: context.DiagnosticCode, message: "Unable to parse " + context.ParameterName + " - internal error", lineNumber: 0, severity: DiagnosticSeverity.Warning, collector: collector);
                return false;
            }

            // Blank or null values stop here, so later steps can trim and parse token.value
            // directly.
            if (string.IsNullOrWhiteSpace(token.value))
            {
                FillDiagnostic(code: context.DiagnosticCode, message: "Unable to parse " + context.ParameterName + " - the value is missing", lineNumber: token.lineNumber, severity: DiagnosticSeverity.Warning, collector: collector);
                return false;
            }

            return true;
        }

        bool IsSkippableNullValue(CifToken token, ParameterContext context)
        {
            // Compares the raw token, so a quoted '?' is not skipped and goes on to parsing.
            return context.IsOptional  && (token.value == "?" || token.value == ".");
        }

        void FillDiagnostic(string code, string message, int lineNumber, DiagnosticSeverity severity, DiagnosticCollector collector)
        {
            // Every diagnostic from this parser has category None, and every caller here passes
            // Warning as the severity.
            var diagnostic = new Diagnostic(
                code: code,
                message: message,
                lineNumber: lineNumber,
                severity: severity,
                category: DiagnosticCategory.None);
            collector.Add(diagnostic);
        }

        #endregion
    }
}
