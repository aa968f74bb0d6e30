/*
 * Turns the service's system history into error records on the screen, and keeps projector detail
 * data in step with the database. CheckSystemHistory fetches the history and keeps only entries
 * dated after the CheckedTime of the last record in ErrProjList. It matches each kept entry to a
 * projector by device ID or IP address, then appends one parent record plus one record per
 * sub-error, showing and logging each. When activation is flagged invalid, it also appends records
 * built from a projector's own state through AddErrProjList. updateEWSDeviceInfoControlThreadCore
 * turns the projectors to refresh into database device IDs, in one mode asks the service to
 * refresh them and waits, then hands the matching database entries to
 * updateEWSDeviceDetailInfomation. State shared between calls lives in _oldLstSystemHistory and
 * ErrProjList.
 */
using System;
using System.Collections.Generic;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface;
using TALTEREL.AppCommunicator;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Security.Cryptography;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace BRIROREN
{
    public partial class ClsBRIRORENThread
    {
        /// <summary>
        /// Pulls the system history from the service and appends every entry newer than the last
        /// recorded error to ErrProjList, showing and logging each one. The date threshold is read
        /// from the record appended last, so records added here, or by AddErrProjList, set the
        /// cut-off for the next call. When _bInvalidActivation is set, it then compares each
        /// projector's current error state with its latest record and appends a record where they
        /// disagree.
        /// </summary>
        private void CheckSystemHistory()
        {
            // Fallback patterns, tried in this order with the invariant culture only after a
            // culture-sensitive TryParse fails. The first pattern that matches wins, so an
            // ambiguous text such as 03/04 is read month-first whenever a month-first pattern
            // accepts it.
            string[] formats = {
                "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt",
                "MM/dd/yyyy hh:mm:ss", "M/d/yyyy h:mm:ss",
                "M/d/yyyy hh:mm tt", "M/d/yyyy hh tt",
                "M/d/yyyy h:mm", "M/d/yyyy h:mm",
                "MM/dd/yyyy hh:mm", "M/dd/yyyy hh:mm",
                "dd/MM/yyyy hh:mm:ss", "dd/MM/yyyy h:mm",
                "dd.MM.yyyy hh:mm:ss","dd.MM.yyyy h:mm", 
                "dd.MM.yyyy hh:mm", "dd.MM.yyyy HH:mm:ss",
                "yyyy-MM-dd tt h:mm:ss", "yyyy-MM-dd tt h:mm",
                "yyyy/MM/dd hh:mm:ss", "yyyy/MM/dd hh:mm"
            };

            List<SystemHistoryInfo> lstSystemHistory; // 本体からの機器履歴情報リスト
            // lstSystemHistory may come back null; that case is handled only inside the change
            // branch below.
            PJAWServiceSender.GetSystemHistory(out lstSystemHistory);

            bool bChange = false; // 本体からのエラー情報リストの変更フラグ
            // Array copy of the displayed records, used to read the last entry's CheckedTime while
            // the live list grows further down.
            var tmpErrProjList = _BRIRORENDataControl.ErrorInfo.ErrProjList.ToArray(); // 画面に登録されているエラー情報リストから配列を作る

            // Starts as the minimum DateTime, so with no recorded errors every parseable history
            // entry counts as newer than the threshold.
            DateTime dt = new DateTime();
            bool flag;
            // The last record's CheckedTime becomes the threshold dt. It is usually the service's
            // date text copied unchanged, which is why parsing may need the exact-format fallback.
            if (_BRIRORENDataControl.ErrorInfo.ErrProjList.Count > 0 &&
                !DateTime.TryParse(tmpErrProjList[_BRIRORENDataControl.ErrorInfo.ErrProjList.Count - 1].CheckedTime, out dt))
            {
                // Try Parsing
                flag = false;
                foreach (string format in formats)
                {
                    // The first pattern that accepts the text stops the search and leaves the
                    // parsed value in dt.
                    if (DateTime.TryParseExact(tmpErrProjList[_BRIRORENDataControl.ErrorInfo.ErrProjList.Count - 1].CheckedTime, 
                        format, CultureInfo.InvariantCulture, 
                        DateTimeStyles.None, out dt))
                    {
                        flag = true;
                        break;
                    }
                }
                // A failed TryParseExact leaves dt at its default value, so when no pattern fits,
                // every parseable history entry passes the filter below.
                if (!flag)
                {
                    this.AddPJLinkLog("message:", "CheckDate Translate(Error)", false, true, string.Empty);
                }
            }

            // 最後に取得した履歴情報と比較し、異なっていたらエラー情報の更新
            if (this._oldLstSystemHistory == null)
            {
                // There is no earlier snapshot, so the whole history is treated as new. This holds
                // even when lstSystemHistory itself is null, in which case the null return below
                // ends the call.
                bChange = true;
                _oldLstSystemHistory = lstSystemHistory;
            }
            else if (_BRIRORENDataControl.ErrorInfo.ErrProjList.Count != this._oldLstSystemHistory.Count)
            {
                // The number of displayed error records is compared with the number of entries in
                // the stored snapshot. Because parent and sub-error records both count, these two
                // numbers can differ even when the service history has not changed.
                bChange = true;
                _oldLstSystemHistory = lstSystemHistory;
            }
            else if (_oldLstSystemHistory.Count != lstSystemHistory.Count)
            {
                // The service returned a different number of entries than the stored snapshot.
                // When none of the three conditions holds, the snapshot is kept and history is not
                // processed, so an entry replaced at the same count goes unnoticed.
                bChange = true;
                _oldLstSystemHistory = lstSystemHistory;
            }

            // Without a change, processing jumps straight to the invalid-activation check.
            if (bChange)
            {
                if (lstSystemHistory == null)
                {
                    // Returning here also skips the invalid-activation check at the end of the
                    // method.
                    return;
                }
                List<SystemHistoryInfo> lstsh = new List<SystemHistoryInfo>();
                // Walks the history from its last element to its first, so lstsh, and therefore
                // the appended records, follow the reverse of the service's order.
                for (int i = 0; i < lstSystemHistory.Count; i++)
                {
                    SystemHistoryInfo shInfo = lstSystemHistory[lstSystemHistory.Count - 1 - i];
                    // The entry's Date is text and is parsed the same way as the threshold:
                    // culture-sensitive parsing first, then the fixed patterns.
                    DateTime tmp_dt = new DateTime();

                    // Sys History DateTimeのパース
                    if (!DateTime.TryParse(shInfo.Date, out tmp_dt))
                    {
                        // Try Parsing
                        flag = false;
                        foreach (string format in formats)
                        {
                            if (DateTime.TryParseExact(shInfo.Date, format, CultureInfo.InvariantCulture,
                                DateTimeStyles.None, out tmp_dt))
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            this.AddPJLinkLog("message:", "CheckDate Translate(Error)", false, true, string.Empty);
                            // An entry whose date cannot be parsed is logged and dropped; it
                            // produces no record.
                            continue;
                        }

                    }
                    // Only entries strictly later than the threshold are kept. Example: with a
                    // threshold of 10:00:00, an entry at 10:00:00 is dropped and one at 10:00:01
                    // is kept.
                    if (dt.CompareTo(tmp_dt) < 0)
                    {
                        lstsh.Add(shInfo);
                    }
                }
                // Each kept entry yields at most one parent record, because every successful match
                // breaks out of the projector scan.
                for (int i = 0; i < lstsh.Count; i++)
                {

                    var sh = lstsh[i];

                    var newErrProj = new ClsErrorProjectorInfo();
                    // Set by either matching branch. It stays false only when no projector matched
                    // in the first pass, which triggers the IP-only retry below.
                    bool bFind = false; // 機器情報内にIPアドレス或いは機器IDが存在したかを示す                    

                    // IPアドレス或いは機器IDから背面情報内の機器のインデックスとプロジェクト名を探す
                    for (int j = 0; j < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; j++)
                    {
                        // First pass: a projector holding a real device ID (neither empty nor
                        // NEW_SESSION_ID) can only match by that ID. Any other projector can only
                        // match by IP address. The first projector in list order that matches
                        // wins.
                        var proj = _BRIRORENDataControl.ProjectorInfo.ProjectorList[j];

                        // 機器IDの場合はまず機器IDによる検索実施                        
                        if (proj.EWSDeviceID != string.Empty)
                        {
                            // EWSDeviceを持つ場合のみ実施
                            if (proj.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
                            {
                                // The service's DeviceId is compared in its ToString form against
                                // the stored EWSDeviceID string.
                                if (sh.DeviceId.ToString() == proj.EWSDeviceID)
                                {
                                    bFind = true;
                                    newErrProj.ProjIndex = proj.Index;
                                    newErrProj.ProjName = sh.Projector;
                                    newErrProj.GroupName = sh.Group;
                                    // sh.Date is the same text handed to TryParse above, and a
                                    // string ignores the format pattern, so CheckedTime receives
                                    // the service's text unchanged.
                                    newErrProj.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", sh.Date);
                                    newErrProj.SerialNo = sh.SerialNumber;

                                    // 直接Statusを代入する
                                    if ((sh.ErrorLog.Status & SystemErrorStatus.Error) == SystemErrorStatus.Error)
                                    {
                                        // Flags are tested in the order Error, Warning, Clean,
                                        // Info, Unknown, and the first one set decides the code. A
                                        // status carrying both Error and Warning therefore becomes
                                        // "000002". Warning, Info and Unknown all share "000001".
                                        newErrProj.ErrorStatus = "000002";
                                    }
                                    else if ((sh.ErrorLog.Status & SystemErrorStatus.Warning) == SystemErrorStatus.Warning)
                                    {
                                        newErrProj.ErrorStatus = "000001";
                                    }
                                    else if ((sh.ErrorLog.Status & SystemErrorStatus.Clean) == SystemErrorStatus.Clean)
                                    {
                                        newErrProj.ErrorStatus = "000003";
                                    }
                                    else if ((sh.ErrorLog.Status & SystemErrorStatus.Info) == SystemErrorStatus.Info)
                                    {
                                        newErrProj.ErrorStatus = "000001";
                                    }
                                    else if ((sh.ErrorLog.Status & SystemErrorStatus.Unknown) == SystemErrorStatus.Unknown)
                                    {
                                        newErrProj.ErrorStatus = "000001";
                                    }

                                    // When none of the five flags is set, ErrorStatus keeps
                                    // whatever value the new ClsErrorProjectorInfo was given at
                                    // construction.
                                    newErrProj.DetailInfo = sh.ErrorLog.Detail;
                                    
                                    // Self-test data comes from the first projector in list order
                                    // whose EWSDeviceID equals the matched one's. That may be an
                                    // earlier projector sharing the same ID rather than proj
                                    // itself.
                                    for (int k = 0; k < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; k++)
                                    {
                                        ClsProjectorInfo each_projector = _BRIRORENDataControl.ProjectorInfo.ProjectorList[k];
                                        // 機種情報検索
                                        if (each_projector.EWSDeviceID == proj.EWSDeviceID)
                                        {
                                            newErrProj.SelfTest = each_projector.SelfDiagnosis;
                                            ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(each_projector.ModelName);
                                            newErrProj.SelfDiagnosis = ClsBRIRORENMisc.GetSelfDiagnosisStr(each_projector, modelInfo, _BRIRORENDataControl.ModelInfo.GetErrCodeInfo(each_projector.ModelName), "");
                                            break;
                                        }

                                    }

                                    // The record goes into the data list before it is shown. The
                                    // detect flag is set before UpdateErrorProjector runs, so the
                                    // log step sees the flag already raised.
                                    _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(newErrProj); // リストにエラー情報を追加
                                    AddProjErrInfo(newErrProj); // エラー情報を画面に表示
                                    _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect; // エラーを検出したフラグを立てる
                                    UpdateErrorProjector(); // Log登録(エラー検出)


                                    // 子エラー
                                    if (sh.SubErrorLog.Count > 0)
                                    {
                                        // Each sub-error becomes its own record under the same
                                        // projector, name, group, time and serial number as the
                                        // parent, placed right after it in the list.
                                        var subErrorLogs = sh.SubErrorLog;

                                        foreach(var sseLog in subErrorLogs)
                                        {                                            
                                            // Sub-error records carry only their own status and
                                            // detail; SelfTest and SelfDiagnosis are left unset.
                                            var newSubErrProj = new ClsErrorProjectorInfo();
                                           
                                            newSubErrProj.ProjIndex = proj.Index;
                                            newSubErrProj.ProjName = sh.Projector;
                                            newSubErrProj.GroupName = sh.Group;
                                            newSubErrProj.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", sh.Date);
                                            newSubErrProj.SerialNo = sh.SerialNumber;

                                            // 直接Statusを代入する
                                            if ((sseLog.Status & SystemErrorStatus.Error) == SystemErrorStatus.Error)
                                            {
                                                newSubErrProj.ErrorStatus = "000002";
                                            }
                                            else if ((sseLog.Status & SystemErrorStatus.Warning) == SystemErrorStatus.Warning)
                                            {
                                                newSubErrProj.ErrorStatus = "000001";
                                            }
                                            else if ((sseLog.Status & SystemErrorStatus.Clean) == SystemErrorStatus.Clean)
                                            {
                                                newSubErrProj.ErrorStatus = "000003";
                                            }
                                            else if ((sseLog.Status & SystemErrorStatus.Info) == SystemErrorStatus.Info)
                                            {
                                                newSubErrProj.ErrorStatus = "000001";
                                            }
                                            else if ((sseLog.Status & SystemErrorStatus.Unknown) == SystemErrorStatus.Unknown)
                                            {
                                                newSubErrProj.ErrorStatus = "000001";
                                            }

                                            newSubErrProj.DetailInfo = sseLog.Detail;
                                            
                                            _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(newSubErrProj); // リストにエラー情報を追加
                                            AddProjErrInfo(newSubErrProj); // エラー情報を画面に表示
                                            _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect; // エラーを検出したフラグを立てる
                                            UpdateErrorProjector(); // Log登録(エラー検出)
                                        }

                                    }
                                    // Stops the projector scan once the entry has been recorded,
                                    // so one history entry is never attached to two projectors in
                                    // this pass.
                                    break;
                                }
                                else
                                {
                                    // Skips the IP comparison below for this projector, because a
                                    // projector with a real device ID is matched only by ID in
                                    // this pass.
                                    continue;
                                }
                            }
                        }

                        // Sessionが使われていない機器にIPアドレスによる検索を実施
                        // 本体からの情報を元に該当するIPアドレスに結びつく
                        if (proj.IPAddressStr == sh.IpAddr)
                        {
                            // Reached only for projectors whose EWSDeviceID is empty or equals
                            // NEW_SESSION_ID. The record is built exactly as in the ID branch.
                            bFind = true;
                            // 該当した機器の情報をErrorInfoの配列に格納
                            newErrProj.ProjIndex = proj.Index;
                            newErrProj.ProjName = sh.Projector;
                            newErrProj.GroupName = sh.Group;

                            newErrProj.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", sh.Date);
                            newErrProj.SerialNo = sh.SerialNumber;

                            // 直接Statusを代入する
                            if ((sh.ErrorLog.Status & SystemErrorStatus.Error) == SystemErrorStatus.Error)
                            {
                                newErrProj.ErrorStatus = "000002";
                            }
                            else if ((sh.ErrorLog.Status & SystemErrorStatus.Warning) == SystemErrorStatus.Warning)
                            {
                                newErrProj.ErrorStatus = "000001";
                            }
                            else if ((sh.ErrorLog.Status & SystemErrorStatus.Clean) == SystemErrorStatus.Clean)
                            {
                                newErrProj.ErrorStatus = "000003";
                            }
                            else if ((sh.ErrorLog.Status & SystemErrorStatus.Info) == SystemErrorStatus.Info)
                            {
                                newErrProj.ErrorStatus = "000001";
                            }
                            else if ((sh.ErrorLog.Status & SystemErrorStatus.Unknown) == SystemErrorStatus.Unknown)
                            {
                                newErrProj.ErrorStatus = "000001";
                            }

                            newErrProj.DetailInfo = sh.ErrorLog.Detail;

                            // ReferenceEquals selects proj itself, so the diagnosis here always
                            // belongs to the projector that matched by IP.
                            for (int k = 0; k < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; k++)
                            {
                                ClsProjectorInfo each_projector = _BRIRORENDataControl.ProjectorInfo.ProjectorList[k];
                                // 機種情報検索
                                if (ReferenceEquals(each_projector, proj))
                                {
                                    newErrProj.SelfTest = each_projector.SelfDiagnosis;
                                    ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(each_projector.ModelName);
                                    newErrProj.SelfDiagnosis = ClsBRIRORENMisc.GetSelfDiagnosisStr(each_projector, modelInfo, _BRIRORENDataControl.ModelInfo.GetErrCodeInfo(each_projector.ModelName), "");
                                    break;
                                }

                            }

                            // Same append, display, flag and log order as in the ID branch.
                            _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(newErrProj); // リストにエラー情報を追加
                            AddProjErrInfo(newErrProj); // エラー情報を画面に表示
                            _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect; // エラーを検出したフラグを立てる
                            UpdateErrorProjector(); // Log登録(エラー検出)

                            // 子エラー
                            if (sh.SubErrorLog.Count > 0)
                            {
                                var subErrorLogs = sh.SubErrorLog;

                                foreach (var sseLog in subErrorLogs)
                                {
                                    var newSubErrProj = new ClsErrorProjectorInfo();

                                    newSubErrProj.ProjIndex = proj.Index;
                                    newSubErrProj.ProjName = sh.Projector;
                                    newSubErrProj.GroupName = sh.Group;
                                    newSubErrProj.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", sh.Date);
                                    newSubErrProj.SerialNo = sh.SerialNumber;

                                    // 直接Statusを代入する
                                    if ((sseLog.Status & SystemErrorStatus.Error) == SystemErrorStatus.Error)
                                    {
                                        newSubErrProj.ErrorStatus = "000002";
                                    }
                                    else if ((sseLog.Status & SystemErrorStatus.Warning) == SystemErrorStatus.Warning)
                                    {
                                        newSubErrProj.ErrorStatus = "000001";
                                    }
                                    else if ((sseLog.Status & SystemErrorStatus.Clean) == SystemErrorStatus.Clean)
                                    {
                                        newSubErrProj.ErrorStatus = "000003";
                                    }
                                    else if ((sseLog.Status & SystemErrorStatus.Info) == SystemErrorStatus.Info)
                                    {
                                        newSubErrProj.ErrorStatus = "000001";
                                    }
                                    else if ((sseLog.Status & SystemErrorStatus.Unknown) == SystemErrorStatus.Unknown)
                                    {
                                        newSubErrProj.ErrorStatus = "000001";
                                    }

                                    newSubErrProj.DetailInfo = sseLog.Detail;
                                    
                                    _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(newSubErrProj); // リストにエラー情報を追加
                                    AddProjErrInfo(newSubErrProj); // エラー情報を画面に表示
                                    _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect; // エラーを検出したフラグを立てる
                                    UpdateErrorProjector(); // Log登録(エラー検出)
                                }

                            }
                            // One parent record per history entry, as in the ID branch.
                            break;
                        }

                    }

                    // sysHistoryにあった情報がProjectorListで見つからなかった場合の処理
                    // IPアドレスで改めて検索する
                    if (!bFind)
                    {
                        // IP-only retry across all projectors, including those with a device ID
                        // that the first pass skipped, so a projector whose stored ID differs from
                        // the service's can still be matched by address. When nothing matches here
                        // either, the entry is silently dropped.
                        for (int j = 0; j < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; j++)
                        {
                            var proj = _BRIRORENDataControl.ProjectorInfo.ProjectorList[j];
                            // 本体からの情報を元に該当するIPアドレスに結びつく
                            if (proj.IPAddressStr == sh.IpAddr)
                            {
                                bFind = true;
                                // 該当した機器の情報をErrorInfoの配列に格納
                                newErrProj.ProjIndex = proj.Index;
                                newErrProj.ProjName = sh.Projector;
                                newErrProj.GroupName = sh.Group;

                                newErrProj.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", sh.Date);
                                newErrProj.SerialNo = sh.SerialNumber;

                                // 直接Statusを代入する
                                if ((sh.ErrorLog.Status & SystemErrorStatus.Error) == SystemErrorStatus.Error)
                                {
                                    newErrProj.ErrorStatus = "000002";
                                }
                                else if ((sh.ErrorLog.Status & SystemErrorStatus.Warning) == SystemErrorStatus.Warning)
                                {
                                    newErrProj.ErrorStatus = "000001";
                                }
                                else if ((sh.ErrorLog.Status & SystemErrorStatus.Clean) == SystemErrorStatus.Clean)
                                {
                                    newErrProj.ErrorStatus = "000003";
                                }
                                else if ((sh.ErrorLog.Status & SystemErrorStatus.Info) == SystemErrorStatus.Info)
                                {
                                    newErrProj.ErrorStatus = "000001";
                                }
                                else if ((sh.ErrorLog.Status & SystemErrorStatus.Unknown) == SystemErrorStatus.Unknown)
                                {
                                    newErrProj.ErrorStatus = "000001";
                                }

                                newErrProj.DetailInfo = sh.ErrorLog.Detail;

                                // Looked up by EWSDeviceID rather than by reference. For a
                                // projector with an empty ID, the first projector in the list with
                                // an empty ID supplies the diagnosis.
                                for (int k = 0; k < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; k++)
                                {
                                    ClsProjectorInfo each_projector = _BRIRORENDataControl.ProjectorInfo.ProjectorList[k];
                                    // 機種情報検索
                                    if (each_projector.EWSDeviceID == proj.EWSDeviceID)
                                    {
                                        newErrProj.SelfTest = each_projector.SelfDiagnosis;
                                        ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(each_projector.ModelName);
                                        newErrProj.SelfDiagnosis = ClsBRIRORENMisc.GetSelfDiagnosisStr(each_projector, modelInfo, _BRIRORENDataControl.ModelInfo.GetErrCodeInfo(each_projector.ModelName), "");
                                        break;
                                    }

                                }

                                _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(newErrProj); // リストにエラー情報を追加
                                AddProjErrInfo(newErrProj); // エラー情報を画面に表示
                                _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect; // エラーを検出したフラグを立てる
                                UpdateErrorProjector(); // Log登録(エラー検出)

                                // 子エラー
                                if (sh.SubErrorLog.Count > 0)
                                {
                                    var subErrorLogs = sh.SubErrorLog;

                                    foreach (var sseLog in subErrorLogs)
                                    {
                                        var newSubErrProj = new ClsErrorProjectorInfo();

                                        newSubErrProj.ProjIndex = proj.Index;
                                        newSubErrProj.ProjName = sh.Projector;
                                        newSubErrProj.GroupName = sh.Group;
                                        newSubErrProj.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", sh.Date);
                                        newSubErrProj.SerialNo = sh.SerialNumber;

                                        // 直接Statusを代入する
                                        if ((sseLog.Status & SystemErrorStatus.Error) == SystemErrorStatus.Error)
                                        {
                                            newSubErrProj.ErrorStatus = "000002";
                                        }
                                        else if ((sseLog.Status & SystemErrorStatus.Warning) == SystemErrorStatus.Warning)
                                        {
                                            newSubErrProj.ErrorStatus = "000001";
                                        }
                                        else if ((sseLog.Status & SystemErrorStatus.Clean) == SystemErrorStatus.Clean)
                                        {
                                            newSubErrProj.ErrorStatus = "000003";
                                        }
                                        else if ((sseLog.Status & SystemErrorStatus.Info) == SystemErrorStatus.Info)
                                        {
                                            newSubErrProj.ErrorStatus = "000001";
                                        }
                                        else if ((sseLog.Status & SystemErrorStatus.Unknown) == SystemErrorStatus.Unknown)
                                        {
                                            newSubErrProj.ErrorStatus = "000001";
                                        }

                                        newSubErrProj.DetailInfo = sseLog.Detail;
                                        
                                        _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(newSubErrProj); // リストにエラー情報を追加
                                        AddProjErrInfo(newSubErrProj); // エラー情報を画面に表示
                                        _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect; // エラーを検出したフラグを立てる
                                        UpdateErrorProjector(); // Log登録(エラー検出)
                                    }

                                }
                                break;
                            }
                        }
                    }
                }
            }

            // アクティベーションが無効の場合の処理
            if (_bInvalidActivation)
            {
                // Only projectors with a real device ID are checked; those with an empty ID or
                // NEW_SESSION_ID are skipped.
                foreach (var proj in _BRIRORENDataControl.ProjectorInfo.ProjectorList)
                {
                    if (proj.EWSDeviceID != string.Empty)
                    {
                        if (proj.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
                        {
                            // The array is rebuilt for every projector, so records appended for an
                            // earlier projector in this loop are visible to later ones.
                            var projErrInfo = _BRIRORENDataControl.ErrorInfo.ErrProjList.ToArray();
                            if (projErrInfo.Length != 0)
                            {
                                // Walks from the newest record backwards and stops at the first
                                // record belonging to this projector whose time parses.
                                for (int i = projErrInfo.Length - 1; 0 <= i; i--)
                                {
                                    ClsErrorProjectorInfo errProjInfo = projErrInfo[i];

                                    DateTime LastErrorDatetime = new DateTime();
                                    if (errProjInfo.ProjIndex == proj.Index && StringToDateTime(errProjInfo.CheckedTime, out LastErrorDatetime))
                                    {
                                        // No record is added when the latest record is at least as
                                        // recent as the projector's LastUpdateDate, when the
                                        // projector reports normal, or when the record already has
                                        // the projector's current status.
                                        if (LastErrorDatetime.CompareTo(proj.LastUpdateDate) >= 0 || proj.ErrorInfo == DEVICE_STATUS_NORMAL || errProjInfo.ErrorStatus == proj.ErrorInfo)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            // Example: the latest record is at 10:00 with status
                                            // "000002", while the projector was updated at 10:05
                                            // and now reports "000001". None of the skip
                                            // conditions holds, so a fresh record is appended.
                                            AddErrProjList(proj);
                                            break;
                                        }

                                    }
                                    // リストの最新の値と異なるIDに登録された機器は、ひとまずこのブロックに入る
                                    // 0番目の値のチェックを行う必要があるため、else ifで書く
                                    else if (i == 0 && proj.ErrorInfo != DEVICE_STATUS_NORMAL)
                                    {
                                        // Reached at the oldest record when this projector had no
                                        // parseable record anywhere in the list, so a non-normal
                                        // projector gets its first record. It is also reached when
                                        // the oldest record is this projector's but its time fails
                                        // to parse.
                                        AddErrProjList(proj);

                                    }
                                }
                            }
                            // errorInfoを一つも書いていなかったら、異常確認されている機器をリストに追加
                            else if (proj.ErrorInfo != DEVICE_STATUS_NORMAL)
                            {
                                // With an empty error list, every projector that is not normal
                                // gets a record.
                                AddErrProjList(proj);


                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds an error record from the projector's own stored state instead of from service
        /// history, then appends it, raises the detect flag and logs. Unlike the history path, it
        /// does not call AddProjErrInfo.
        /// </summary>
        private void AddErrProjList(ClsProjectorInfo pjInfo)
        {
            ClsErrorProjectorInfo ErrorProjectorInfo = new ClsErrorProjectorInfo();
            // Uses H, so hours before ten have no leading zero; this text later becomes
            // CheckedTime for threshold parsing.
            ErrorProjectorInfo.CheckedTime = string.Format("{0:yyyy/MM/dd H:mm:ss}", pjInfo.LastUpdateDate);
            ErrorProjectorInfo.ProjIndex = pjInfo.Index;
            ErrorProjectorInfo.ProjName = pjInfo.Name;
            ErrorProjectorInfo.GroupName = _BRIRORENDataControl.ProjectorInfo.GetGroupName(pjInfo.ParentGroupIndex);
            ErrorProjectorInfo.ErrorStatus = pjInfo.ErrorInfo;
            ErrorProjectorInfo.SelfTest = pjInfo.SelfDiagnosis;
            ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(pjInfo.ModelName);
            ErrorProjectorInfo.SelfDiagnosis = ClsBRIRORENMisc.GetSelfDiagnosisStr(pjInfo, modelInfo, _BRIRORENDataControl.ModelInfo.GetErrCodeInfo(pjInfo.ModelName), "");

            _BRIRORENDataControl.ErrorInfo.ErrProjList.Add(ErrorProjectorInfo);
            _BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect; // 本日エラーを検出したフラグを立てる
            UpdateErrorProjector(); // Log登録(エラー検出)

        }

        /// <summary>
        /// Parses a record's CheckedTime with the same two-stage order as CheckSystemHistory:
        /// culture-sensitive TryParse first, then the fixed invariant-culture patterns. Returns
        /// false and logs when both fail.
        /// </summary>
        private bool StringToDateTime(string dtstr, out  DateTime dateTime)
        {
            string[] formats = {
                "M/d/yyyy h:mm:ss tt", "M/d/yyyy h:mm tt",
                "MM/dd/yyyy hh:mm:ss", "M/d/yyyy h:mm:ss",
                "M/d/yyyy hh:mm tt", "M/d/yyyy hh tt",
                "M/d/yyyy h:mm", "M/d/yyyy h:mm",
                "MM/dd/yyyy hh:mm", "M/dd/yyyy hh:mm",
                "dd/MM/yyyy hh:mm:ss", "dd/MM/yyyy h:mm",
                "dd.MM.yyyy hh:mm:ss","dd.MM.yyyy h:mm", 
                "dd.MM.yyyy hh:mm", "dd.MM.yyyy HH:mm:ss",
                "yyyy-MM-dd tt h:mm:ss", "yyyy-MM-dd tt h:mm",
                "yyyy/MM/dd hh:mm:ss", "yyyy/MM/dd hh:mm"
            };
            
            // エラー情報を保持しているデータと勘案した日付の比較を行う
            bool convertFlag = true;

            // Success here returns true at once with the culture-parsed value.
            if (!DateTime.TryParse(dtstr, out dateTime))
            {
                // Try Parsing
                bool flag = false;
                foreach (string format in formats)
                {
                    if (DateTime.TryParseExact(dtstr, format, CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out dateTime))
                    {
                        flag = true;
                        break;
                    }
                }
                // No pattern fit: dateTime holds its default value and the caller receives false.
                if (!flag)
                {
                    this.AddPJLinkLog("message:", "CheckDate Translate(Error)", false, true, string.Empty);
                    convertFlag = false;
                }

            }

            // True whenever either parsing stage succeeded.
            return convertFlag;
        }

        /// <summary>
        /// 更新方法に従って背面データの更新
        /// </summary>
        /// <param name="type">更新方法</param>
        private void updateEWSDeviceInfoControlThreadCore(EnuDeviceUpdateType type)
        {
            LastUpdateDate lastUpdateDate = new LastUpdateDate();

            // Every exception is caught and discarded, including the final UpdateTreeInfo call, so
            // a failure at any step ends the refresh without updating the device tree.
            try
            {
                // 全ての機器を更新する場合は、Databaseから一度プロジェクタリストを取得
                if (type == EnuDeviceUpdateType.AllDeviceUpdate)
                {
                    List<ProjectorListInfo> lstProjInfo;
                    // In this mode every database entry is passed on as it stands, with the second
                    // flag set to true.
                    PJAWDatabaseSender.GetProjectorList(out lstProjInfo);
                    updateEWSDeviceDetailInfomation(lstProjInfo, true, false);
                }
                else
                {
                    List<Guid> lstTargetProjID = new List<Guid>();
                    List<ClsProjectorInfo> listTmpTarget = new List<ClsProjectorInfo>();

                    // Resolves the selected projectors into database device IDs, then passes the
                    // matching database entries on without asking the service to refresh them.
                    if (type == EnuDeviceUpdateType.SelectDeviceUpdate) // 選択されたプロジェクタ更新モード
                    {

                        // 選択された機器をローカル配列にコピー
                        // スレッドが動いている最中に更新されないように！
                        foreach (var temp in this._lstTargetProjInfo)
                        {
                            // Copies _lstTargetProjInfo so later changes to that list do not
                            // affect this loop.
                            listTmpTarget.Add(temp);
                        }

                        // 機器表示と更新対象機器のリストがすでに作成してあるのでそれをDatabaseに照合する
                        List<ProjectorListInfo> lstTemp;
                        PJAWDatabaseSender.GetProjectorList(out lstTemp);

                        // DBと比較し、対象プロジェクトのデバイスIDを作る
                        if (lstTemp != null)
                        {
                            // For each target projector, the first matching database entry
                            // supplies one device ID. Projectors with no match contribute nothing.
                            foreach (ClsProjectorInfo proj in listTmpTarget)
                            {
                                foreach (var temp in lstTemp)
                                {
                                    // 機器IDの場合はまず機器IDによる検索実施
                                    if (proj.EWSDeviceID != string.Empty)
                                    {
                                        if (proj.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
                                        {
                                            // A projector with a real device ID is matched only by
                                            // ID, as in CheckSystemHistory.
                                            if (temp.DeviceId.ToString() == proj.EWSDeviceID)
                                            {
                                                lstTargetProjID.Add(temp.DeviceId);
                                                break;
                                            }
                                            else
                                            {
                                                // Skips the IP test for this database entry because
                                                // the projector holds a real device ID.
                                                continue;
                                            }

                                        }

                                    }

                                    // Reached only when EWSDeviceID is empty or equals
                                    // NEW_SESSION_ID; the IP address string must match exactly.
                                    if (proj.IPAddressStr == temp.IpAddress)
                                    {
                                        lstTargetProjID.Add(temp.DeviceId);
                                        break;
                                    }

                                }
                            }
                        }
                        // 対象のリストが出来たら背面に通知して最新情報を更新させる
                        if (lstTargetProjID.Count > 0)
                        {
                            // The database list is read again. The matched entries come from this
                            // second read, in the same order as the collected IDs.
                            List<ProjectorListInfo> lstProjInfo;
                            PJAWDatabaseSender.GetProjectorList(out lstProjInfo);
                            List<ProjectorListInfo> lstTargetProjInfo = new List<ProjectorListInfo>();
                            // IDs with no entry in the fresh list are dropped, so
                            // lstTargetProjInfo can be shorter than lstTargetProjID.
                            foreach (Guid id in lstTargetProjID)
                            {
                                foreach (var temp in lstProjInfo)
                                {
                                    if (id == temp.DeviceId)
                                    {
                                        lstTargetProjInfo.Add(temp);
                                        break;
                                    }
                                }
                            }

                            // With no resolved IDs this call is skipped, but the tree update after
                            // the branches still runs.
                            updateEWSDeviceDetailInfomation(lstTargetProjInfo, false, false);
                        }

                    }
                    else // すべてのプロジェクタ更新モード
                    {
                        // すべてのプロジェクタの更新を行うが、更新対象台数は画面に表示された分以上は一気に更新しない
                        #region 選択された機器を更新リストに登録
                        List<Guid> lstTargetProjIDAll = new List<Guid>();

                        // 選択された機器をローカル配列にコピー
                        // スレッドが動いている最中に更新されないように！
                        foreach (var temp in this._lstTargetProjInfo)
                        {
                            // Copies _lstTargetProjInfo so later changes to that list do not
                            // affect the ID resolution below.
                            listTmpTarget.Add(temp);
                        }

                        // 機器表示と更新対象機器のリストがすでに作成してあるのでそれをDatabaseに照合する
                        List<ProjectorListInfo> lstTemp;
                        PJAWDatabaseSender.GetProjectorList(out lstTemp);

                        // DBと比較し、対象プロジェクトのデバイスIDを作る
                        if (lstTemp != null)
                        {
                            foreach (ClsProjectorInfo proj in listTmpTarget)
                            {
                                foreach (var temp in lstTemp)
                                {
                                    // 機器IDの場合はまず機器IDによる検索実施
                                    if (proj.EWSDeviceID != string.Empty)
                                    {
                                        if (proj.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
                                        {
                                            if (temp.DeviceId.ToString() == proj.EWSDeviceID)
                                            {
                                                lstTargetProjIDAll.Add(temp.DeviceId);
                                                break;
                                            }
                                            else
                                            {
                                                continue;
                                            }

                                        }

                                    }

                                    if (proj.IPAddressStr == temp.IpAddress)
                                    {
                                        lstTargetProjIDAll.Add(temp.DeviceId);
                                        break;
                                    }

                                }
                            }
                        }

                        #endregion

                        // 全てのプロジェクタの問い合わせ準備
                        UpdateProgress();
                        // 対象のリストが出来たら背面に通知して最新情報を更新させる
                        if (lstTargetProjIDAll.Count > 0)
                        {
                            // Asks the service to refresh the resolved devices before their
                            // database entries are read.
                            PJAWServiceSender.UpdateProjectorInfo(lstTargetProjIDAll);


                            // 更新するまで待機
                            QueryStateInfo QueryStateInfo = new QueryStateInfo();
                            // Starting at Standby makes the wait loop query the service at least
                            // once.
                            QueryStateInfo.State = InvokeState.Standby;

                            // 実行完了するまで待機する
                            while (InvokeState.Execution == QueryStateInfo.State || QueryStateInfo.State == InvokeState.Standby)
                            {
                                // 処理状態取得
                                PJAWServiceSender.QueryState(QueryStateRequestType.GetThisClientState, out QueryStateInfo);
                                // Polls every 10 ms with no upper bound; the loop ends only when
                                // QueryState reports a state other than Execution or Standby.
                                Thread.Sleep(10);
                            }

                            // 最新の情報を取得する
                            List<ProjectorListInfo> lstProjInfo;
                            // Read after the wait, so the entries reflect the refresh that was
                            // just requested.
                            PJAWDatabaseSender.GetProjectorList(out lstProjInfo);

                            // PJAWから取得した更新対象の情報と、Databaseから取得した最新の背面情報をひも付ける
                            List<ProjectorListInfo> lstTargetProjInfo = new List<ProjectorListInfo>();
                            foreach (Guid id in lstTargetProjIDAll)
                            {
                                foreach (var temp in lstProjInfo)
                                {
                                    if (id == temp.DeviceId)
                                    {
                                        lstTargetProjInfo.Add(temp);
                                        break;
                                    }
                                }
                            }

                            // The third argument is true only in this path, the one that waited
                            // for the service refresh.
                            updateEWSDeviceDetailInfomation(lstTargetProjInfo, false, true);
                        }

                    }
                }




                // 更新が終了したら機器一覧を更新
                UpdateTreeInfo(_lstTargetProjInfo);
            }
            catch (Exception)
            {
            }
        }
    }
}
