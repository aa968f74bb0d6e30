/*
 * Holds the data for device firmware updates. FirmwareUpdateInfo stores, as strings, the model,
 * tool path, address and credentials for one device. FirmwareUpdateRequestResult sorts device
 * Guids into success, failure and in-progress maps, alongside an overall ErrorId.
 */
using System;
using System.Collections.Generic;
using TALTEREL;

namespace TALTEREL.FirmwareUpdate
{
    [Serializable]
    public class FirmwareUpdateInfo
    {
        private string _modelName = string.Empty;
        private string _toolPath = string.Empty;
        private string _ipAddrStr = string.Empty;
        private string _user = string.Empty;
        private string _password = string.Empty;

        public FirmwareUpdateInfo()
        { }

        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        public string ToolPath
        {
            get { return _toolPath; }
            set { _toolPath = value; }
        }

        public string IpAddressStr
        {
            get { return _ipAddrStr; }
            set { _ipAddrStr = value; }
        }

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

    }

    [Serializable]
    public class FirmwareUpdateRequestResult
    {
        /// <summary>
        /// Keyed by device Guid, so each device appears at most once per map. Nothing here stops
        /// the same Guid from appearing in several maps.
        /// </summary>
        public Dictionary<Guid, ErrorId> OkList { get; set; } = new Dictionary<Guid, ErrorId>();

        public Dictionary<Guid, ErrorId> NgList { get; set; } = new Dictionary<Guid, ErrorId>();

        public Dictionary<Guid, FirmwareUpdateInfo> ProcessingList { get; set; } = new Dictionary<Guid, FirmwareUpdateInfo>();

        /// <summary>
        /// Unlike the maps, this has no initializer and starts as the default ErrorId.
        /// </summary>
        public ErrorId RequestResult { get; set; }
    }
}
