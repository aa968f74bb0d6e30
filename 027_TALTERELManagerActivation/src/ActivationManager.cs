/*
 * Exposes activation to the rest of the program through one shared instance. Each step first asks
 * the remote client for the current activation info and turns it into an ActivationSetting. It
 * then hands the work to an ActivationInfomation and writes that object back to the
 * activation-code file. ActivationCompleted re-raises the inner object's event once
 * AddEventHandler has attached to it. LoadActivationInfo replaces the inner object, so it has to
 * run before LoadKey and AddEventHandler, which act only on the instance current at the time of
 * the call.
 */
using TALTEREL.Activation;
using TALTEREL.DataAccesser;
using TALTEREL.RemoteClient;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// 起動情報を管理するクラスです。
    /// </summary>
    public class ActivationManager
    {
        /// <summary>起動処理が完了したときに発生します。</summary>
        public event Activated ActivationCompleted;
        private void onActivationCompleted(ActivationEventArgs e)
        {
            if (ActivationCompleted != null)
            {
                ActivationCompleted(this, e);
            }
        }


        #region static ActivationManager クラスインスタンス

        /// <summary>
        /// Created during static initialization. The constructor is private, so this is the only
        /// instance.
        /// </summary>
        private static ActivationManager _instance = new ActivationManager();

        /// <summary>
        /// ActivationManagerクラスのインスタンスを取得します（static）。
        /// </summary>
        public static ActivationManager Instance
        {
            get { return _instance; }
        }

        #endregion

        #region メンバ
        /// <summary>
        /// Starts as an empty ActivationInfomation. LoadActivationInfo replaces it both when it
        /// succeeds and when it fails.
        /// </summary>
        private ActivationInfomation _activationInfo = new ActivationInfomation();

        /// <summary>
        /// Rebuilt by setFile before every load and save.
        /// </summary>
        private IDataAccess<ActivationInfomation> _activationInfoAccess;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ActivationManager()
        {
        }

        #region イベントハンドラの追加/削除

        #region イベントハンドラの追加

        /// <summary>
        /// イベントハンドラの追加
        /// </summary>
        public void AddEventHandler()
        {
            // Subscribes to the current inner instance only. Calling this twice subscribes twice,
            // and a later LoadActivationInfo leaves the handler on the discarded instance.
            _activationInfo.ActivationCompleted += new Activated(_activationInfo_ActivationCompleted);
        }

        #endregion

        #region イベントハンドラの削除

        /// <summary>
        /// イベントハンドラの削除
        /// </summary>
        public void RemoveEventHandler()
        {
            // A new delegate for the same method and target compares equal, so this removes one
            // earlier subscription.
            _activationInfo.ActivationCompleted -= new Activated(_activationInfo_ActivationCompleted);
        }

        #endregion

        #region イベントハンドラメソッド

        void _activationInfo_ActivationCompleted(object sender, ActivationEventArgs e)
        {
            // Forwards the same event arguments, with this manager as the sender.
            onActivationCompleted(e);
        }

        #endregion

        #endregion

        #region publicメソッド

        /// <summary>
        /// SERIAL.LSTを取得します。
        /// </summary>
        /// <param name="keycode">キーコード</param>
        /// <param name="serialLstInfo"></param>
        /// <returns>エラーコード</returns>
        public ErrorId GetSerialLst(string keycode, out SerialLstInfo serialLstInfo)
        {
            ErrorId ret = ErrorId.NO_ERROR;
            serialLstInfo = null;

            RemoteInterface.Data.RemoteActivationInfo remoteActInfo;
            // A remote failure is logged and returned before anything local changes.
            ret = new AwsRemoteClient().GetActivationInfo(out remoteActInfo);
            if (ret != ErrorId.NO_ERROR)
            {
                Logger.Instance.WriteErrorTrace("Failed to registration KeyCode.", ret);
                return ret;
            }

            ActivationSetting nowSetting = new ActivationSetting(remoteActInfo.LimitDateValue, remoteActInfo.GradeValue, remoteActInfo.RegisteredDeviceNum, remoteActInfo.StockNumber, remoteActInfo.SerialVolume, remoteActInfo.VersionInfo);
            // The inner call checks this setting's volume serial and stock number against the
            // machine and the key code.
            ret = _activationInfo.GetSerialLst(keycode, nowSetting, out serialLstInfo);
            if (ret != ErrorId.NO_ERROR)
            {
                Logger.Instance.WriteErrorTrace("Failed to registration KeyCode.", ret);
                return ret;
            }

            // 情報保存
            if (saveActivationInfo() == false)
            {
                // The unsaved entry is dropped in memory, so ExecuteActivation reports
                // UNREGISTRATION_KEYCODE until GetSerialLst succeeds again.
                _activationInfo.ClearNewActiveLstInfo();
                return ErrorId.FAILED_SAVE_ACTIVATION_INFO_4;
            }

            return ret;
        }

        /// <summary>
        /// 起動を行います。
        /// </summary>
        /// <returns>エラーID</returns>
        public ErrorId ExecuteActivation(string activeLst)
        {
            ErrorId ret = ErrorId.NO_ERROR;

            AwsRemoteClient remoteClient = new AwsRemoteClient();

            RemoteInterface.Data.RemoteActivationInfo remoteActInfo;
            // One remote client serves both the info request and the update notice below.
            ret = remoteClient.GetActivationInfo(out remoteActInfo);
            if (ret != ErrorId.NO_ERROR)
            {
                Logger.Instance.WriteErrorTrace("Failed to execute Activation.", ret);
                return ret;
            }

            ActivationSetting nowSetting = new ActivationSetting(remoteActInfo.LimitDateValue, remoteActInfo.GradeValue, remoteActInfo.RegisterableDeviceNum, remoteActInfo.StockNumber, remoteActInfo.SerialVolume, remoteActInfo.VersionInfo);
            // This registered device count is compared by the inner call with the new key code's
            // device limit.
            int count = remoteActInfo.RegisteredDeviceNum;
            ret = _activationInfo.ExecuteActivation(activeLst, nowSetting, count);
            if (ret != ErrorId.NO_ERROR)
            {
                Logger.Instance.WriteErrorTrace("Failed to execute Activation.", ret);
                return ret;
            }

            // 情報保存
            this.saveActivationInfo();

            // 起動レベル、機器登録可能台数 更新通知
            ret = remoteClient.NotifyUpdateActivationInfo();
            // By this point the activation is already saved locally, so a failed notice returns
            // FAILED_UPDATE_ACTIVATION_INFO without undoing it.
            if (ret != ErrorId.NO_ERROR)
            {
                ret = ErrorId.FAILED_UPDATE_ACTIVATION_INFO;
                Logger.Instance.WriteErrorTrace("Failed to execute Activation.", ret);
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// 新規キーコードの情報（アクティブライセンス入力前）を取得します。
        /// </summary>
        /// <returns></returns>
        public ActiveLstInfo GetNewActiveLstInfo()
        {
            // Returns the staged entry itself, or null when nothing is staged.
            return _activationInfo.NewActiveLstInfo;
        }

        /// <summary>
        /// キーコードの情報（アクティブライセンス入力前）をクリアします。
        /// </summary>
        public void ClearNewActiveLstInfo()
        {
            // Clears and then saves, so the file reflects the cleared state too.
            _activationInfo.ClearNewActiveLstInfo();

            // 情報保存
            this.saveActivationInfo();
        }

        #endregion

        #region privateメソッド

        /// <summary>
        /// 起動情報のファイルを読み込みます。
        /// </summary>
        /// <returns></returns>
        public ErrorId LoadActivationInfo()
        {
            // クラス内にファイル名、暗号化の有無を設定
            setFile();

            // GetData writes straight into _activationInfo. A false result or a null object both
            // fall back to a fresh, empty instance plus an error code, so _activationInfo is not
            // left null.
            if (_activationInfoAccess.GetData(out _activationInfo) == false
                || _activationInfo == null)
            {
                Logger.Instance.WriteErrorTrace("Failed to load ActivationInfomation file.", ErrorId.RETRY_LIMIT_OVER_4);
                _activationInfo = new ActivationInfomation();
                return ErrorId.FAILED_LOAD_ACTIVATION_INFO_2;
            }

            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// 起動情報をファイルへ保存します。
        /// </summary>
        /// <returns></returns>
        private bool saveActivationInfo()
        {
            // クラス内にファイル名、暗号化の有無を設定
            setFile();

            // Passes the whole inner object, including the staged entry, to the file access.
            bool isSuccess = _activationInfoAccess.SetData(_activationInfo);

            if (isSuccess == false)
            {
                Logger.Instance.WriteErrorTrace("Failed to save ActivationCode file.", ErrorId.RETRY_LIMIT_OVER_4);
            }

            return isSuccess;
        }

        /// <summary>
        /// DataAccesserにファイル名、暗号化の有無を設定します。
        /// </summary>
        private void setFile()
        {
            //ファイル名の設定
            string fileName = ApplicationInfo.ActivationCodeFile;

            // The file name is read from ApplicationInfo each time a new access object is built.
            _activationInfoAccess = new XmlFileAccess<ActivationInfomation>(fileName, false, true);
        }

        /// <summary>
        /// キーファイルを読み込みます。
        /// </summary>
        /// <returns></returns>
        public ErrorId LoadKey()
        {
            // The key goes into the current inner instance only.
            if (_activationInfo.LoadKey() == false)
            {
                return ErrorId.FAILED_ENC_SETTING;
            }
            return ErrorId.NO_ERROR;
        }

        #endregion
    }
}
