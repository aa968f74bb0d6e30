/*
 * Asks for one control command to run on one device, identified by target ID and device name.
 * GetControlRequestData turns this single-command request into the ControlRequestData form, which
 * takes a list of commands.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// The wire names come from the property names TargetId, DeviceName and Control, not from the
    /// private fields.
    /// </summary>
    [DataContract]
    public class ControlRequest
    {
        #region メンバー変数
        /// <summary>
        /// ターゲットデバイスID
        /// </summary>
        private System.Guid _taigetId;

        /// <summary>　
        /// 機器名　
        /// </summary>
        private string _deviceName;

        /// <summary>　
        /// コマンド名　
        /// </summary>
        private string _control;
        #endregion
        #region プロパティ
        /// <summary>
        /// ターゲットデバイスID
        /// </summary>
        [DataMember]
        public System.Guid TargetId
        {
            get
            {
                return this._taigetId;
            }
            set
            {
                this._taigetId = value;
            }
        }

        /// <summary>
        /// 機器名
        /// </summary>
        [DataMember]
        public string DeviceName
        {
            get
            {
                return this._deviceName;
            }
            set
            {
                this._deviceName = value;
            }
        }

        /// <summary>
        /// コマンド名
        /// </summary>
        [DataMember]
        public string Control
        {
            get
            {
                return this._control;
            }
            set
            {
                this._control = value;
            }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControlRequest()
            : base()
        {
            // All three values start at their defaults: an empty Guid and null strings.
            return;
        }
        #endregion
        #region メソッド
        /// <summary>
        /// PJAW.Control.ControlRequestDataクラスのインスタンスを生成します。
        /// </summary>
        public TALTEREL.Control.ControlRequestData GetControlRequestData()
        {
            // Wraps the one command in a new single-element list. If Control is null the list
            // still holds one element, and that element is null.
            return new TALTEREL.Control.ControlRequestData(this.TargetId,
                this.DeviceName, new List<string> { this.Control });
        }
        #endregion
    }
}
