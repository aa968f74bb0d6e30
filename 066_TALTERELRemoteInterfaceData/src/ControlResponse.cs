/*
 * Returns the outcome of a control request: the target device ID, the device name and one
 * ControlCommandResponse. The converting constructor takes these values from a
 * ControlProcessResult and reduces its operation-result list to its first entry.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// Serialized as TargetId, DeviceName and ControlResult, after the property names.
    /// </summary>
    [DataContract]
    public class ControlResponse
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
        /// 制御コマンド結果
        /// </summary>
        private ControlCommandResponse _commResponse;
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
        /// 制御コマンド結果
        /// </summary>
        [DataMember]
        public ControlCommandResponse ControlResult
        {
            get
            {
                return this._commResponse;
            }
            set
            {
                this._commResponse = value;
            }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ControlResponse()
            : base()
        {
            // ControlResult stays null when this constructor is used, unlike the converting
            // constructor.
            return;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="resData">レスポンスデータ</param>
        public ControlResponse(TALTEREL.Control.ControlProcessResult resData)
            : base()
        {
            this._taigetId = resData.TargetId;
            this._deviceName = resData.DeviceName;
            // Only the first operation result is reported, so with three results only index 0 is
            // kept. An empty list is replaced by a result with an empty command name and
            // ErrorId.ExViewer_ProcessError, so ControlResult is never null here. A null list
            // throws.
            var opRes = (0 < resData.OperationResultList.Count ?
                resData.OperationResultList[0] : new TALTEREL.Control.ControlOperationResult(string.Empty, ErrorId.ExViewer_ProcessError));
            // The chosen result's Control and Result are copied into a new ControlCommandResponse.
            this._commResponse = new ControlCommandResponse(opRes);
        }
        #endregion
    }
}
