/*
 * Adds a pre-warning stage to an upper-limit part: its own detail message, its own procedure
 * messages and a reset flag. PartsDefinitionFactory creates this type for AutoClean parts.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
    [Serializable]
    public class PreWarningPartsDefinition : UpperLimitPartsDefinition
    {
        private string _detailMessageId;
        private List<string> _procedureMessageId = new List<string>();
        private bool _useReset;

        public string PreWarningDetailMessageId
        {
            get { return _detailMessageId; }
            set { _detailMessageId = value; }
        }

        public List<string> PreWarningProcedureMessageId
        {
            // Never returns null. A null assignment becomes an empty list.
            get { return _procedureMessageId ?? new List<string>(); }
            set { _procedureMessageId = value ?? new List<string>(); }
        }

        public bool UseReset
        {
            get { return _useReset; }
            set { _useReset = value; }
        }
    }
}
