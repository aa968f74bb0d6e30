/*
 * Defines one bit of a model's self-check status word: whether it is an upper, lower or virtual
 * upper bit, its bit number, the error it signals, the bits associated with it, its messages and
 * its related commands. The static Parse methods turn raw definition text into these values. Some
 * throw on bad input (ParseBitType, ParseBitNumber, ParseErrorType, ParseCommandId), and others
 * pass the text through unchanged.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
	[Serializable]
	public class SelfCheckBitDefinition
	{
		public BitType BitType
		{
			get { return _bitType; }
			set { _bitType = value; }
		}

		public int BitNumber
		{
			get { return _bitNumber; }
			set { _bitNumber = value; }
		}

        public TALTEREL.ProjectorInformation.ErrorType ErrorType
        {
            get { return _errorType; }
            set { _errorType = value; }
        }
		/// <summary>
		/// Defaults to Lower, so a definition without a bit type counts as a real lower bit in
		/// SelfCheckBitDefinitionList.
		/// </summary>
		private BitType _bitType = BitType.Lower;

		private int _bitNumber;

        private ProjectorInformation.ErrorType _errorType;

		/// <summary>
		/// Bit numbers linked to this bit. SelfCheckBitDefinitionList uses them both to attach
		/// sub-statuses and to derive virtual upper bits.
		/// </summary>
		private List<int> _associatedBits = new List<int>();

		public List<int> AssociatedBits
		{
			get { return _associatedBits ?? new List<int>(); }
			set { _associatedBits = value ?? new List<int>(); }
		}

		private string _detailMessageId;

		public string DetailMessageId
		{
			get { return _detailMessageId; }
			set { _detailMessageId = value; }
		}

		private List<string> _procedureMessageId = new List<string>();

		public List<string> ProcedureMessageId
		{
			get { return _procedureMessageId ?? new List<string>(); }
			set { _procedureMessageId = value ?? new List<string>(); }
		}

		private List<CommandId> _commandId = new List<CommandId>();

		public List<CommandId> CommandId
		{
			get { return _commandId ?? new List<CommandId>(); }
			set { _commandId = value ?? new List<CommandId>(); }
        }

		/// <summary>
		/// Starts as an empty string, not null.
		/// </summary>
		private string _technicalCode = string.Empty;

		public string TechnicalCode
		{
			get { return _technicalCode; }
			set { _technicalCode = value; }
		}

        private const string UPPER_BIT_TYPE_STRING = "U";
        private const string LOWER_BIT_TYPE_STRING = "L";
        private const string VIRTUAL_UPPER_BIT_TYPE_STRING = "VU";

		/// <summary>
		/// Only exact, case-sensitive "U", "L" or "VU" are accepted. Anything else throws
		/// ArgumentException, and null throws NullReferenceException.
		/// </summary>
		public static BitType ParseBitType(string data)
		{
			if (data.Equals(UPPER_BIT_TYPE_STRING))
			{
				return BitType.Upper;
			}
			else if (data.Equals(LOWER_BIT_TYPE_STRING))
			{
				return BitType.Lower;
			}
            else if (data.Equals(VIRTUAL_UPPER_BIT_TYPE_STRING))
            {
                return BitType.VirtualUpper;
            }
            else
            {
                throw new ArgumentException();
            }
		}

		public static int ParseBitNumber(string data)
		{
			// int.Parse throws FormatException for non-numeric text.
			return int.Parse(data);
		}

        public static List<int> ParseAssociatedBit(string data)
        {
            return DefinitionParser.ParseIdList(data);
        }

        public static ProjectorInformation.ErrorType ParseErrorType(string data)
        {
            // Null or empty text means no error type and gives Undefined, not an exception.
            if (string.IsNullOrEmpty(data))
            {
                return ProjectorInformation.ErrorType.Undefined;
            }
            // Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
            return (ProjectorInformation.ErrorType)Enum.Parse(typeof(ProjectorInformation.ErrorType), data);
        }

        public static string ParseDetailMessageId(string data)
		{
			return data;
		}

		public static List<string> ParseProcedureMessageId(string data)
		{
            return DefinitionParser.ParseIdStringList(data);
        }

        public static List<CommandId> ParseCommandId(string data)
        {
            // Missing text gives an empty command list.
            if (string.IsNullOrEmpty(data))
            {
                return new List<CommandId>();
            }
            return DefinitionParser.ParseIdStringList(data).ConvertAll(delegate(string item) {
										// Each id string must be an exact CommandId name, or
										// Enum.Parse throws and the whole list fails.
										return (CommandId)Enum.Parse(typeof(CommandId), item);
									});
        }

		public static string ParseTechnicalCode(string data)
		{
			return data;
		}
	}
}
