/*
 * Keeps a serializable list of registered devices, each identified by model name, serial number
 * and a Guid. Lookup is a linear scan for the first entry whose model and serial both match.
 * Copies come from Utility.DeepCopy.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.DeviceIdList
{
    /// <summary>
    /// DeviceIDリストクラス
    /// </summary>
    [Serializable]
    public class DeviceIdListInfo : ICloneable
    {
        private List<RegistedDeviceIdInfo> _list = new List<RegistedDeviceIdInfo>();

        public List<RegistedDeviceIdInfo> DeviceIdList
        {
            get
            {
                // A null backing list reads as a new empty list, and that list is not stored.
                return _list ?? new List<RegistedDeviceIdInfo>();
            }
            set
            {
                // Assigning null stores an empty list, so Add, Remove and Find can use _list
                // directly.
                _list = value ?? new List<RegistedDeviceIdInfo>();
            }
        }

        public void Add( RegistedDeviceIdInfo node )
        {
            _list.Add(node);
        }

        public bool Remove( RegistedDeviceIdInfo node )
        {
            return _list.Remove(node);
        }

        /// <summary>
        /// Compares with the string == operator, which is ordinal and case-sensitive. Returns the
        /// first match in list order, or null when none matches.
        /// </summary>
        public RegistedDeviceIdInfo Find( string modelName, string serialNumber )
        {
            RegistedDeviceIdInfo ret = null;

            foreach(RegistedDeviceIdInfo node in _list)
            {
                if(node.ModelName == modelName && node.SerialNumber == serialNumber)
                {
                    ret = node;
                    break;
                }
            }
            return ret;
        }


        object ICloneable.Clone()
        {
            return Clone();
        }

        public DeviceIdListInfo Clone()
        {
            return Utility.DeepCopy<DeviceIdListInfo>(this);
        }


    }

    [Serializable]
    public class RegistedDeviceIdInfo
    {
        private Guid _id;
        private string _modelName;
        private string _serialNumber;

        public RegistedDeviceIdInfo()
        {
            // A default-constructed entry has Guid.Empty and empty strings, so Find with two empty
            // strings can match it.
            _id = Guid.Empty;
            _modelName = string.Empty;
            _serialNumber = string.Empty;
        }

        public RegistedDeviceIdInfo( string modelName, string serialNumber, Guid deviceId )
        {
            _id = deviceId;
            _modelName = modelName;
            _serialNumber = serialNumber;
        }

        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string ModelName
        {
            get
            {
                return _modelName;
            }
            set
            {
                _modelName = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }
    }

}
