using SyvaLin;

namespace BRIROREN
{
    /// <summary>
    /// One command slot of a schedule: the command number as text and the data that goes with it
    /// (image distribution setting, contents list, telop list...).
    /// </summary>
    public class ScheduleCommandInfo
    {
        private string _cmdStr;
        private object _data;

        public string CmdStr
        {
            get { return _cmdStr; }
            set { _cmdStr = value; }
        }

        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary>
    /// The command number a schedule stores in its first slot for each action other than the
    /// plain power/mute/input commands. The numbers are those of the PJLink command names the
    /// schedule screen reads them back as (FrmScheduleEdit.drawActionViewCore).
    /// </summary>
    public enum ScheduleCommandType
    {
        Brightness = EnuPJLinkCommand.CmdAutoAdjustment,
        ImageDist = EnuPJLinkCommand.CmdImageDistribution,
        ImageDlete = EnuPJLinkCommand.CmdImageDelete,
        OrderCommand = EnuPJLinkCommand.CmdOrderCommand,
        SendContents = EnuPJLinkCommand.CmdSendContents,
        FlatContent = EnuPJLinkCommand.CmdFlatContentsDistribution,
        LightIDControl = EnuPJLinkCommand.CmdLightIDControl,
        TelopDistribution = EnuPJLinkCommand.CmdTelopTransfer,
        TelopDelete = EnuPJLinkCommand.CmdTelopDelete,
        CommandList = EnuPJLinkCommand.CommandListOperation,
    }

    /// <summary>
    /// What the service asks the GUI to do with a command-list schedule it hands on
    /// (the action number of GetUpdateIxritecCommandScheduleInfo; 1 is the form's default).
    /// </summary>
    public enum ECommandScheduleAction
    {
        Add = 1,
        Update = 2,
        Delete = 3,
    }

    /// <summary>
    /// Command numbers a schedule uses beyond the PJLink names: DIRECT_BUTTONL is an input switch
    /// by a DIGITAL LINK box's direct button.
    /// </summary>
    public enum ExtendedPJLinkCommand
    {
        DIRECT_BUTTONL = EnuPJLinkCommand.DL_BOX_CTRL_BTN,
    }
}
