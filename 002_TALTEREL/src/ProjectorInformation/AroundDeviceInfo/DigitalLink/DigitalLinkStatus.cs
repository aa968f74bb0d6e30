/*
 * Builds the state of a device from separate text replies: model name, five input channels, three
 * output channels, the selected input, and fan, caption and computer-input values. Each Set method
 * checks its part, stores it and returns true. On failure it records a specific
 * DigitalLinkComStatus in Result and returns false, and a success leaves Result unchanged. The
 * channel lists must be filled before their signal names and the input selection, because those
 * steps require exactly five or three stored entries.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink
{
    /// <summary>Around Device Information Digital Link</summary>
    [Serializable]
    public class DigitalLinkStatus
    {
        /// <summary>Supported model name header</summary>
        public static readonly string SUPPORT_MODEL_NAME_HEADER = "YFB200";

        /// <summary>MODEL NAMEԹt@bNX</summary>
        private string _modelName = string.Empty;

        /// <summary>IFORMATION METERZ[WԹt@bNX</summary>
        private List<InputStatus> _inputStatusList = new List<InputStatus>();

        /// <summary>OUTPUT SIGNAL METERZ[WԹt@bNX</summary>
        private List<OutputStatus> _outputStatusList = new List<OutputStatus>();

        /// <summary>̓`l(5)</summary>
        private const int INPUT_CHANNEL_COUNT = 5;

        /// <summary>o̓`l(3)</summary>
        private const int OUTPUT_CHANNEL_COUNT = 3;

        /// <summary>{޲õef[^</summary>
        private DigitalLinkComStatus _result;

        /// <summary>swҹss⑬rdqfxm[h</summary>
        private uint _fanRpm;

        /// <summary>swҹst</summary>
        private uint _fanWarningRpm;

        /// <summary>ё޸׽
        /// @0:ONA1:OFF</summary>
        private uint _closedCaption;

        /// <summary>R1ܰ
        /// @0:PCA1:SOG</summary>
        private uint _computer1Input;

        /// <summary>Initialize</summary>
        public void Initialize()
        {
            // Sets Result back to IDLE and replaces both channel lists with new empty ones so the
            // Set methods can fill them again. The fan, caption and computer-input values keep
            // their previous values.
            _result = DigitalLinkComStatus.IDLE;
            _modelName = string.Empty;
            _inputStatusList = new List<InputStatus>();
            _outputStatusList = new List<OutputStatus>();
        }

        /// <summary>yO̓z݃lݒ肷B</summary>
        /// <param name="modelName">f</param>
        /// <returns>樾</returns>
        public bool SetModelName(string modelName)
        {
            // {ƼƸڍtęԷYFB200򂷂
            if (string.IsNullOrEmpty(modelName))
            {
                // A null or empty name is rejected before the prefix test, and each rejection has
                // its own result code.
                _result = DigitalLinkComStatus.SetModelNameEmptyError;
                return false;
            }
            // StartsWith without a comparison argument is culture-sensitive and case-sensitive.
            // "YFB200X" passes, while "yfb200" and "AB-YFB200" fail. A rejected name leaves the
            // previous model name in place.
            if (!modelName.StartsWith(SUPPORT_MODEL_NAME_HEADER))
            {
                _result = DigitalLinkComStatus.SetModelNameDifferentError;
                return false;
            }
            // Only a name that passes both checks is stored.
            _modelName = modelName;
            return true;
        }

        /// <summary>
        /// @yO̓z݃lݒ肷B
        /// </summary>
        /// <param name="channelInputList">`l</param>
        /// <returns>樾</returns>
        public bool SetChannelInputList(string channelInputList)
        {
            // The reply must split on commas into exactly five entries. "A:a,B:b,C:c,D:d,E:e"
            // passes, while four or six entries are rejected before anything is stored.
            string[] splitList = channelInputList.Split(',');
            if (splitList == null || splitList.Length != INPUT_CHANNEL_COUNT)
            {
                // Result keeps ChannelInputListError after this, so callers can read Result to
                // learn which step failed.
                _result = DigitalLinkComStatus.ChannelInputListError;
                return false;
            }
            // Entries are appended to the existing list, so Initialize must run before the list is
            // filled again. If one entry lacks exactly one colon, the entries before it stay in
            // the list and the count no longer equals five.
            foreach (var item in splitList)
            {
                var status = new InputStatus();
                if (! status.SetChannenInputName(item))
                {
                    _result = DigitalLinkComStatus.ChannelInputListError;
                    return false;
                }
                _inputStatusList.Add(status);
            }
            return true;
        }

        /// <summary> IFORMATION METERZ[WݒB</summary>
        /// <param name="inputSignalNameList">OUTPUT SIGNAL METERZ[W</param>
        /// <returns>樾</returns>
        public bool SetInputSignal(List<string> inputSignalNameList)
        {
            if (inputSignalNameList == null
                || inputSignalNameList.Count != INPUT_CHANNEL_COUNT)
            {
                // A null list, or one with a count other than five, is rejected before any channel
                // is touched.
                _result = DigitalLinkComStatus.ChannelInputSignalError;
                return false;
            }
            // Signal names are applied to channels that are already stored, so SetChannelInputList
            // must have succeeded first; otherwise this count check fails.
            if (_inputStatusList == null
                || _inputStatusList.Count != INPUT_CHANNEL_COUNT)
            {
                _result = DigitalLinkComStatus.ChannelInputSignalError;
                return false;
            }
            // The i-th name goes to the i-th channel, in the order the channel list was given.
            for (int i = 0; i < _inputStatusList.Count; i ++)
            {
                if (! _inputStatusList[i].SetSignalName(inputSignalNameList[i]))
                {
                    _result = DigitalLinkComStatus.ChannelInputSignalError;
                    return false;
                }
            }
            return true;
        }

        /// <summary>yo̓z݃lݒ肷B</summary>
        /// <param name="channelOutputList">`l</param>
        /// <returns>樾</returns>
        public bool SetChannelOutputList(string channelOutputList)
        {
            // Follows the same rule as the input list, but requires exactly three comma-separated
            // entries.
            string[] splitList = channelOutputList.Split(',');
            if (splitList == null || splitList.Length != OUTPUT_CHANNEL_COUNT)
            {
                _result = DigitalLinkComStatus.ChannelOutputListError;
                return false;
            }
            // Entries are appended here as they are for inputs, and Initialize empties the list
            // before it is filled again.
            foreach (var item in splitList)
            {
                var status = new OutputStatus();
                if (! status.SetChannenOutputName(item))
                {
                    _result = DigitalLinkComStatus.ChannelOutputListError;
                    return false;
                }
                _outputStatusList.Add(status);
            }
            return true;
        }

        /// <summary>@yo̓ NAME WԹt@bNXz݃lݒ肷B</summary>
        /// <param name="outputSignalNameList">OUTPUT SIGNAL METERZ[W</param>
        /// <returns>樾</returns>
        public bool SetOutputSignal(List<string> outputSignalNameList)
        {
            if (outputSignalNameList == null
                || outputSignalNameList.Count != OUTPUT_CHANNEL_COUNT)
            {
                _result = DigitalLinkComStatus.ChannelOutputSignalError;
                return false;
            }
            // Requires the three output channels stored by SetChannelOutputList.
            if (_outputStatusList == null
                || _outputStatusList.Count != OUTPUT_CHANNEL_COUNT)
            {
                _result = DigitalLinkComStatus.ChannelOutputSignalError;
                return false;
            }
            for (int i = 0; i < _outputStatusList.Count; i++)
            {
                if (!_outputStatusList[i].SetSignalName(outputSignalNameList[i]))
                {
                    _result = DigitalLinkComStatus.ChannelOutputSignalError;
                    return false;
                }
            }
            return true;
        }

        /// <summary>{Ďl艳ݒB</summary>
        /// <param name="selectInputChannel">̓`l(hU`)</param>
        /// <returns>樾</returns>
        public bool SetSelectInputChannel(string selectInputChannel)
        {
            // A selection can only be made once the five input channels exist.
            if (_inputStatusList == null
                || _inputStatusList.Count != INPUT_CHANNEL_COUNT)
            {
                _result = DigitalLinkComStatus.ChannelSelectInputError;
                return false;
            }
            // K͑I͏Ԃɏ
            _inputStatusList.ForEach(item => { item.SelectInput = false; });
            // Every channel is cleared first. The loop then marks the first channel whose short
            // name equals the argument and stops, so with duplicate short names only the earliest
            // is selected. If nothing matches, no channel is selected and the method still returns
            // true.
            for (int i = 0; i < _inputStatusList.Count; i ++)
            {
                if (_inputStatusList[i].SetSelectInputChannel(selectInputChannel))
                {
                    break;
                }
            }
            return true;
        }

        /// <summary>swҹss⑬rdqfxm[hݒB</summary>
        /// <param name="fanRpm">fqfxm[h</param>
        /// <returns>樾</returns>
        public bool SetFanRpm(uint fanRpm)
        {
            // The fan, caption and computer-input values are stored without any range check, and
            // their setters always report success.
            _fanRpm = fanRpm;
            return true;
        }

        /// <summary>swҹst</summary>
        /// <param name="fanWarningRpm">t</param>
        /// <returns>樾</returns>
        public bool SetFanWarningRpm(uint fanWarningRpm)
        {
            _fanWarningRpm = fanWarningRpm;
            return true;
        }

        /// <summary>ё޸׽</summary>
        /// <param name="closedCaption">ё޸</param>
        /// <returns>樾</returns>
        public bool SetClosedCaption(uint closedCaption)
        {
            _closedCaption = closedCaption;
            return true;
        }

        /// <summary>R1ܰ</summary>
        /// <param name="computer1Input">R1ܰ</param>
        /// <returns>樾</returns>
        public bool SetComputer1Input(uint computer1Input)
        {
            _computer1Input = computer1Input;
            return true;
        }

        /// <summary>w肵DigitalLinkStatusg񍷂݂</summary>
        /// <param name="status">XV[^X</param>
        public void UpdateInfo(DigitalLinkStatus status)
        {
            // Copies every field from the other status, so a null argument throws. The two lists
            // are taken by reference, so afterwards both objects share the same InputStatus and
            // OutputStatus lists, and later changes through one show in the other.
            _result = status.Result;
            _modelName = status.ModelName;
            _inputStatusList = status.InputStatus;
            _outputStatusList = status.OutputStatus;
            _fanRpm = status.FanRpm;
            _fanWarningRpm = status.FanWarningRpm;
            _closedCaption = status.ClosedCaption;
            _computer1Input = status.Computer1Input;
        }

        /// <summary>{Ƃ</summary>
        public DigitalLinkComStatus Result
        {
            get
            {
                // Holds the code of the latest failure. Successful calls don't reset it, so an old
                // error stays until Initialize or this setter changes it.
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        /// <summary>MODEL NAME</summary>
        public string ModelName
        {
            get
            {
                return _modelName;
            }
        }

        /// <summary>IFORMATION METERZ[W</summary>
        public List<InputStatus> InputStatus
        {
            get {
                // Returns the stored list itself rather than a copy, so callers can change its
                // entries. A new empty list is returned only when the field is null.
                return _inputStatusList ?? new List<InputStatus>();
            }
        }

        /// <summary>OUTPUT SIGNAL METERZ[W</summary>
        public List<OutputStatus> OutputStatus
        {
            get {
                // Follows the same rule as InputStatus: the live list, or a new empty list when
                // the field is null.
                return _outputStatusList ?? new List<OutputStatus>();
            }
        }

        /// <summary>swҹss⑬rdqfxm[h</summary>
        public uint FanRpm
        {
            get {
                return _fanRpm;
            }
        }

        /// <summary>swҹst</summary>
        public uint FanWarningRpm
        {
            get {
                return _fanWarningRpm;
            }
        }

        /// <summary>ё޸׽
        /// @ONAOFF</summary>
        public uint ClosedCaption
        {
            get {
                return _closedCaption;
            }
        }

        /// <summary>R1ܰ
        /// @PCASOG</summary>
        public uint Computer1Input
        {
            get {
                return _computer1Input;
            }
        }
    }

    /// <summary>IFORMATION METERZ[W</summary>
    [Serializable]
    public class InputStatus
    {
        /// <summary> Short NAME</summary>
        private string _shortName = string.Empty;

        /// <summary> Long NAME</summary>
        private string _longName = string.Empty;

        /// <summary>Signal NAME</summary>
        private string _signalName = string.Empty;

        /// <summary>INPUT CHANNELߑI</summary>
        private bool _selectInput = false;

        /// <summary>NAME</summary>
        private const int NAME_SEPARATE_COUNT = 2;

        /// <summary>͂̃VXeXãl``z݂lݒ肷</summary>
        /// <param name="name"> ŭ̓`l</param>
        /// <returns>樾</returns>
        public bool SetChannenInputName(string name)
        {
            // : ŋ؂ Short Name : Long Name Ƃ
            string[] splitName = name.Split(':');
            // The name needs exactly one colon. "A:Alpha" gives short name "A" and long name
            // "Alpha", while "A" or "A:B:C" returns false and leaves the previous names.
            if (splitName == null || splitName.Length != NAME_SEPARATE_COUNT)
            {
                return false;
            }
            _shortName = splitName[0];
            _longName = splitName[1];
            return true;
        }

        /// <summary>͂̃VXeXãlIFORMATION METERZ[Wݒ肷B</summary>
        /// <param name="name"> ŭ̓`l</param>
        /// <returns>樾</returns>
        public bool SetSignalName(string name)
        {
            // Any text, including null or empty, is accepted as the signal name.
            _signalName = name;
            return true;
        }

        /// <summary>`l݂lݒ肷</summary>
        /// <param name="name"> ŭ̓`l</param>
        /// <returns>樾</returns>
        public bool SetSelectInputChannel(string name)
        {
            // The match is an exact, case-sensitive equality with the short name. A non-match also
            // clears the flag, so calling this on every channel leaves only matching channels
            // selected.
            if (_shortName == name)
            {
                _selectInput = true;
                return true;
            }
            _selectInput = false;
            return false;
        }

        /// <summary>SHORT NAME</summary>
        public string ShortName
        {
            get {
                return _shortName;
            }
        }

        /// <summary>LONG NAME</summary>
        public string LongName
        {
            get {
                return _longName;
            }
        }

        /// <summary>SIGNAL NAME</summary>
        public string SignalName
        {
            get {
                return _signalName;
            }
        }

        /// <summary>INPUT CHANNEL߂ǂ</summary>
        public bool SelectInput
        {
            get
            {
                return _selectInput;
            }
            set
            {
                _selectInput = value;
            }
        }
    }

    /// <summary>OUTPUT SIGNAL METERZ[W</summary>
    [Serializable]
    public class OutputStatus
    {
        /// <summary> Short NAME</summary>
        private string _shortName = string.Empty;

        /// <summary> Long NAME</summary>
        private string _longName = string.Empty;

        /// <summary>Signal NAME</summary>
        private string _signalName = string.Empty;

        /// <summary>NAME</summary>
        private const int NAME_SEPARATE_COUNT = 2;

        /// <summary>o̓`l</summary>
        /// <param name="name">ޯ̓`l</param>
        /// <returns>樾</returns>
        public bool SetChannenOutputName(string name)
        {
            // : ŋ؂ Short Name : Long Name Ƃ
            string[] splitName = name.Split(':');
            // Uses the same short:long split as InputStatus and needs exactly two parts.
            if (splitName == null || splitName.Length != NAME_SEPARATE_COUNT)
            {
                return false;
            }
            _shortName = splitName[0];
            _longName = splitName[1];
            return true;
        }

        /// <summary>OUTPUT SIGNAL METERZ[Wݒ肷B</summary>
        /// <param name="name">ޯ̓`l</param>
        /// <returns>樾</returns>
        public bool SetSignalName(string name)
        {
            // Any text is stored as given.
            _signalName = name;
            return true;
        }

        /// <summary>SHORT NAME</summary>
        public string ShortName
        {
            get {
                return _shortName;
            }
        }

        /// <summary>LONG NAME</summary>
        public string LongName
        {
            get {
                return _longName;
            }
        }

        /// <summary>SIGNAL NAME</summary>
        public string SignalName
        {
            get {
                return _signalName;
            }
        }
    }
}
