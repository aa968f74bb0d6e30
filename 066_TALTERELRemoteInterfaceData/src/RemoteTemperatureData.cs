/*
 * Holds one timestamped temperature sample with current, warning and shutdown values, each in
 * Celsius and Fahrenheit. The timestamp is kept as a DateTime but exchanged as text in one fixed
 * invariant layout, so the text does not vary with culture. The public constructor copies values
 * from a TemperaturePartsData and rounds each down to whole degrees through
 * RemoteTemperatureValue.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteTemperatureData
    {
        /// <summary>
        /// The getter and setter of SaveDateTime both use this layout, so changing it changes the
        /// exchanged text and makes text in the old layout fail to parse.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        private DateTime _saveDateTime;
        [DataMember]
        public string SaveDateTime
        {
            get { return _saveDateTime.ToString(DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo); }
            set
            {
                DateTime temp;
                // Text that is null or does not match the layout exactly, such as one with a T
                // between date and time, becomes DateTime.MinValue instead of throwing.
                if (!DateTime.TryParseExact(value, DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out temp))
                    temp = DateTime.MinValue;

                _saveDateTime = temp;
            }
        }

        /// <summary>
        /// SaveDate has no DataMember, so only the text form is exchanged; this getter is what the
        /// section and info types compare.
        /// </summary>
        public DateTime SaveDate
        {
            get { return _saveDateTime; }
        }

        private RemoteTemperatureValue _currentTemperature;
        [DataMember]
        public RemoteTemperatureValue CurrentTemperature
        {
            get { return _currentTemperature; }
            set { _currentTemperature = value; }
        }

        private RemoteTemperatureValue _warningTemperature;
        [DataMember]
        public RemoteTemperatureValue WarningTemperature
        {
            get { return _warningTemperature; }
            set { _warningTemperature = value; }
        }

        private RemoteTemperatureValue _shutdownTemperature;
        [DataMember]
        public RemoteTemperatureValue ShutdownTemperature
        {
            get { return _shutdownTemperature; }
            set { _shutdownTemperature = value; }
        }

        
        private RemoteTemperatureData()
        { }

        public RemoteTemperatureData(DateTime saveDateTime, TemperaturePartsData partsData)
        {
            _saveDateTime = saveDateTime;
            _currentTemperature = new RemoteTemperatureValue(partsData.CurrentTemperature.DegC, partsData.CurrentTemperature.DegF);
            _warningTemperature = new RemoteTemperatureValue(partsData.WarningTemperature.DegC, partsData.WarningTemperature.DegF);
            _shutdownTemperature = new RemoteTemperatureValue(partsData.ShutdownTemperature.DegC, partsData.ShutdownTemperature.DegF);
        }
    }
}
