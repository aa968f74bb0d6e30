/*
 * Carries one group's data: identity and parent link, map layout values, connection and status
 * fields, a map image path and a loaded Image. It has the same members as ClsCameraInfo, except
 * that EwsGroupId replaces EwsCameraId and two image members are added. All properties are direct
 * field accessors with no checks. Unlike in ClsCameraInfo, UserName, Password, Model and ErrorInfo
 * start as empty strings, so reading them before assignment gives an empty string rather than
 * null.
 */
using System;
using System.Drawing;
using System.Net;

namespace BRIROREN
{
    public partial class ClsGroupInfo
    {
        private string _Index;
        private string _Name;
        /// <summary>
        /// Links to a parent by its index string; nothing here checks that the index exists or that
        /// the links form no cycle.
        /// </summary>
        private string _ParentGroupIndex;
        private string _Memo;

        private string _mapGroupID = string.Empty;
        private string _mapGroupBaseW = string.Empty;
        private string _mapGroupBaseH = string.Empty;
        private string _mapPositionX = string.Empty;
        private string _mapPositionY = string.Empty;
        /// <summary>
        /// Has no initializer, so the path is null until set, unlike the map size and position
        /// strings beside it.
        /// </summary>
        private string _mapGroupImagePath;
        private string _ewsGroupId;
        private bool _mapDeviceSelect = true;
        /// <summary>
        /// Null until set, because no default address is assigned.
        /// </summary>
        private IPAddress _ipAddress;
        private string _user = string.Empty;
        private string _password = string.Empty;
        private string _model = string.Empty;
        private string _errorInfo = string.Empty;
        private int _categoryStatus;
        /// <summary>
        /// Holds the Image reference as given; replacing it through the setter does not dispose the
        /// previous image, so whoever sets it decides when to release it.
        /// </summary>
        private Image _imageData;

        public string Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ParentGroupIndex
        {
            get { return _ParentGroupIndex; }
            set { _ParentGroupIndex = value; }
        }

        public string Memo
        {
            get { return _Memo; }
            set { _Memo = value; }
        }

        public string MapGroupImagePath
        {
            get { return _mapGroupImagePath; }
            set { _mapGroupImagePath = value; }
        }

        public string EwsGroupId
        {
            get { return _ewsGroupId; }
            set { _ewsGroupId = value; }
        }

        public string MapGroupID
        {
            get { return _mapGroupID; }
            set { _mapGroupID = value; }
        }

        public string MapGroupBaseW
        {
            get { return _mapGroupBaseW; }
            set { _mapGroupBaseW = value; }
        }

        public string MapGroupBaseH
        {
            get { return _mapGroupBaseH; }
            set { _mapGroupBaseH = value; }
        }

        public string MapPositionX
        {
            get { return _mapPositionX; }
            set { _mapPositionX = value; }
        }

        public string MapPositionY
        {
            get { return _mapPositionY; }
            set { _mapPositionY = value; }
        }

        public bool MapDeviceSelect
        {
            get { return _mapDeviceSelect; }
            set { _mapDeviceSelect = value; }
        }

        public IPAddress IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        public string UserName
        {
            get { return _user; }
            set { _user = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        public string ErrorInfo
        {
            get { return _errorInfo; }
            set { _errorInfo = value; }
        }

        public int CategoryStatus
        {
            get { return _categoryStatus; }
            set { _categoryStatus = value; }
        }

        public Image ImageData
        {
            get { return _imageData; }
            set { _imageData = value; }
        }
    }
}
