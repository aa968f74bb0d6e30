/*
 * Records the result of one DIO run: when it was saved, the image path, the input selection, the
 * input signal and the H/V frequency, and the DIO settings used. Both public constructors turn
 * null or empty strings into the placeholder "---". The save time is kept as a DateTime but
 * serialized only as the SaveDateTime text, which the setter parses back, so that text format
 * decides what survives a round trip.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Globalization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// DIO実行結果情報
    /// </summary>
    [DataContractAttribute]
    public class RemoteDioResult
    {
        /// <summary>
        /// 日時の形式
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// 保存日時
        /// </summary>
        private DateTime _saveDateTime;
        
        /// <summary>
        /// 画像パス
        /// </summary>
        private string _imagePath;
        
        /// <summary>
        /// 入力選択
        /// </summary>
        private string _inputSelect;
        
        /// <summary>
        /// 入力信号
        /// </summary>
        private string _inputSignal;

        /// <summary>
        /// Holds the joined H/V frequency text from convertToSignalFreq, or "---" when either part
        /// was missing.
        /// </summary>
        private string _signalFreq;
        
        /// <summary>
        /// DIO設定情報
        /// </summary>
        private RemoteDioSetting _dioSetting;

        /// <summary>
        /// 保存日時
        /// </summary>
        public DateTime SaveDate
        {
            // Raw stored value without the placeholder mapping; it has no DataMember attribute, so
            // it is restored only through SaveDateTime.
            get
            {
                return _saveDateTime;
            }
        }

        /// <summary>
        /// 保存日時文字列
        /// </summary>
        [DataMemberAttribute]
        public string SaveDateTime
        {
            get
            {
                // DateTime.MinValue stands for "no save time", so it is shown as a dash pattern
                // with the same shape as the date format instead of a formatted minimum date.
                if (DateTime.MinValue == _saveDateTime)
                {
                    return "----/--/-- --:--:--";
                }

                // Invariant culture keeps the slashes and colons fixed whatever the regional
                // settings; the format has no fractional seconds, so milliseconds are dropped.
                return _saveDateTime.ToString(DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo);
            }

            set
            {
                DateTime buf;
                // A null, malformed or placeholder string fails the exact parse and becomes
                // DateTime.MinValue, which the getter turns back into the placeholder, so the dash
                // pattern round-trips. A valid string restores the time to the whole second, with
                // an unspecified DateTimeKind.
                if (false == DateTime.TryParseExact(value, DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out buf))
                {
                    buf = DateTime.MinValue;
                }

                _saveDateTime = buf;
            }
        }

        /// <summary>
        /// 画像パス
        /// </summary>
        [DataMemberAttribute]
        public string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                _imagePath = value;
            }
        }

        /// <summary>
        /// 入力選択
        /// </summary>
        [DataMemberAttribute]
        public string InputSelect
        {
            get
            {
                return _inputSelect;
            }
            set
            {
                _inputSelect = value;
            }
        }

        /// <summary>
        /// 入力信号
        /// </summary>
        [DataMemberAttribute]
        public string InputSignal
        {
            get
            {
                return _inputSignal;
            }
            set
            {
                _inputSignal = value;
            }
        }

        /// <summary>
        /// 信号周波数(H/V)
        /// </summary>
        [DataMemberAttribute]
        public string SignalFreq
        {
            get
            {
                return _signalFreq;
            }
            set
            {
                _signalFreq = value;
            }
        }

        /// <summary>
        /// DIO設定情報
        /// </summary>
        [DataMemberAttribute]
        public RemoteDioSetting DioSetting
        {
            get
            {
                return _dioSetting;
            }
            set
            {
                _dioSetting = value;
            }
        }
        
        /// <summary>
        /// 初期化
        /// </summary>
        private RemoteDioResult()
            :base()
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="saveDateTime">保存日時</param>
        /// <param name="imagePath">画像パス</param>
        /// <param name="inputSelect">入力選択</param>
        /// <param name="inputSignal">入力信号</param>
        /// <param name="horizontalClockNumber">H信号周波数</param>
        /// <param name="verticalClockNumber">V信号周波数</param>
        /// <param name="dioSetting">DIO設定情報</param>
        public RemoteDioResult(DateTime saveDateTime
                                , string imagePath
                                , string inputSelect
                                , string inputSignal
                                , string horizontalClockNumber
                                , string verticalClockNumber
                                , RemoteDioSetting dioSetting)
        {
            // Stored as given; passing DateTime.MinValue makes SaveDateTime report the
            // placeholder.
            _saveDateTime = saveDateTime;
            _imagePath = imagePath;
            // Null or empty selection and signal become "---", while the image path above is kept
            // as passed.
            _inputSelect = string.IsNullOrEmpty(inputSelect) ? "---" :  inputSelect;
            _inputSignal = string.IsNullOrEmpty(inputSignal) ? "---" : inputSignal;
            _signalFreq = convertToSignalFreq(horizontalClockNumber, verticalClockNumber);
            // Kept as passed and may be null; unlike the device-based constructor, this one builds
            // no new setting object.
            _dioSetting = dioSetting;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="saveDateTime">保存日時</param>
        /// <param name="imagePath">画像パス</param>
        /// <param name="device">プロジェクタデバイス</param>
        /// <param name="networkCamera">ネットワークカメラ情報</param>
        public RemoteDioResult(DateTime saveDateTime
                                , string imagePath
                                , DeviceInfoBase device
                                , NetworkCameraInfo networkCamera)
        {
            _saveDateTime = saveDateTime;
            _imagePath = imagePath;
            // device is dereferenced directly and must not be null; its input channel and
            // registered signal name get the same "---" fallback.
            _inputSelect = string.IsNullOrEmpty(device.InputChannel) ? "---" : device.InputChannel;
            _inputSignal = string.IsNullOrEmpty(device.RegisterSignalName) ? "---" : device.RegisterSignalName; 
            _signalFreq = convertToSignalFreq(device.HorizontalClockNumber, device.VerticalClockNumber);
            // Builds a new RemoteDioSetting from the camera's DIO fields, so the level passes
            // through that class's conversion. networkCamera and its DioSetting must be non-null,
            // and the cutout list is handed over by reference, not copied.
            _dioSetting = new RemoteDioSetting(networkCamera.DioSetting.Level
                                                , networkCamera.DioSetting.CutoutList
                                                , networkCamera.DioSetting.Interval
                                                , networkCamera.DioSetting.PersonDetMask
                                                , networkCamera.DioSetting.PopupDet);
        }
        /// <summary>
        /// H周波数、V周波数を、（XXXXX / XXXXX または ----- / -----）の形式に変換する
        /// </summary>
        /// <param name="horizontalClockNumber">H周波数</param>
        /// <param name="verticalClockNumber">V周波数</param>
        private string convertToSignalFreq(string horizontalClockNumber, string verticalClockNumber)
        {
            string signalFreq = string.Empty;
            // Both parts are required: if either is null or empty, the result is just "---" and
            // not a half-filled pair. For example, "15" and "60" give "15/60", with no spaces
            // around the slash.
            if (string.IsNullOrEmpty(horizontalClockNumber) || 
                string.IsNullOrEmpty(verticalClockNumber))
            {
                signalFreq = "---";
            }
            else
            {
                signalFreq = horizontalClockNumber + "/" + verticalClockNumber;
            }

            return signalFreq;
        }
    }
}
