using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// Cell parsers shared by the definition files. A list cell holds its items in square
    /// brackets, for example "[D6000] [DW6300]" or "[PM001][PM002]"; a flag cell holds "1" or "0".
    /// </summary>
    public static class DefinitionParser
    {
        private static readonly Regex LIST_ITEM = new Regex(@"\[([^\]]*)\]");

        /// <summary>Model names of a cell: "[A] [B]" gives A and B.</summary>
        public static List<string> ParseModelName(string data)
        {
            return ParseIdStringList(data);
        }

        /// <summary>Bracketed items of a cell, trimmed, empty ones left out. An empty cell gives an empty list.</summary>
        public static List<string> ParseIdStringList(string data)
        {
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(data)) { return result; }

            foreach (Match match in LIST_ITEM.Matches(data))
            {
                string item = match.Groups[1].Value.Trim();
                if (item.Length != 0)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>Bracketed numbers of a cell; throws on an item that is not a number.</summary>
        public static List<int> ParseIdList(string data)
        {
            return ParseIdStringList(data).ConvertAll(item => int.Parse(item));
        }

        /// <summary>"1" is true, "0" or an empty cell false; anything else throws.</summary>
        public static bool ParseFlag(string data)
        {
            string value = (data ?? string.Empty).Trim();
            if (value.Length == 0 || value == "0") { return false; }
            if (value == "1") { return true; }
            throw new FormatException(string.Format("Invalid flag ({0}).", data));
        }
    }
}
