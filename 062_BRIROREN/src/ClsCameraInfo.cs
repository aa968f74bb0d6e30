/*
 * Carries one camera's data: its identity and tree position (Index, ParentGroupIndex), map layout
 * values, connection details (IPAddress, UserName, Password, Model) and status (ErrorInfo,
 * CategoryStatus). Every property is a plain field accessor with no checks, so any value,
 * including null, is stored as given. Map values default to empty strings and MapDeviceSelect
 * defaults to true, while the identity, connection and error fields stay null until assigned.
 */
using System;
using System.Net;

namespace BRIROREN
{
    public class ClsCameraInfo
    {
        private string _Index;
        private string _Name;
        private string _ParentGroupIndex;
        private string _Memo;

        /// <summary>
        /// Map sizes and positions are kept as strings, so callers convert them to numbers; an
        /// empty string means the value was never set.
        /// </summary>
        private string _mapGroupID = string.Empty;
        private string _mapGroupBaseW = string.Empty;
        private string _mapGroupBaseH = string.Empty;
        private string _mapPositionX = string.Empty;
        private string _mapPositionY = string.Empty;
        /// <summary>
        /// Only this map flag starts true; every other field keeps its type's default or an empty
        /// string.
        /// </summary>
        private bool _mapDeviceSelect = true;
        private string _ewsCameraId;
        /// <summary>
        /// The setter keeps the exact IPAddress reference it is given, without validating it.
        /// </summary>
        private IPAddress _ipAddress;
        private string _user;
        /// <summary>
        /// Kept as a plain string, exactly as assigned.
        /// </summary>
        private string _password;
        private string _model;
        private string _errorInfo;
        /// <summary>
        /// Zero until set, because it has no initializer.
        /// </summary>
        private int _categoryStatus;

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

        public string EwsCameraId
        {
            get { return _ewsCameraId; }
            set { _ewsCameraId = value; }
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
    }
}
