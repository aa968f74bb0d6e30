/*
 * Reconciles a freshly fetched list of remote device summaries with the projector list held by the
 * data control, then updates each matched projector's asset details, early-warning status, name,
 * model and category. With bAllDevice true, each incoming entry is looked up in the full projector
 * list by device ID or IP address. Otherwise each projector in the target list is checked against
 * the incoming entries, and a match needs both an ID (or the all-nines placeholder ID) and an
 * equal IP. Both paths run the same update block, which persists changes through the data control,
 * writes error-state logs, stores the object back into its list slot and ends with
 * UpdateProjData(true). UpdateProgress is called once per outer iteration, so what is counted
 * depends on the branch.
 */
using System;
using System.Collections.Generic;
using TALTEREL.RemoteInterface;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;

namespace BRIROREN {
	/// <summary>
	/// スレッド
	/// </summary>
	public partial class ClsBRIRORENThread {

		/// <summary>
		/// EWSデバイス詳細情報更新 - プロジェクタリスト更新共通処理
		/// </summary>
		/// <param name="lstInfo"></param>
		/// <param name="bAllDevice"></param>
		/// <param name="bPjmiUpdate"></param>
		private void updateEWSDeviceDetailInfomation(List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstInfo, Boolean bAllDevice, Boolean bPjmiUpdate) {
			//情報未取得の場合
            if (lstInfo == null) {
                // A null list returns before any progress is counted or any projector is touched.
                // An empty list in the all-device branch does nothing either, but the other branch
                // still counts one progress step per target projector.
                return;
            }

            //情報未更新用リスト作成
            List<ClsProjectorInfo> lstUpdateListInit = new List<ClsProjectorInfo>();
            // Copies the target projectors into a new list that only the filtered branch iterates.
            // ClsProjectorInfo is a reference type, so updates made through this list land on the
            // same objects held in _lstTargetProjInfo.
            foreach (ClsProjectorInfo info in _lstTargetProjInfo) {
                lstUpdateListInit.Add(info);
            }

            //全てのデバイス情報取得の場合(変化があったデバイスだけでも更新しなければならないので、
            //フテイコウシン切り替えの対象に応じてリストは絞らない)
            if (bAllDevice) {
                // One progress step is counted per incoming entry, whether or not a projector
                // matches it.
                foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo Info in lstInfo) {
                    //プログレスバーに表示されている件数をカウント
                    UpdateProgress();

                    //該当デバイスのデータを取得しているかどうか
                    ClsProjectorInfo Projector = null;

                    //PCTのProjectorInfoオブジェクトのリストから該当デバイスを検索する
                    for (Int32 iNum = 0; iNum < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; iNum++) {
                        // The first list entry that qualifies wins. Entries with a real ID
                        // (neither empty nor NEW_SESSION_ID) compare by ID, or by IP when the ID
                        // is the all-nines placeholder. Entries without an ID compare by IP only.
                        if ((_BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID != string.Empty) &&
                            (_BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())) {
                            if (Info.DeviceId.ToString() == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID) {
                                Projector = _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum];
                                break;
                            }
                            //IPアドレスを学習した場合に99999999-9999-9999-9999-999999999999になり、
                            //EWSDeviceIDが99999999-9999-9999-9999-999999999999ならば、取得できたIPアドレスを比較して、同じならば
                            //該当デバイスとして、データをセットする
                            else if (("99999999-9999-9999-9999-999999999999" == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID) &&
                              (Info.IpAddress == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].IPAddressStr)) {
                                // Adopting the incoming DeviceId replaces the placeholder, so on
                                // later passes this entry matches by the ID comparison above
                                // instead of by IP. RenewProjectorInfo is then given the updated
                                // entry.
                                _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID = Info.DeviceId.ToString();
                                Projector = _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum];
                                _BRIRORENDataControl.ProjectorInfo.RenewProjectorInfo(_BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum]);
                                break;
                            }
                        }
                        //IPアドレスを比較して、同じならば該当デバイスとして、データをセットする
                        else if (Info.IpAddress == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].IPAddressStr) {
                            // An entry with an empty or new-session ID is matched only by IP
                            // address, so two such entries sharing an address resolve to the first
                            // one.
                            Projector = _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum];
                            break;
                        }
                    }

                    //該当デバイスが見つかった場合
                    if (Projector != null) {
                        #region Projectorの内容を更新する

                        //情報を更新した印をProjectorオブジェクトに込める
                        Projector.UpdateInfoProcFlag = true;

                        // These snapshots are taken before SaveDeviceInfo and the steps below, so
                        // a name or ErrorInfo change made by any of them is caught by the
                        // comparisons near the end and persisted.
                        string bkName = Projector.Name;
                        string bkErrorInfo = Projector.ErrorInfo;
                        EnuInfoStatus bkStatus = Projector.InfoStatus;

                        // **************************
                        // 資産管理情報
                        // **************************
                        TALTEREL.RemoteInterface.Data.RemoteProjectorInfo testInfo;
                        // If GetProjector yields null, SaveDeviceInfo is skipped and the asset
                        // fields are not refreshed on this pass.
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(Info.DeviceId, out testInfo);
                        if (testInfo != null) {
                            SaveDeviceInfo(Projector, testInfo, bPjmiUpdate);
                        }

                        // **************************
                        // 着信時警告装置
                        // **************************
                        // EWSDeviceInfo登録
                        if (Projector.ErrorInfo == null) {
                            // Defaulting ErrorInfo keeps the character index below from running on
                            // null. That index assumes the string holds at least six characters.
                            Projector.ErrorInfo = DEVICE_STATUS_NORMAL;
                        }

                        EnuEarlyWarningStatus errorStatus = EnuEarlyWarningStatus.Normal;

                        // エラー発生
                        if (Info.IsExistError) {
                            errorStatus = EnuEarlyWarningStatus.Error;
                            // The sixth character (index 5) holds the stored severity: '2' for
                            // error, '1' for warning and '3' for information. An error overwrites
                            // any value there. Substring keeps only the first five characters, so
                            // the result is always six long, e.g. "abcde1" becomes "abcde2".
                            if (Projector.ErrorInfo[5] != '2') {
                                string forUpdate = Projector.ErrorInfo.Substring(0, 5) + "2";
                                Projector.ErrorInfo = forUpdate;
                            }

                        }
                        // Warning発生
                        else if (Info.IsExistWarning) {
                            errorStatus = EnuEarlyWarningStatus.Warning;
                            // A warning never replaces a stored error and never rewrites an
                            // existing warning. For example, "abcde2" stays as it is, while
                            // "abcde3" becomes "abcde1".
                            if ((Projector.ErrorInfo[5] != '2') && (Projector.ErrorInfo[5] != '1')) {
                                string forUpdate = Projector.ErrorInfo.Substring(0, 5) + "1";
                                Projector.ErrorInfo = forUpdate;
                            }

                        }
                        // Information発生
                        else if (Info.IsExistInformation) {
                            errorStatus = EnuEarlyWarningStatus.Information;
                            if ((Projector.ErrorInfo[5] != '2') && (Projector.ErrorInfo[5] != '1')) {
                                // Information writes '3' only over values other than '2' and '1',
                                // so it never replaces a stored error or warning.
                                string forUpdate = Projector.ErrorInfo.Substring(0, 5) + "3";
                                Projector.ErrorInfo = forUpdate;
                            }
                        }
                        // 正常
                        else {
                            // The normal case leaves ErrorInfo untouched, so a stored severity is
                            // not cleared here. Only EalyWarningStatus reflects the current flags.
                            errorStatus = EnuEarlyWarningStatus.Normal;
                        }
                        Projector.EalyWarningStatus = errorStatus;

                        // 名前
                        if ((Info.ProjectorName != string.Empty) && (Projector.Name != Info.ProjectorName)) {
                            // An empty incoming name never overwrites the stored name.
                            Projector.Name = Info.ProjectorName;
                        }

                        if (Projector.ModelName != Info.ModelName) {
                            // When the incoming model differs, NewModelName receives the model
                            // stored before it is replaced below. Otherwise NewModelName is
                            // cleared.
                            Projector.NewModelName = Projector.ModelName;
                        }
                        else {
                            Projector.NewModelName = string.Empty;
                        }

                        // Only a blank or "---" model goes through UpdateProjectorModelName.
                        // Example: stored "---" and incoming "M1" gives ModelName "M1", which is
                        // persisted. Stored "M1" and incoming "M2" gives NewModelName "M1" and
                        // ModelName "M2", changed in memory only.
                        if ((Projector.ModelName == string.Empty) || (Projector.ModelName == "---")) {
                            if (Projector.ModelName != Info.ModelName) {
                                Projector.ModelName = Info.ModelName;
                                _BRIRORENDataControl.ProjectorInfo.UpdateProjectorModelName(Projector);
                            }
                        }
                        else {
                            Projector.ModelName = Info.ModelName;
                        }

                        //モデル名からカテゴリ取得

                        ClsBRIRORENModelInfo resModel =
                            ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(Projector.ModelName);

                        // The category comes from the model info found through the data control
                        // singleton. It is persisted only when it differs from the current value.
                        if (resModel != null) {
                            Int32 ResCategoryStatus = Convert.ToInt32(resModel.CategoryStatus);

                            if (Projector.CategoryStatus != ResCategoryStatus) {
                                Projector.CategoryStatus = ResCategoryStatus;
                                _BRIRORENDataControl.ProjectorInfo.UpdateProjectorCategory(Projector);
                            }

                        }
                        //不明の機種のためにカテゴリ設定
                        else if (Projector.InfoStatus == EnuInfoStatus.OK && Projector.ModelName != "---" && Projector.ModelName != string.Empty) {
                            // When the model is not in model info, a projector in OK status with a
                            // known model name gets FlatPanel_Projector. This is persisted on
                            // every pass, even if it is already set.
                            Projector.CategoryStatus = (Int32)(EnuCategoryStatus.FlatPanel_Projector);
                            _BRIRORENDataControl.ProjectorInfo.UpdateProjectorCategory(Projector);
                        }

                        //ネットワークエラーログ登録
                        if (Projector.InfoStatus == EnuInfoStatus.NETWORK_ERROR) {
                            // These log calls test the current InfoStatus, not whether it changed,
                            // so they repeat on every pass while the projector stays in that
                            // status.
                            AddPJCommandLog(Projector.Name, string.Empty, false, true, "NETWORK_ERROR");
                        }

                        //認証エラーログ登録
                        if (Projector.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR) {
                            // NotSetPassword selects which text the authentication log carries.
                            if (!Projector.NotSetPassword) {
                                AddPJCommandLog(Projector.Name, string.Empty, false, true, "AUTHENTICATION_ERROR");
                            }
                            else {
                                AddPJCommandLog(Projector.Name, string.Empty, false, true, "AUTHENTICATION_ERROR (Not set password)");
                            }
                        }

                        //通信エラー時（取得情報エラー）に認証待ち時間のログを出す
                        if ((Projector.InfoStatus == EnuInfoStatus.INFORMATION_ERROR) && (Projector.PowerInfo == EnmPowerInfos.POWER_OFF)) {
                            // This log is written only when the power is off. A non-empty wait
                            // time is included, e.g. "30" gives "INFORMATION_ERROR (Authentication
                            // wait times: 30 sec)".
                            if (Projector.ConnectAccessWaitTime != string.Empty) {
                                string log = string.Format("INFORMATION_ERROR (Authentication wait times: {0} sec)", Projector.ConnectAccessWaitTime);
                                AddPJCommandLog(Projector.Name, string.Empty, false, true, log);
                            }
                            else {
                                AddPJCommandLog(Projector.Name, string.Empty, false, true, "INFORMATION_ERROR");
                            }
                        }

                        //重複デバイスID通知ログ登録
                        if (Projector.InfoStatus == EnuInfoStatus.DUPLICATE_DEVICEID_ERROR) {
                            AddPJCommandLog(Projector.Name, string.Empty, false, true, "DUPLICATE_DEVICEID_ERROR");
                        }

                        // Name changes are saved and also passed on to UpdateBRIRORENProjName.
                        if (bkName != Projector.Name) {
                            _BRIRORENDataControl.ProjectorInfo.UpdateProjectorName(Projector);
                            UpdateBRIRORENProjName(Projector);
                        }

                        // ErrorInfo is persisted only when the string differs from the snapshot.
                        // This includes the case where a null value was just defaulted above.
                        if (bkErrorInfo != Projector.ErrorInfo) {
                            _BRIRORENDataControl.ProjectorInfo.UpdateProjectorErrorInfo(Projector);
                        }

                        // 変化情報を反映しておく
                        for (Int32 iNum = 0; iNum < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; iNum++) {
                            // Stores the object back into the first slot that matches by ID, or by
                            // IP for entries without an ID. In this branch Projector came from
                            // this list, so a match on its own slot stores the same reference
                            // again.
                            if ((_BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID != string.Empty) &&
                                (_BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())) {
                                if (Projector.EWSDeviceID == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID) {
                                    _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum] = Projector;
                                    break;
                                }
                            }
                            //IPアドレスを比較して、同じならば該当デバイスとして、データをセットする
                            else if (Projector.IPAddressStr == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].IPAddressStr) {
                                _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum] = Projector;
                                break;
                            }
                        }

                        // Runs after all persistence calls, once per matched projector.
                        Projector.UpdateProjData(true);
                        #endregion
                    }
                }
            }
            //プロジェクタリストの中から切り替えに応じて対象デバイスを絞る
            else {
                // Progress here counts target projectors, not incoming entries.
                foreach (ClsProjectorInfo ProjectorWk in lstUpdateListInit) {
                    //プログレスバーに表示されている件数をカウント
                    UpdateProgress();

                    // A match needs the ID to equal the incoming DeviceId or be the all-nines
                    // placeholder, and the IP to be equal. A target with no matching entry is left
                    // untouched and its UpdateInfoProcFlag is not set here.
                    foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo Info in lstInfo) {

                        //該当デバイスのデータを取得しているかどうか
                        ClsProjectorInfo Projector = null;

                        // EWSDeviceIDが99999999-9999-9999-9999-999999999999の場合は未学習プロジェクタを現す場合もある
                        if (ProjectorWk.EWSDeviceID == Info.DeviceId.ToString() || ProjectorWk.EWSDeviceID == "99999999-9999-9999-9999-999999999999") {
                            //見つからないかもしれないけど、IPアドレスを比較して、同じならば該当デバイスとして、データをセットする
                            //リリース後、IPを変更されたら困った事になるかもね。
                            if (ProjectorWk.IPAddressStr == Info.IpAddress) {
                                // The target object itself is updated. Unlike the all-device
                                // branch, a placeholder ID is kept and not replaced with the
                                // incoming DeviceId.
                                Projector = ProjectorWk;
                                #region Projectorの内容を更新する

                                //情報を更新した印をProjectorオブジェクトに込める
                                Projector.UpdateInfoProcFlag = true;

                                string bkName = Projector.Name;
                                string bkErrorInfo = Projector.ErrorInfo;
                                EnuInfoStatus bkStatus = Projector.InfoStatus;

                                // **************************
                                // 資産管理情報
                                // **************************
                                TALTEREL.RemoteInterface.Data.RemoteProjectorInfo testInfo;
                                // As in the all-device branch, a null result skips SaveDeviceInfo.
                                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(Info.DeviceId, out testInfo);
                                if (testInfo != null) {
                                    SaveDeviceInfo(Projector, testInfo, bPjmiUpdate);
                                }

                                // **************************
                                // 着信時警告装置
                                // **************************
                                // EWSDeviceInfo登録
                                if (Projector.ErrorInfo == null) {
                                    Projector.ErrorInfo = DEVICE_STATUS_NORMAL;
                                }

                                EnuEarlyWarningStatus errorStatus = EnuEarlyWarningStatus.Normal;

                                // エラー発生
                                if (Info.IsExistError) {
                                    errorStatus = EnuEarlyWarningStatus.Error;
                                    // The same severity rule applies: an error writes '2' at index
                                    // 5 over any value, keeping the first five characters.
                                    if (Projector.ErrorInfo[5] != '2') {
                                        string forUpdate = Projector.ErrorInfo.Substring(0, 5) + "2";
                                        Projector.ErrorInfo = forUpdate;
                                    }

                                }
                                // Warning発生
                                else if (Info.IsExistWarning) {
                                    errorStatus = EnuEarlyWarningStatus.Warning;
                                    // A warning leaves an existing '2' or '1' in place and
                                    // otherwise writes '1'.
                                    if ((Projector.ErrorInfo[5] != '2') && (Projector.ErrorInfo[5] != '1')) {
                                        string forUpdate = Projector.ErrorInfo.Substring(0, 5) + "1";
                                        Projector.ErrorInfo = forUpdate;
                                    }

                                }
                                // Information発生
                                else if (Info.IsExistInformation) {
                                    errorStatus = EnuEarlyWarningStatus.Information;
                                    if ((Projector.ErrorInfo[5] != '2') && (Projector.ErrorInfo[5] != '1')) {
                                        string forUpdate = Projector.ErrorInfo.Substring(0, 5) + "3";
                                        Projector.ErrorInfo = forUpdate;
                                    }
                                }
                                // 正常
                                else {
                                    errorStatus = EnuEarlyWarningStatus.Normal;
                                }
                                Projector.EalyWarningStatus = errorStatus;

                                // 名前
                                if ((Info.ProjectorName != string.Empty) && (Projector.Name != Info.ProjectorName)) {
                                    // An empty incoming name never replaces the stored one, as in
                                    // the other branch.
                                    Projector.Name = Info.ProjectorName;
                                }

                                if (Projector.ModelName != Info.ModelName) {
                                    Projector.NewModelName = Projector.ModelName;
                                }
                                else {
                                    Projector.NewModelName = string.Empty;
                                }

                                // Only a blank or "---" model is persisted here. A known model is
                                // replaced in memory, with the old one kept in NewModelName.
                                if ((Projector.ModelName == string.Empty) || (Projector.ModelName == "---")) {
                                    if (Projector.ModelName != Info.ModelName) {
                                        Projector.ModelName = Info.ModelName;
                                        _BRIRORENDataControl.ProjectorInfo.UpdateProjectorModelName(Projector);
                                    }
                                }
                                else {
                                    Projector.ModelName = Info.ModelName;
                                }

                                //モデル名からカテゴリ取得

                                ClsBRIRORENModelInfo resModel =
                                    ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(Projector.ModelName);

                                // The category is persisted only on change. The
                                // FlatPanel_Projector fallback below is persisted each time it
                                // applies.
                                if (resModel != null) {
                                    Int32 ResCategoryStatus = Convert.ToInt32(resModel.CategoryStatus);

                                    if (Projector.CategoryStatus != ResCategoryStatus) {
                                        Projector.CategoryStatus = ResCategoryStatus;
                                        _BRIRORENDataControl.ProjectorInfo.UpdateProjectorCategory(Projector);
                                    }
                                }
                                //不明の機種のためにカテゴリ設定
                                else if (Projector.InfoStatus == EnuInfoStatus.OK && Projector.ModelName != "---" && Projector.ModelName != string.Empty) {
                                    Projector.CategoryStatus = (Int32)(EnuCategoryStatus.FlatPanel_Projector);
                                    _BRIRORENDataControl.ProjectorInfo.UpdateProjectorCategory(Projector);
                                }
                                //ネットワークエラーログ登録
                                if (Projector.InfoStatus == EnuInfoStatus.NETWORK_ERROR) {
                                    // The status logs repeat on every pass while the status holds,
                                    // since the current value is tested and not a change.
                                    AddPJCommandLog(Projector.Name, string.Empty, false, true, "NETWORK_ERROR");
                                }

                                //認証エラーログ登録
                                if (Projector.InfoStatus == EnuInfoStatus.AUTHENTICATION_ERROR) {
                                    if (!Projector.NotSetPassword) {
                                        AddPJCommandLog(Projector.Name, string.Empty, false, true, "AUTHENTICATION_ERROR");
                                    }
                                    else {
                                        AddPJCommandLog(Projector.Name, string.Empty, false, true, "AUTHENTICATION_ERROR (Not set password)");
                                    }
                                }

                                //通信エラー時（取得情報エラー）に認証待ち時間のログを出す
                                if ((Projector.InfoStatus == EnuInfoStatus.INFORMATION_ERROR) && (Projector.PowerInfo == EnmPowerInfos.POWER_OFF)) {
                                    // The wait time appears in the log only when the projector is
                                    // off and ConnectAccessWaitTime is non-empty.
                                    if (Projector.ConnectAccessWaitTime != string.Empty) {
                                        string log = string.Format("INFORMATION_ERROR (Authentication wait times: {0} sec)", Projector.ConnectAccessWaitTime);
                                        AddPJCommandLog(Projector.Name, string.Empty, false, true, log);
                                    }
                                    else {
                                        AddPJCommandLog(Projector.Name, string.Empty, false, true, "INFORMATION_ERROR");
                                    }
                                }

                                //重複デバイスID通知ログ登録
                                if (Projector.InfoStatus == EnuInfoStatus.DUPLICATE_DEVICEID_ERROR) {
                                    AddPJCommandLog(Projector.Name, string.Empty, false, true, "DUPLICATE_DEVICEID_ERROR");
                                }

                                // Name changes found against the snapshot are persisted and passed
                                // to UpdateBRIRORENProjName.
                                if (bkName != Projector.Name) {
                                    _BRIRORENDataControl.ProjectorInfo.UpdateProjectorName(Projector);
                                    UpdateBRIRORENProjName(Projector);
                                }

                                // A changed ErrorInfo string, including a null replaced by the
                                // default, is persisted.
                                if (bkErrorInfo != Projector.ErrorInfo) {
                                    _BRIRORENDataControl.ProjectorInfo.UpdateProjectorErrorInfo(Projector);
                                }

                                // 変化情報を反映しておく
                                for (Int32 iNum = 0; iNum < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; iNum++) {
                                    if ((_BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID != string.Empty) &&
                                        (_BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())) {
                                        // A placeholder ID alone is not enough here, because the
                                        // IP must also match. This way several unlearned
                                        // projectors that share the all-nines ID each go back to
                                        // their own slot. If no slot matches, the list is left as
                                        // is, though the target object was still updated.
                                        if ((Projector.EWSDeviceID == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].EWSDeviceID) &&
                                            ((Projector.EWSDeviceID != "99999999-9999-9999-9999-999999999999") ||
                                             (Projector.IPAddressStr == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].IPAddressStr))) {
                                            _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum] = Projector;
                                            break;
                                        }
                                    }
                                    //IPアドレスを比較して、同じならば該当デバイスとして、データをセットする
                                    else if (Projector.IPAddressStr == _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum].IPAddressStr) {
                                        _BRIRORENDataControl.ProjectorInfo.ProjectorList[iNum] = Projector;
                                        break;
                                    }
                                }

                                // Runs once per target after all persistence calls for it.
                                Projector.UpdateProjData(true);
                                // Leaves the incoming-entry loop after the first match, so a later
                                // entry with the same ID and IP is ignored for this target.
                                break;
                                #endregion
                            }
                        }
                    }
                }
            }
        }
    }
}
