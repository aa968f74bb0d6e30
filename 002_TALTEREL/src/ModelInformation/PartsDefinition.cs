/*
 * Base type for per-part maintenance definitions, plus static helpers that turn raw definition
 * text into typed values. A part is identified by PartsId together with its PartsType.
 * PartsDefinitionId joins the two into a string that PartsDefinitionList uses for lookups. Because
 * that string is computed, it is not serialized. The XmlInclude attributes let the XML serializer
 * handle the concrete subclasses through this abstract base.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TALTEREL.ModelInformation
{
	[Serializable]
	[XmlInclude(typeof(UpperLimitPartsDefinition))]
	[XmlInclude(typeof(PreWarningPartsDefinition))]
	public abstract class PartsDefinition
	{
		/// <summary>
		/// Example: PartsId "FAN1" with Type Replace gives "(FAN1)_(Replace)", using the enum's
		/// name as its text.
		/// </summary>
		public const string PARTS_DEFINITION_ID_FORMAT = "({0})_({1})";
		private const string PARTS_TYPE_STRING_CLEANING = "CLEANING";
		private const string PARTS_TYPE_STRING_REPLACE = "REPLACE";
		private const string PARTS_TYPE_STRING_OVERHAUL = "OVERHAUL";
		private const string PARTS_TYPE_STRING_VOLTAGEWARN = "VOLTAGE_WARNING";
		private const string PARTS_TYPE_STRING_CLOGWARN = "CLOG_WARNING";
		private const string PARTS_TYPE_STRING_SIMPLE_VOLTAGEWARN = "SIMPLE_VOLTAGE_WARNING";
		private const string PARTS_TYPE_STRING_TEMPERATURE = "TEMPERATURE";
		private const string PARTS_TYPE_STRING_CONT_OPE_INFOMATION = "CONT_OPE_INFOMATION";
        private const string PARTS_TYPE_STRING_SELFBITE_VOLTAGEWARN = "SELFBIT_VOLTAGE_WARNING";
        private const string PARTS_TYPE_STRING_FEATURE_REMOTE_PREVIEW = "FEATURE_REMOTE_PREVIEW";
        private const string PARTS_TYPE_STRING_FEATURE_RESET_POWER = "FEATURE_RESET_POWER";

        protected string _partsDefinitionId;
        protected string _partsId;
        protected PartsType _type;
        /// <summary>
        /// OptionalField lets binary-serialized data without this field still deserialize. The flag
        /// then stays false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        protected bool _isVariableParts;

		/// <summary>
		/// XmlIgnore keeps this derived id out of XML. It is rebuilt from PartsId and Type on every
		/// read.
		/// </summary>
		[XmlIgnore]
		public string PartsDefinitionId
		{
			get {
                return string.Format(PARTS_DEFINITION_ID_FORMAT, PartsId, Type);
			}
		}
        public string PartsId
        {
            get { return _partsId; }
            set { _partsId = value; }
        }

        public PartsType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public bool IsVariableParts
        {
            get { return _isVariableParts; }
            set { _isVariableParts = value; }
        }
        /// <summary>
        /// Matching is exact and case-sensitive, with no trimming. Any unlisted string gives
        /// PartsType.Undefined, and so does null, which falls to the default branch.
        /// </summary>
        public static PartsType ParseType(string data)
        {
            switch (data)
            {
                case PARTS_TYPE_STRING_CLEANING:
                    return PartsType.Cleaning;
                case PARTS_TYPE_STRING_REPLACE:
                    return PartsType.Replace;
                case PARTS_TYPE_STRING_OVERHAUL:
                    return PartsType.Overhaul;
                case PARTS_TYPE_STRING_VOLTAGEWARN:
                    return PartsType.VoltageWarning;
                case PARTS_TYPE_STRING_CLOGWARN:
                    return PartsType.ClogWarning;
                case PARTS_TYPE_STRING_SIMPLE_VOLTAGEWARN:
                    return PartsType.SimpleVoltageWarning;
                case PARTS_TYPE_STRING_TEMPERATURE:
                    return PartsType.__Temperature;
                case PARTS_TYPE_STRING_CONT_OPE_INFOMATION:
                    return PartsType.ContinuousOperationInfomation;
                case PARTS_TYPE_STRING_SELFBITE_VOLTAGEWARN:
                    return PartsType.SelfBitVoltageWarning;
                case PARTS_TYPE_STRING_FEATURE_REMOTE_PREVIEW:
                    return PartsType.FeatureRemotePreview;
                case PARTS_TYPE_STRING_FEATURE_RESET_POWER:
                    return PartsType.FeatureResetPower;
                default:
                    return PartsType.Undefined;
            }
        }

        public static string ParsePartsId(string data)
        {
            // Trims surrounding whitespace. Null input throws NullReferenceException.
            return data.Trim();
        }

        /// <summary>
        /// Both flag parsers delegate to DefinitionParser.ParseFlag, so they accept the same text.
        /// </summary>
        public static bool ParseAutoResetFlag(string data)
        {
            return DefinitionParser.ParseFlag(data);
        }

        public static bool ParseVariablePartsFlag(string data)
        {
            return DefinitionParser.ParseFlag(data);
        }

        public static string ParseDetailMessageId(string data)
        {
            return data.Trim();
        }

        public static List<string> ParseProcedureMessageId(string data)
        {
            return DefinitionParser.ParseIdStringList(data);
        }

        /// <summary>
        /// The text is either a number or a condition id. Example: "120" sets threshold to 120,
        /// leaves conditionId null and returns true. "COND_A" sets threshold to 0 and conditionId
        /// to "COND_A" and returns false. TryParse uses the current culture's number format.
        /// </summary>
        public static bool ParseThresholdValue(string data, out double threshold, out string conditionId)
        {
            conditionId = null;
            if (!double.TryParse(data, out threshold))
            {
                // Null data fails TryParse and then throws NullReferenceException on Trim.
                conditionId = data.Trim();
                return false;
            }
            return true;
        }

	}
}
