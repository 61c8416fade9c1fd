/*
 * Builds the filter strings that file dialogs take. Each entry there is a description and a
 * pattern joined by '|', and entries are joined by '|' as well. The methods make a filter from an
 * extension, chain several filters, or merge their patterns under one description.
 */
using System;

namespace checkCIF_DFT
{
    static class DialogHelper
    {
        public const string CifFilter = "CIF|*.cif";
        public const string XyzFilter = "XYZ|*.xyz";
        public const string GinFilter = "GIN|*.gin";
        public const string CellFilter = "CELL|*.cell";
        public const string ParamFilter = "PARAM|*.param";
        public const string InFilter = "IN|*.in";
        public const string OutFilter = "OUT|*.out";
        public const string TemplateFilter = "TPL|*.tpl";
        public const string CsvFilter = "CSV|*.csv";
        public const string TxtFilter = "TXT|*.txt";
        public const string RtfFilter = "RTF|*.rtf";

        /// <summary>
        /// A leading dot is dropped, so ".cif" and "cif" both give "CIF|*.cif".
        /// </summary>
        public static string CreateFilter(string extension)
        {
            extension = extension.TrimStart('.');
            return $"{extension.ToUpper()}|*.{extension}";
        }

        /// <summary>
        /// An empty array gives an empty string; {CifFilter, XyzFilter} gives
        /// "CIF|*.cif|XYZ|*.xyz".
        /// </summary>
        public static string CreateMultiFilter(string[] filters)
        {
            if (filters.Length == 0)
            {
                return "";
            }
            var filter = new System.Text.StringBuilder(filters[0]);
            for (int i=1; i<filters.Length; i++)
            {
                filter.Append('|');
                filter.Append(filters[i]);
            }
            return filter.ToString();
        }

        /// <summary>
        /// Takes the text after the first '|' of each filter and joins the patterns with ';', so
        /// ("All", {CifFilter, XyzFilter}) gives "All|*.cif;*.xyz". An entry with no '|', or with
        /// nothing after it, is skipped.
        /// </summary>
        public static string CreateCombinedFilter(string description, string[] filters)
        {
            var filterBuilder = new System.Text.StringBuilder(description);
            filterBuilder.Append('|');
            for (int i=0; i<filters.Length; i++)
            {
                var filter = filters[i];
                var filterSeparator = filter.IndexOf('|');
                if (filterSeparator == -1 || filterSeparator == filter.Length - 1)
                {
                    continue;
                }
                var pattern = filters[i].Substring(filterSeparator + 1);
                if (i != 0)
                {
                    filterBuilder.Append(';');
                }
                filterBuilder.Append(pattern);
            }
            return filterBuilder.ToString();
        }
    }
}
