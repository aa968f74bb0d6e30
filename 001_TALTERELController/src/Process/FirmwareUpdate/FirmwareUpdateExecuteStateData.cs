/*
 * Per-device record of one firmware update run. The device id and the settings used are fixed at
 * construction and exposed read-only. The update state, progress step and success flag are public
 * fields that any holder can change.
 */
using TALTEREL.FirmwareUpdate;
using System;

namespace TALTEREL.Controller.Process.FirmwareUpdate
{
    public class FirmwareUpdateExecuteStateData
    {
        #region メンバ

        private Guid _deviceId = Guid.Empty;

        private FirmwareUpdateInfo _executeData;

        #endregion メンバ

        #region パブリックメンバ

        /// <summary>
        /// A new record starts at NOT_EXECUTE, with ProgressStep at 0 and IsSuccess false by
        /// default.
        /// </summary>
        public EnuFirmUpdateState FirmUpdateState = EnuFirmUpdateState.NOT_EXECUTE;

        public int ProgressStep;


        public bool IsSuccess;
        #endregion パブリックメンバ

        #region プロパティ

        /// <summary>
        /// デバイスID
        /// </summary>
        public Guid DeviceId
        {
            get { return _deviceId; }
        }
        /// <summary>
        /// ファームウェア アップデート実行時の設定データ
        /// </summary>
        public FirmwareUpdateInfo ExecuteData
        {
            get { return _executeData; }
        }

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// Neither argument is checked. A null executeData is stored and later returned as is by
        /// ExecuteData.
        /// </summary>
        public FirmwareUpdateExecuteStateData(Guid deviceId, FirmwareUpdateInfo executeData)
        {

            this._deviceId = deviceId;
            this._executeData = executeData;
        }

        #endregion コンストラクタ
    }
}
