/*
 * Stores one timestamped temperature reading; the timestamp is serialized as invariant-culture
 * text in a fixed format and parsed back into a DateTime when the text is set.
 */
using System;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;
using System.Globalization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceTemperatureData
    {
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        private DateTime _saveDateTime;
        private RemoteTemperatureValue _currentTemperature;

        /// <summary>
        /// Not a DataMember; it is the parsed value that the section and history searches compare.
        /// </summary>
        public DateTime SaveDate { get { return _saveDateTime; } }

        [DataMember]
        public string SaveDateTime
        { 
            // The format stops at seconds, so fractional seconds are lost on a round trip.
            get { return _saveDateTime.ToString(DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo); }
            set
            {
                DateTime resultDateTime;
                if (!DateTime.TryParseExact(
                    value, 
                    DATE_TIME_FORMAT, 
                    DateTimeFormatInfo.InvariantInfo, 
                    DateTimeStyles.NoCurrentDateDefault,
                    out resultDateTime))
                {
                    // Text that does not match the format exactly becomes DateTime.MinValue, which
                    // the newest-reading searches never count as newer than their starting value.
                    resultDateTime = DateTime.MinValue;
                }

                _saveDateTime = resultDateTime;
            }
        }

        [DataMember]
        public RemoteTemperatureValue CurrentTemperature { get { return _currentTemperature; } set { _currentTemperature = value; } }

        private DeviceTemperatureData()
        {
        }

        public DeviceTemperatureData(DateTime saveDateTime, TemperaturePartsData partsData)
        {
            _saveDateTime = saveDateTime;
            // Copies the Celsius and Fahrenheit values into a new RemoteTemperatureValue instead
            // of keeping a reference to partsData.
            _currentTemperature = new RemoteTemperatureValue(partsData.CurrentTemperature.DegC, partsData.CurrentTemperature.DegF);
        }
    }
}
