/*
 * Holds one temperature as whole degrees in both Celsius and Fahrenheit.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteTemperatureValue
    {
        private int _degC;
        [DataMember]
        public int DegC
        {
            get { return _degC; }
            set { _degC = value; }
        }

        private int _degF;
        [DataMember]
        public int DegF
        {
            get { return _degF; }
            set { _degF = value; }
        }


        private RemoteTemperatureValue()
        { }

        /// <summary>
        /// Each value is rounded down, not toward zero: 25.9 becomes 25 and -0.5 becomes -1. The
        /// two values are stored independently and are never converted from each other.
        /// </summary>
        public RemoteTemperatureValue(double degC, double degF)
        {
            _degC = (int)Math.Floor(degC);
            _degF = (int)Math.Floor(degF);
        }
    }
}
