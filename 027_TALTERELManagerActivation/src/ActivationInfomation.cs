/*
 * Holds the activation history and runs activation in two steps. GetSerialLst checks an entered
 * key code against this machine's volume serial, the current setting and the history. It then
 * builds the SERIAL.LST data, the activation code and the active license number, and stages them
 * in NewActiveLstInfo. ExecuteActivation requires the user's active license number to match the
 * staged one exactly, derives and saves a new ActivationSetting, moves the staged entry into the
 * history and raises ActivationCompleted. Both steps depend on the user code read by LoadKey, and
 * the history blocks reuse of a key code or an active license number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL.Activation;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// 起動情報を扱うクラスです。
    /// このクラスはxmlにシリアル化できます。
    /// </summary>
    [Serializable]
    public class ActivationInfomation
    {
        /// <summary>起動処理が完了したときに発生します。</summary>
        public event Activated ActivationCompleted;
        /// <summary>
        /// Runs only at the end of a successful ExecuteActivation, after the history has been
        /// updated, and does nothing when there are no subscribers.
        /// </summary>
        private void onActivationCompleted(ActivationEventArgs e)
        {
            if (ActivationCompleted != null)
            {
                ActivationCompleted(this, e);
            }
        }


        /// <summary>
        /// Every completed activation, in the order it was added. It backs both duplicate checks
        /// and IsActivationExecuted.
        /// </summary>
        private List<ActiveLstInfo> _activeLstInfoHistoryList;
        /// <summary>
        /// The result of the last successful GetSerialLst, or null when nothing is staged.
        /// </summary>
        private ActiveLstInfo _newActiveLstInfo;


        /// <summary>
        /// 起動情報を取得又は設定します。
        /// </summary>
        public List<ActiveLstInfo> ActiveLstInfoHistoryList
        {
            get { return _activeLstInfoHistoryList; }
            set { _activeLstInfoHistoryList = value; }
        }
        /// <summary>
        /// 追加されるキーコード情報を取得又は設定します。
        /// </summary>
        public ActiveLstInfo NewActiveLstInfo
        {
            get { return _newActiveLstInfo; }
            set { _newActiveLstInfo = value; }
        }

        /// <summary>
        /// 起動が実行されたかを取得します。
        /// </summary>
        public bool IsActivationExecuted
        {
            get
            {
                // True once any activation has completed. GetSerialLst uses this to refuse a
                // Licensed key code while the history is empty.
                if (_activeLstInfoHistoryList.Count != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// キーコード情報が登録されたかを取得します。
        /// </summary>
        public bool IsRegisteredKeyCode
        {
            get
            {
                // True while an entry is staged. The entry is dropped at the start of
                // GetSerialLst, after a successful ExecuteActivation, and by
                // ClearNewActiveLstInfo.
                if (_newActiveLstInfo != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// The user code that is mixed into both the key-code hash and the activation-code hash.
        /// Until LoadKey succeeds it stays empty and is passed on as it is.
        /// </summary>
        private string _secretKey = string.Empty;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ActivationInfomation()
        {
            _activeLstInfoHistoryList = new List<ActiveLstInfo>();
        }

        /// <summary>
        /// 追加するキーコード情報をクリアします。
        /// </summary>
        public void ClearNewActiveLstInfo()
        {
            _newActiveLstInfo = null;
        }

        /// <summary>
        /// SERIAL.LSTを取得します。
        /// </summary>
        /// <param name="keycode">キーコード</param>
        /// <param name="nowSetting">今の起動設定</param>
        /// <param name="serialLstInfo"></param>
        /// <returns>SERIAL.LST</returns>
        public ErrorId GetSerialLst(string keycode, ActivationSetting nowSetting, out SerialLstInfo serialLstInfo)
        {
            // Cleared first, so any check that fails below leaves nothing staged.
            _newActiveLstInfo = null;
            serialLstInfo = null;

            // シリアルボリュームチェック
            string serialVolume = Utility.GetSerialVolume("C");
            // An empty volume serial is rejected, and the serial has to equal the one stored in
            // the current setting.
            if (string.IsNullOrEmpty(serialVolume))
            {
                return ErrorId.INVALID_SERIALVOLUME;
            }
            if (serialVolume != nowSetting.SerialVolume)
            {
                return ErrorId.DIFFERENCE_SERIALVOLUME;
            }

            // キーコードの確認
            KeyCodeInfo keyCodeInfo = new KeyCodeInfo();
            // SetKeyCode checks the format, model, level, check letter, years and the embedded
            // 8-character key against _secretKey. On failure it clears itself, and its error is
            // returned unchanged.
            ErrorId ret = keyCodeInfo.SetKeyCode(keycode, _secretKey);
            if (ret != ErrorId.NO_ERROR) { return ret; }

            // キーコードの重複チェック
            if (containsKeyCode(keyCodeInfo.KeyCode))
            {
                // An exact match against a key code already in the history is refused.
                return ErrorId.DUPLICATED_KEYCODE;
            }

            // 起動未実行クライアントにして試用版キーを取得しようとしてないかのチェック
            if (this.IsActivationExecuted == false && ActivationLicense.Licensed == keyCodeInfo.LicenseInfo.License)
            {
                // A Licensed key code is accepted only after at least one earlier activation.
                return ErrorId.INVALID_FINISH_LICENSED;
            }

            // 在庫番号と機種コード、ライセンスランクのクロスチェック
            // 在庫番号の機種コードに含まれるkeyCodeのライセンスの場合
            try
            {
                // Substring(9) takes everything from index 9 on. KeyCodeInfo builds a stock number
                // from a 6-character prefix, a 3-character model number and the level letter, so
                // index 9 is that letter: level B with model 105 ends in 105B and yields B. A null
                // stock number or one shorter than 9 characters throws and is reported the same
                // way as a mismatch.
                if (ActivationLicense.Licensed == keyCodeInfo.LicenseInfo.License &&
                    keyCodeInfo.GradeInfo.LicenseLevel != nowSetting.StockNumber.Substring(9))
                {
                    return ErrorId.INVALID_STOCK_NUMBER;
                }
            }
            catch
            {
                return ErrorId.INVALID_STOCK_NUMBER;
            }

            // SERIAL.LSTの情報クラス生成
            SerialLstInfo sLstInfo = new SerialLstInfo(keyCodeInfo, serialVolume);
            // IsCreated is false when the volume serial has fewer than 8 characters, because
            // createSerialLst then clears itself.
            if (sLstInfo.IsCreated == false)
            {
                return ErrorId.FAILED_SETTING_ACTIVE_1;
            }
            // The out value is set before the activation-code step, so the caller still gets the
            // SERIAL.LST data when FAILED_SETTING_ACTIVE_2 or FAILED_SETTING_ACTIVE_3 is returned
            // later.
            serialLstInfo = sLstInfo;

            // 起動コードの情報クラス生成
            ActivationCodeInfo actCodeInfo = new ActivationCodeInfo(keyCodeInfo, sLstInfo, _secretKey);
            if (actCodeInfo.IsCreated == false)
            {
                return ErrorId.FAILED_SETTING_ACTIVE_2;
            }

            // アクティブライセンスの情報クラス生成
            _newActiveLstInfo = new ActiveLstInfo(sLstInfo, actCodeInfo);
            if (_newActiveLstInfo.IsCreated == false)
            {
                // The failed entry was already assigned, so it is cleared again to keep
                // IsRegisteredKeyCode false.
                ClearNewActiveLstInfo();
                return ErrorId.FAILED_SETTING_ACTIVE_3;
            }

            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// 起動を行います。
        /// </summary>
        /// <param name="activeLst">アクティブライセンス番号</param>
        /// <param name="nowSetting">今の起動設定</param>
        /// <param name="registeredProjectorCount">登録済みプロジェクタ台数</param>
        /// <returns>エラーID</returns>
        public ErrorId ExecuteActivation(string activeLst, ActivationSetting nowSetting, int registeredProjectorCount)
        {
            ErrorId ret = ErrorId.NO_ERROR;

            // シリアルボリュームチェック
            string serialVolume = Utility.GetSerialVolume("C");
            // The same volume-serial checks as in GetSerialLst are run again here, since the two
            // steps are separate calls.
            if (string.IsNullOrEmpty(serialVolume))
            {
                return ErrorId.INVALID_SERIALVOLUME;
            }
            if (serialVolume != nowSetting.SerialVolume)
            {
                return ErrorId.DIFFERENCE_SERIALVOLUME;
            }

            // アクティブライセンスの重複チェック
            if (this.containsActiveLst(activeLst))
            {
                // A number already in the history is refused even when it equals the staged one.
                return ErrorId.DUPLICATED_ACTIVELST;
            }

            // キーコードの登録されているかどうか
            if (this.IsRegisteredKeyCode == false)
            {
                return ErrorId.UNREGISTRATION_KEYCODE;
            }

            // アクティブライセンスのチェック
            if (this.checkActiveLst(activeLst, _newActiveLstInfo) == false)
            {
                // The entered number has to equal the staged ActiveLst exactly, in an ordinal,
                // case-sensitive comparison. Null or empty input fails.
                return ErrorId.INVALID_ACTIVELST;
            }

            // プロジェクータを含めた最大登録済み台数と、キーコードライセンス情報の登録可能台数の比較チェック(超えている場合はエラー)
            if (_newActiveLstInfo.ActivationCodeInfo.KeyCodeInfo.GradeInfo.RegisterableDeviceNum < registeredProjectorCount)
            {
                // Equal counts pass; only a registered count above the new grade's limit is
                // refused.
                return ErrorId.INVALID_REGISTERABLE_DEVICE;
            }

            // 新しい起動設定の生成
            ActivationSetting newSetting;
            // Builds the new setting from the staged key code; nowSetting itself is left
            // unchanged.
            ret = createNewActivationSetting(nowSetting, out newSetting);
            if (ret != ErrorId.NO_ERROR)
            {
                return ret;
            }

            // 生成した起動設定を保存
            if (saveActivationSetting(newSetting) == false)
            {
                // The setting is saved before the history changes. A failed save leaves the
                // history untouched and the entry still staged, so ExecuteActivation can be called
                // again.
                return ErrorId.FAILED_SAVE_ACTIVATION;
            }

            // キーコード情報の登録
            _activeLstInfoHistoryList.Add(_newActiveLstInfo);
            // The entry is added first and only then unstaged, so it stays reachable through the
            // history while IsRegisteredKeyCode turns false.
            ClearNewActiveLstInfo();

            // イベント発生
            ActivationInfo newInfo = new ActivationInfo(ActivateStatus.Activated, newSetting.LimitDate, newSetting.Grade, newSetting.RegisterableDeviceNum, newSetting.StockNumber, newSetting.SerialVolume, newSetting.VersionInfo);
            // The event carries the values of the setting that was just saved, with the status
            // Activated.
            onActivationCompleted(new ActivationEventArgs(newInfo));

            return ret;
        }

        #region privateメソッド

        // キーコードの重複チェック
        private bool containsKeyCode(string keycode)
        {
            // Ordinal, case-sensitive match of the full key code against every history entry.
            return _activeLstInfoHistoryList.Exists(delegate(ActiveLstInfo item)
            {
                return item.ActivationCodeInfo.KeyCodeInfo.KeyCode.Equals(keycode);
            }
            );
        }

        // アクティブライセンスのチェック
        private bool checkActiveLst(string activeLst, ActiveLstInfo activeLstInfo)
        {
            // Null or empty input fails before activeLstInfo is touched.
            if (string.IsNullOrEmpty(activeLst))
            {
                return false;
            }

            if (activeLst.Equals(activeLstInfo.ActiveLst) == false)
            {
                return false;
            }

            return true;
        }

        // アクティブライセンスの重複チェック
        private bool containsActiveLst(string activeLst)
        {
            // Ordinal, case-sensitive match against every stored active license number.
            return _activeLstInfoHistoryList.Exists(delegate(ActiveLstInfo item)
            {
                return item.ActiveLst.Equals(activeLst);
            }
            );
        }

        // 新しい起動設定の生成
        private ErrorId createNewActivationSetting(ActivationSetting nowSetting, out ActivationSetting newSetting)
        {
            // newSetting stays null on every error return.
            newSetting = null;

            if (IsRegisteredKeyCode == false)
            {
                return ErrorId.UNREGISTRATION_KEYCODE;
            }

            if (nowSetting == null)
            {
                return ErrorId.FAILED_CREATE_NEW_SETTING;
            }

            KeyCodeInfo keyCodeInfo = _newActiveLstInfo.ActivationCodeInfo.KeyCodeInfo;
            DateTime newLimitDate;
            // Comparing .Date means a limit of today still counts as valid. Example: an expired
            // setting with a 2-year key gets today plus 2 years. A Licensed key on a setting with
            // 3 months left gets the old limit plus its years. Other licenses restart from today
            // and drop the remaining time.
            if (nowSetting.LimitDate.Date < DateTime.Today)
            {
                newLimitDate = DateTime.Today.AddYears(keyCodeInfo.LimitYear);
            }
            else
            {
                if (ActivationLicense.Licensed == keyCodeInfo.LicenseInfo.License)
                {
                    newLimitDate = nowSetting.LimitDate.AddYears(keyCodeInfo.LimitYear);
                }
                else
                {
                    newLimitDate = DateTime.Today.AddYears(keyCodeInfo.LimitYear);
                }
            }

            // The grade, the device count and the stock number come from the new key code; the
            // volume serial and the version come from the current setting.
            newSetting = new ActivationSetting(newLimitDate, keyCodeInfo.GradeInfo.Grade, keyCodeInfo.GradeInfo.RegisterableDeviceNum,
                keyCodeInfo.StockNumber, nowSetting.SerialVolume, nowSetting.VersionInfo);

            return ErrorId.NO_ERROR;
        }

        // 起動設定情報の保存
        private bool saveActivationSetting(ActivationSetting setting)
        {
            // The using block disposes the file access after a single write. A failed write is
            // logged and returned as false.
            using (DataAccesser.XmlFileAccess<ActivationSetting> fileAccess =
                new DataAccesser.XmlFileAccess<ActivationSetting>(ApplicationInfo.ActivationSettingFile, false, true))
            {
                bool isSuccess = fileAccess.SetData(setting);
                if (isSuccess == false)
                {
                    Logger.Instance.WriteErrorTrace("Failed to save ActivationSetting file.", ErrorId.RETRY_LIMIT_OVER_4);
                }

                return isSuccess;
            }
        }

        #endregion

        /// <summary>
        /// キーファイルを読み込みます。
        /// </summary>
        /// <returns></returns>
        public bool LoadKey()
        {
            bool isSetEncProperty = false;
            try
            {
                // Only the first line of the decrypted key file is kept, and an empty file gives
                // null from ReadLine. An exception before the read completes is logged, and
                // _secretKey keeps its previous value.
                using (StreamReader re = new StreamReader(Privatra.Crypt.Crypt.GetDecryptStream(ApplicationInfo.KeyFile)))
                {
                    _secretKey = re.ReadLine();
                }

                isSetEncProperty = true;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to load Key file.", ex);
                isSetEncProperty = false;
            }
            return isSetEncProperty;
        }

    }
}
