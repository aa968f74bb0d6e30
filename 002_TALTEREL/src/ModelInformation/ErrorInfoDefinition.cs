/*
 * Describes one rule for reading an error status. It holds which parameter position is checked,
 * which value at that position signals the error, and the error type, detail message ID, procedure
 * message IDs and technical code that apply. The static Parse methods turn raw text fields into
 * the typed values for these properties, and ErrorInfoDefinitionList matches the resulting rules
 * against a status string.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.ModelInformation
{
    /// <summary>G[ݒ[<para>_f</para></summary>
    [Serializable]
    public class ErrorInfoDefinition
    {
        /// <summary>p[^RNglXĝ„Ԗڂ</summary>
        private int _paramNo;
        /// <summary>l</summary>
        private string _value;
        /// <summary>G[^Cv</summary>
        private ErrorType _errorType;
        /// <summary>ڍְٕID</summary>
        private string _detailMessageId;
        /// <summary>菇ְٕID̃XgiD؂蕶float:j</summary>
        private List<string> _procedureMessageId = new List<string>();
        /// <summary>@`R[h</summary>
        private string _technicalCode = string.Empty;

        /// <summary>p[^RNglXĝ„Ԗڂ</summary>
        public int ParamNo
        {
            get
            {
                return _paramNo;
            }
            set
            {
                _paramNo = value;
            }
        }

        /// <summary>l</summary>
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>G[^Cv</summary>
        public ErrorType ErrorType
        {
            get
            {
                return _errorType;
            }
            set
            {
                _errorType = value;
            }
        }

        /// <summary>ڍְٕID</summary>
        public string DetailMessageId
        {
            get
            {
                return _detailMessageId;
            }
            set
            {
                _detailMessageId = value;
            }
        }

        /// <summary>菇ְٕID̃</summary>
        public List<string> ProcedureMessageId
        {
            get
            {
                // Both accessors turn null into an empty list, so callers can enumerate the result
                // without a null check. If the field were ever null, the list the getter hands out
                // would not be stored, so anything added to it would be lost.
                return _procedureMessageId ?? new List<string>();
            }
            set
            {
                _procedureMessageId = value ?? new List<string>();
            }
        }
        /// <summary>@`R[h</summary>
        public string TechnicalCode
        {
            get
            {
                return _technicalCode;
            }
            set
            {
                _technicalCode = value;
            }
        }

        /// <summary>G[p[^Ɋi[p[^RNl߂</summary>
        /// <param name="data">pNl</param>
        /// <returns>p[^RNl</returns>
        /// <throws>ParameteȑĂ͌sȂB݂Q[qfADIXvC͕sȂA</throws>
        public static int ParseParamNo(string data)
        {
            // int.Parse throws FormatException for non-numeric text and ArgumentNullException for
            // null. "3" yields 3, which GetErrorStatus compares with a 1-based character position.
            return int.Parse(data);
        }

        /// <summary>G[p[^Ɋi[l߂B</summary>
        /// <param name="data">pNl</param>
        /// <returns>l</returns>
        /// <remarks>񕞌B͂₰Ăg݂āAK\ȂHāBedl߂</remarks>
        public static string ParseValue(string data)
        {
            // The text is returned unchanged. GetErrorStatus compares it with a single character,
            // so only one-character values can ever match.
            return data;
        }

        /// <summary>G[^Ci[^Cv߂</summary>
        /// <param name="data">pNl</param>
        /// <returns>G[^Cv</returns>
        /// /// <throws>Information()ɊY閳Īۂ͕sȂB</throws>
        public static ErrorType ParseErrorType(string data)
        {
            // Null or empty text maps to ErrorType.Undefined instead of reaching Enum.Parse, which
            // would throw.
            if (string.IsNullOrEmpty(data))
            {
                return ErrorType.Undefined;
            }
            // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
            // A numeric string is also accepted and cast, even when no member has that value.
            return (ErrorType)(Enum.Parse(typeof(ErrorType), data));
        }
        /// <summary>ڍְٕID߂</summary>
        /// <param name="data">pNl</param>
        /// <returns>ڍְٕID</returns>
        public static string ParseDetailMessageId(string data)
        {
            return data;
        }
        /// <summary>菇ְٕID̃XglXg߂</summary>
        /// <param name="data">pNl(ID؂)</param>
        /// <returns>菇ְŢݸޔzņ菇Ȃꍇ͋zn</returns>
        /// <remarks>
        /// jC65J[\Ƃ͂
        /// null߲݂ݒɴݰ葱\͂͂
        /// </remarks>
        public static List<string> ParseProcedureMessageId(string data)
        {
            // The splitting is left to DefinitionParser.ParseIdStringList, so its rules for
            // separators and empty input apply.
            return DefinitionParser.ParseIdStringList(data);
        }
        /// <summary>@`R[h߂</summary>
        /// <param name="data">pNl</param>
        /// <returns>@`R[h</returns>
        public static string ParseTechnicalCode(string data)
        {
            return data;
        }
    }
}
