/*
 * Holds one serializable digital-input event record: its time, the device's input channel,
 * registered signal name and clock numbers, the camera's DIO setting, a popup-determination result
 * and a per-record Guid. The public constructor fills every field from a device and a network
 * camera. The properties are plain read/write wrappers over those fields.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.Controller
{
    [SerializableAttribute]
    public class DioResult
    {
        DateTime _dioDateTime = DateTime.MinValue;
        string _inputChannel = string.Empty;
        string _registerSignalName = string.Empty;
        string _horizontalClockNumber = string.Empty;
        string _verticalClockNumber = string.Empty;
        /// <summary>
        /// Null when the camera had no DioSetting, so callers reading the DioSetting property must
        /// allow for that.
        /// </summary>
        TALTEREL.ProjectorInformation.DioSetting _dioSetting;

        private DioResult(){
        }

        /// <summary>
        /// Null or empty strings from the device become string.Empty, so the four text properties
        /// never return null after this constructor runs. The DioSetting held is the value returned
        /// by Clone(), not the camera's own reference.
        /// </summary>
        public DioResult(DateTime dioDateTime, TALTEREL.ProjectorInformation.DeviceInfoBase device, TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            _dioDateTime = dioDateTime;
            _inputChannel = string.IsNullOrEmpty(device.InputChannel) ? string.Empty : device.InputChannel;
            _registerSignalName = string.IsNullOrEmpty(device.RegisterSignalName) ? string.Empty : device.RegisterSignalName;
            _horizontalClockNumber = string.IsNullOrEmpty(device.HorizontalClockNumber) ? string.Empty : device.HorizontalClockNumber;
            _verticalClockNumber = string.IsNullOrEmpty(device.VerticalClockNumber) ? string.Empty : device.VerticalClockNumber;
            
            _dioSetting = (networkCamera.DioSetting == null) ? null : networkCamera.DioSetting.Clone();
            // This line reads networkCamera.DioSetting with the same null check used just above.
            // With no DioSetting or PopupDet off the result is forced to 0;
            // otherwise it keeps its field default, which is also 0.
            _popDetResult = (networkCamera.DioSetting == null || networkCamera.DioSetting.PopupDet == false) ? 0 : _popDetResult;
            // Each record built here gets a fresh Guid. A record built by the private constructor
            // keeps Guid.Empty.
            _id = Guid.NewGuid();
        }

        public DateTime DioDateTime
        {
            get { return _dioDateTime; }
            set { _dioDateTime = value; }
        }

        /// <summary>
        /// DIOポート入力チャンネル
        /// </summary>
        public string InputChannel
        {
            get { return _inputChannel; }
            set { _inputChannel = value; }
        }

        /// <summary>
        /// 登録済み信号名称
        /// </summary>
        public string RegisterSignalName
        {
            get { return _registerSignalName; }
            set { _registerSignalName = value; }
        }

        public string HorizontalClockNumber
        {
            get { return _horizontalClockNumber; }
            set { _horizontalClockNumber = value; }
        }
        
        public string VerticalClockNumber
        {
            get { return _verticalClockNumber; }
            set { _verticalClockNumber = value; }
        }
 
        /// <summary>
        /// DIO設定
        /// </summary>
        public TALTEREL.ProjectorInformation.DioSetting DioSetting
        {
            get { return _dioSetting; }
            set { _dioSetting = value; }
        }

        private int _popDetResult;
        /// <summary>
        /// ポップアップ判定結果
        /// </summary>
        public int PopDetResult
        {
            get { return _popDetResult; }
            set { _popDetResult = value; }
        }

        /// <summary>
        /// Marked optional so serialized data written before this field existed still deserializes.
        /// Such records then carry the default Guid.Empty.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private Guid _id = Guid.Empty;
        /// <summary>
        /// データID
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
