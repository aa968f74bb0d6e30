/*
 * Holds one timestamped AC voltage sample with a numeric status code. As in the temperature
 * sample, the timestamp is a DateTime exchanged as text in a fixed invariant layout. One
 * constructor stores the status code as given. The other maps a ProjectorInternalData.ErrorStatus
 * onto the codes 0, 1 and 2.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteVoltageData
    {
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        // 0:正常 1:警告 2:エラー
        private const int ACVOLTAGE_STATUS_NORMAL = 0;
        private const int ACVOLTAGE_STATUS_WARNING = 1;
        private const int ACVOLTAGE_STATUS_ERROR = 2;

        private DateTime _saveDateTime;
        [DataMember]
        public string SaveDateTime
        {
            get { return _saveDateTime.ToString(DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo); }
            set
            {
                DateTime temp;
                // Null or mismatched text, such as a date written with dashes, gives
                // DateTime.MinValue, which compares earlier than every parsed sample.
                if (!DateTime.TryParseExact(value, DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out temp))
                    temp = DateTime.MinValue;

                _saveDateTime = temp;
            }
        }

        /// <summary>
        /// SaveDate is not a data member. RemoteVoltageSection.Add reads it to track the newest
        /// time.
        /// </summary>
        public DateTime SaveDate
        {
            get { return _saveDateTime; }
        }

        private RemoteVoltageValue _currentVoltage;
        [DataMember]
        public RemoteVoltageValue CurrentVoltage
        {
            get { return _currentVoltage; }
            set { _currentVoltage = value; }
        }

        private int _status;
        [DataMember]
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }


        private RemoteVoltageData()
        { }

        /// <summary>
        /// Status is stored without a range check, so values outside 0 to 2 are kept as they are.
        /// </summary>
        public RemoteVoltageData(DateTime saveDateTime, int acvlotage, int status)
        {
            _saveDateTime = saveDateTime;
            _currentVoltage = new RemoteVoltageValue(acvlotage);
            _status = status;
        }


        public RemoteVoltageData(DateTime saveDateTime, int acvlotage, ProjectorInternalData.ErrorStatus errorStatus)
        {
            _saveDateTime = saveDateTime;
            _currentVoltage = new RemoteVoltageValue(acvlotage);
            switch (errorStatus)
            {
                // Default shares the Normal case, so any ErrorStatus value not listed maps to 0.
                // Error maps to 2 and Warning maps to 1.
                default:
                case ProjectorInternalData.ErrorStatus.Normal: _status = ACVOLTAGE_STATUS_NORMAL; break;
                case ProjectorInternalData.ErrorStatus.Error: _status = ACVOLTAGE_STATUS_ERROR; break;
                case ProjectorInternalData.ErrorStatus.Warning: _status = ACVOLTAGE_STATUS_WARNING; break;
            }
        }
    }
}
