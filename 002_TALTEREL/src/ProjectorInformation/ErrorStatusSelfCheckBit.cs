/*
 * Error status that also carries a list of CommandId values; its constructors pass type, detail ID
 * and procedure IDs to the base and store the command list as given.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    [Serializable]
    public class ErrorStatusSelfCheckBit : ErrorStatus
    {
        private List<CommandId> _command_id_list = new List<CommandId>();
        public List<CommandId> CommandIdList
        {
            // A null stored list reads back as a new, unstored empty list, so additions to it are
            // lost.
            get { return _command_id_list ?? new List<CommandId>(); }
            set { _command_id_list = value ?? new List<CommandId>(); }
        }

        private ErrorStatusSelfCheckBit() { }
        public ErrorStatusSelfCheckBit(ErrorType type, string detailMessageId, List<CommandId> command_id)
            : base(type, detailMessageId)
        {
            _command_id_list = command_id;
        }

        public ErrorStatusSelfCheckBit(ErrorType type, string detailMessageId, List<string> procedureMessageId, List<CommandId> command_id)
            : base(type, detailMessageId, procedureMessageId)
        {
            _command_id_list = command_id;
        }
    }
}
