/*
 * Describes one scheduled entry for a device: a schedule index, the device ID, a repeat setting,
 * and date, weekday and time strings, plus the list of commands to send, each a command string
 * with its own time string. Both classes are data contracts and are also marked Serializable.
 * CommandListScheduleInfo owns the list reference that its constructor creates. The property
 * setter can swap that reference for any list, including null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// データスケジュール登録処理
    /// </summary>
    [Serializable]
    [DataContract]
    public class CommandListScheduleInfo
    {
        #region メンバー変数
        /// <summary>
        /// スケジュールインデクス
        /// </summary>
        private int _scheduleIndex;

        /// <summary>
        /// デバイスID
        /// </summary>
        private Guid _deviceId;

        /// <summary>
        /// リピート設定
        /// </summary>
        private int _repeatSetting;

        /// <summary>
        /// 年月日
        /// </summary>
        private string _actionDate;

        /// <summary>
        /// 曜日
        /// </summary>
        private string _actionWeek;

        /// <summary>
        /// 時分
        /// </summary>
        private string _actionTime;

        /// <summary>
        /// コマンドリスト
        /// </summary>
        private List<CommandListInfo> _commandList;
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommandListScheduleInfo()
        {
            // Starting with an empty list lets callers add commands without a null check.
            // DataContractSerializer does not run constructors when it deserializes, so a received
            // object has a null CommandList if the payload leaves the member out.
            _commandList = new List<CommandListInfo>();
        }
        /// <summary>
        /// デスコンストラクタ
        /// </summary>
        ~CommandListScheduleInfo()
        {
            // Runs on the finalizer thread when the object is collected, and only clears the
            // command list field.
            if (_commandList != null)
            {
                _commandList = null;
            }
        }
        /// <summary>
        /// スケジュールインデクスプロパティ
        /// </summary>
        [DataMember]
        public int ScheduleIndex
        {
            get
            {
                return _scheduleIndex;
            }
            set
            {
                _scheduleIndex = value;
            }
        }
        /// <summary>
        /// デバイスIDプロパティ
        /// </summary>
        [DataMember]
        public Guid DeviceID
        {
            // The serialized member name comes from the property name "DeviceID", not from the
            // field, so renaming the property changes the wire contract.
            get
            {
                return _deviceId;
            }
            set
            {
                _deviceId = value;
            }
        }
        /// <summary>
        /// リピート設定プロパティ
        /// </summary>
        [DataMember]
        public int RepeatSetting
        {
            get
            {
                return _repeatSetting;
            }
            set
            {
                _repeatSetting = value;
            }
        }
        /// <summary>
        /// 年月日プロパティ
        /// </summary>
        [DataMember]
        public string ActionDate
        {
            get
            {
                return _actionDate;
            }
            // The string is stored as given, with no format check or parsing; the same holds for
            // ActionWeek and ActionTime.
            set
            {
                _actionDate = value;
            }
        }
        /// <summary>
        /// 曜日プロパティ
        /// </summary>
        [DataMember]
        public string ActionWeek
        {
            get
            {
                return _actionWeek;
            }
            set
            {
                _actionWeek = value;
            }
        }
        /// <summary>
        /// 時分プロパティ
        /// </summary>
        [DataMember]
        public string ActionTime
        {
            get
            {
                return _actionTime;
            }
            set
            {
                _actionTime = value;
            }
        }
        /// <summary>
        /// コマンドリストプロパティ
        /// </summary>
        [DataMember]
        public List<CommandListInfo> CommandList
        {
            get
            {
                return _commandList;
            }
            // The setter keeps the caller's list reference without copying it, so later changes to
            // that list show up here; null is accepted.
            set
            {
                _commandList = value;
            }
        }
    }
    /// <summary>
    /// コマンドリスト情報
    /// </summary>
    [Serializable]
    [DataContract]
    public class CommandListInfo
    {
        #region メンバー変数
        /// <summary>
        /// コマンド
        /// </summary>
        private string _command;
        /// <summary>
        /// 時間
        /// </summary>
        private string _time;
        #endregion
        /// <summary>
        /// コマンドリスト情報
        /// </summary>
        public CommandListInfo()
        {
        }
        /// <summary>
        /// コマンドプロパティ
        /// </summary>
        [DataMember]
        public string Command
        {
            get
            {
                return _command;
            }
            // The command text and its time are kept as raw strings, and the time is not
            // validated.
            set
            {
                _command = value;
            }
        }
        /// <summary>
        /// 時間プロパティ
        /// </summary>
        [DataMember]
        public string Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }
    }
}
