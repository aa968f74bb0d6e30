/*
 * Names one temperature part by id and display name, with no readings attached.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class RemoteTemperatureType
    {
        private string _partId;
        [DataMember]
        public string PartId
        {
            get { return _partId; }
            set { _partId = value; }
        }

        private string _name;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The parameterless constructor is private, so code outside the class must supply both
        /// values.
        /// </summary>
        private RemoteTemperatureType()
        { }

        /// <summary>
        /// Both values are stored as given, with no check for null or empty.
        /// </summary>
        public RemoteTemperatureType(string partId, string name)
        {
            _partId = partId;
            _name = name;
        }
    }
}
