/*
 * Wraps one voltage reading as a whole number. RemoteVoltageData builds it from the integer it
 * receives.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteVoltageValue
    {
        private int _voltage;
        [DataMember]
        public int Voltage
        {
            get { return _voltage; }
            set { _voltage = value; }
        }

        private RemoteVoltageValue()
        { }

        public RemoteVoltageValue(int voltage)
        {
            _voltage = voltage;
        }
    }
}
