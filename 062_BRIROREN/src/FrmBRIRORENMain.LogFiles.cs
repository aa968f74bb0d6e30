/*
 * Keeps the form's log data on disk, feeds an upload folder with copies of it, and moves UI
 * updates onto the form's thread. The finalize path rebuilds the in-memory log store from a
 * ClsLogDataListInfo and then writes the pending commlog entries. The backup path rotates
 * LogData.xml into up to nine numbered copies and resets it from the template beside the assembly.
 * When the send folder exists, copies go into day folders under a commlog upload folder; each day
 * folder carries a .tmp suffix while it is written, old data is capped by file count or folder
 * age, and the shared _bSaveProcess flag serialises the writers. Pending entries flow from
 * CreateCommlogFile through _tempCommlogInfoList to SaveCommlogListForSend, and
 * _tempLastCommlogInfo records the last Number written so that later refills pick up only newer
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Privatra.Windows.Forms;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary>
        /// The argument must be a ClsLogDataListInfo, or the cast throws. The steps run in a fixed
        /// order: grid list building is switched off and system history is saved first. Then the
        /// in-memory log store is emptied and refilled from listData. Only after that are pending
        /// commlog entries written and the XML save check run. Nothing is caught here, so an
        /// exception in any step ends the method with _bFinalizeFlag still set.
        /// </summary>
        private void SaveLogDataFinalizeThreadMethod(object obj)
        {
            ClsLogDataListInfo listData = (ClsLogDataListInfo)obj;

            // フィルタリング中止
            this.DataGridView_ErrorProjector.SetMakeGridList(false);

            // システム記録保存
            this.SaveSystemHistory();

            Thread.Sleep(1000);

            // The store is emptied first and then filled from listData.LogData, with listData.Size
            // as the count, so earlier entries do not carry over into the rebuilt store.
            _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.DeleteAllLogData();
            _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.CreateLogInfo(listData.LogData, listData.Size);
            // Writes whatever is queued in _tempCommlogInfoList; it returns at once when nothing
            // is queued.
            SaveCommlogListForSend();
            _BRIRORENMainControl.BRIRORENDataControl.XMLFileSaveCheck();
            _bFinalizeFlag = false;
        }
        /// <summary>
        ///     LogData.xml バックアップ保存処理
        /// </summary>
        private void SaveLogFileBackup(int size)
        {
            // A backup is taken only when size is at least 1000. For example, 999 returns with
            // nothing written and 1000 goes ahead.
            int saveUnite = 1000;
            if(size < saveUnite)
            {
                // サイズ1000未満はログ保存しない
                return;
            }

            // All paths sit under CommonApplicationData: the main LogData.xml is in the PJMC
            // folder and the numbered copies go into its LogData subfolder.
            string advanceWarningPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
            string pjmcDataPath = Path.Combine(advanceWarningPath, PJMC_FOLDERNAME);
            string logDataPath = Path.Combine(pjmcDataPath, "LogData");
            string swa700LogsendFolderPath = Path.Combine(advanceWarningPath, SWA700_SEND_FOLDERNAME);

            try
            {
                // Everything below is inside one try with an empty catch. Any failure, such as a
                // missing LogData.xml, silently ends the backup and also skips the template reset
                // at the end.
                if (!Directory.Exists(logDataPath))
                {
                    Directory.CreateDirectory(logDataPath);
                }

                // バックアップファイルのスクロール
                string strFileName = "LogData_1.xml";
                string strFilePath = Path.Combine(logDataPath, strFileName);
                // Finds the slot for the new copy among LogData_1.xml to LogData_9.xml: the loop
                // stops at the first missing number and strFileName keeps that name. Example: with
                // _1 to _3 present, the copy goes to LogData_4.xml. When all nine exist, the
                // branch below shifts them down by one and the copy lands in LogData_9.xml, so no
                // more than nine numbered copies are kept.
                for (int i = 0; i < 9; i++)
                {
                    strFileName = "LogData_"+ (i + 1).ToString()+ ".xml";
                    strFilePath = Path.Combine(logDataPath, strFileName);

                    if (!File.Exists(strFilePath))
                    {
                        // この場合はスクロールしなくてよい
                        break;
                    }
                    else
                    {
                        // Reached only when LogData_9.xml exists, meaning every slot is taken.
                        if (i == 8)
                        {
                             // 9ファイル目が検出された
                            for (int j = 0; j < 9; j++)
                            {
                                // The shift runs in ascending order so that each rename target has
                                // already been freed. _1 is deleted first, then _2 becomes _1, _3
                                // becomes _2, and so on until _9 becomes _8. In the opposite order
                                // File.Move would fail, because its target would still exist.
                                string strFileName3 = "LogData_" + (j + 1).ToString() + ".xml";
                                string strFilePath3 = Path.Combine(logDataPath, strFileName3);

                                if (j == 0)
                                {
                                    // 1ファイル目は削除する
                                    File.Delete(strFilePath3);
                                }
                                else
                                {
                                    string strfileName4 = "LogData_" + j.ToString() + ".xml";
                                    string strfilePath4 = Path.Combine(logDataPath, strfileName4);
                                    // ファイル名スクロール(rename)
                                    File.Move(strFilePath3, strfilePath4);
                                }

                            }
                            // After the shift, strFileName still names LogData_9.xml, which is now
                            // free, so the copy below fills it.
                            break;
                        }
                    }
                }
                // 現在のメインファイルを、バックアップとして保存しておく
                string saveFilePath = Path.Combine(logDataPath, strFileName);
                // 対象ファイルが存在する場合、上書きを可とする。
                File.Copy(Path.Combine(pjmcDataPath, "LogData.xml"), saveFilePath, true);

                // The upload copy is made only when the send folder already exists. This method
                // never creates that folder, although the callee creates its commlog subfolder.
                if (Directory.Exists(swa700LogsendFolderPath))
                {
                    // backup is true, so a minute-stamped copy is written on every call rather
                    // than the one-per-minute rolling file.
                    SWA700LogsendProc(advanceWarningPath, Path.Combine(pjmcDataPath, "LogData.xml"), true);
                }
                // Once the copy is taken, LogData.xml is overwritten from the template shipped
                // beside the assembly, so logging restarts from that file's contents.
                this.SetInitLogDataFile();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies a log into IXRITECCommlog\yyyyMMdd for upload. While it is being written, the day
        /// folder is renamed to yyyyMMdd.tmp, so a folder without the suffix always holds finished
        /// files. When backup is true, a minute-stamped copy is always written. When it is false,
        /// only one rolling file per minute is kept, guarded by _bSaveProcess.
        /// </summary>
        private void SWA700LogsendProc(string advanceWarningPath, string sourcefile, bool backup)
        {
            // This folder creation is outside the try below, so an error here propagates to the
            // caller instead of being swallowed.
            string swa700LogsendFolderPath = Path.Combine(Path.Combine(advanceWarningPath, SWA700_SEND_FOLDERNAME), "IXRITECCommlog");
            if (!Directory.Exists(swa700LogsendFolderPath))
            {
                Directory.CreateDirectory(swa700LogsendFolderPath);
            }

            try
            {
                // The date is computed once per call, so a call that crosses midnight still writes
                // into the folder of the day on which it started.
                string subDirectory = System.DateTime.Now.ToString("yyyyMMdd", new System.Globalization.CultureInfo("ja-JP"));

                if (backup)
                {
                    string sourflderpath = Path.Combine(swa700LogsendFolderPath, subDirectory);
                    if (!Directory.Exists(sourflderpath))
                    {
                        // A missing day folder is created directly under its .tmp name, and an
                        // existing one is renamed to .tmp. Directory.Move throws if a .tmp folder
                        // of that name is already present; the catch then ends the call with
                        // nothing copied.
                        Directory.CreateDirectory(sourflderpath + ".tmp");
                    }
                    else
                    {
                        Directory.Move(sourflderpath, sourflderpath + ".tmp");
                    }

                    // ファイル名バックアップ毎   20160607
                    string tempFileName2 = string.Format("{0}_commlog.xml", System.DateTime.Now.ToString("yyyyMMddHHmm", new System.Globalization.CultureInfo("ja-JP")));
                    string tempFile2 = Path.Combine(sourflderpath + ".tmp", tempFileName2);
                    // Overwriting is allowed, so two backup calls in the same minute leave only
                    // the later copy.
                    System.IO.File.Copy(sourcefile, tempFile2, true);

                    XmlDocument xmlDoc2 = new XmlDocument();
                    // The stored (encrypted) copy is read and written back as plain XML for the
                    // upload.
                    _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(xmlDoc2, tempFile2, decrypt: true);
                    _BRIRORENMainControl.BRIRORENDataControl.SaveBRIRORENFile(xmlDoc2, tempFile2, crypt: false);                    

                    // 成功したのでコピー
                    Directory.Move(sourflderpath + ".tmp", sourflderpath);

                    string[] files = System.IO.Directory.GetFiles(swa700LogsendFolderPath, "*.xml", System.IO.SearchOption.AllDirectories);
                    // Keeps at most 30 xml files under IXRITECCommlog. Only one file is removed on
                    // each call: the first path GetFiles returns. Its day folder is removed as
                    // well if that leaves the folder without xml files.
                    if (files.Length > 30)
                    {
                        string folderPath = Path.GetDirectoryName(files[0]);

                        File.Delete(files[0]);

                        string[] files2 = System.IO.Directory.GetFiles(folderPath, "*.xml", System.IO.SearchOption.AllDirectories);
                        // Directory.Delete without recursion removes the day folder only when it
                        // is empty. A folder that still holds non-xml files makes it throw, and
                        // the catch absorbs that.
                        if (files2.Length == 0)
                        {
                            Directory.Delete(folderPath);
                        }
                    }
                }
                else
                {
                    // 排他
                    if (_bSaveProcess)
                    {
                        // 保存中であれば処理終了
                        return;
                    }
                    // The flag is set only after the busy check. The busy return above leaves it
                    // alone because it belongs to the call that is already saving; every exit
                    // after this point either clears it explicitly or falls through to the reset
                    // after the catch.
                    _bSaveProcess = true;

                    string tempFileName = string.Format("{0}_commlog.xml", System.DateTime.Now.ToString("yyyyMMddHHmm", new System.Globalization.CultureInfo("ja-JP")));
                    // Rolling saves are limited to one per minute by name. Two calls at 10:15, for
                    // example, produce the same yyyyMMddHHmm name, and the second one returns
                    // here.
                    if (_currentCommlogSavedFilename == tempFileName)
                    {
                        // 同じ名前の場合は保存しない
                        _bSaveProcess = false;
                        // This return is inside the try and skips the reset after the catch, which
                        // is why the flag is cleared explicitly just before it.
                        return;
                    }
                    string sourceFolderPath = Path.Combine(swa700LogsendFolderPath, subDirectory);
                    if (!Directory.Exists(sourceFolderPath))
                    {
                        Directory.CreateDirectory(sourceFolderPath + ".tmp");
                    }
                    else
                    {
                        Directory.Move(sourceFolderPath, sourceFolderPath + ".tmp");
                    }

                    // The new file is written before the previous one is deleted, so the folder
                    // always holds a rolling copy. The two names differ, because the same-name
                    // case has already returned above.
                    string tempFile = Path.Combine(sourceFolderPath + ".tmp", tempFileName);
                    System.IO.File.Copy(sourcefile, tempFile, true);

                    // The file from the previous rolling save is deleted, so the rolling path
                    // keeps only the newest file. It is matched by name anywhere under
                    // IXRITECCommlog.
                    if (_currentCommlogSavedFilename != String.Empty)
                    {
                        string[] files = System.IO.Directory.GetFiles(swa700LogsendFolderPath, "*.xml", System.IO.SearchOption.AllDirectories);

                        for (int i = 0; i < files.Length; i++)
                        {
                            if (files[i].IndexOf(_currentCommlogSavedFilename) >= 0)
                            {
                                File.Delete(files[i]);
                                System.Threading.Thread.Sleep(100);
                                break;
                            }
                        }
                    }

                    // 成功したのでコピー
                    _currentCommlogSavedFilename = tempFileName;
                    Directory.Move(sourceFolderPath + ".tmp", sourceFolderPath);

                    // The same 30-file cap as in the backup branch, applied after every rolling
                    // save.
                    string[] files2 = System.IO.Directory.GetFiles(swa700LogsendFolderPath, "*.xml", System.IO.SearchOption.AllDirectories);
                    if (files2.Length > 30)
                    {
                        string folderPath = Path.GetDirectoryName(files2[0]);

                        File.Delete(files2[0]);

                        string[] files3 = System.IO.Directory.GetFiles(folderPath, "*.xml", System.IO.SearchOption.AllDirectories);
                        if (files3.Length == 0)
                        {
                            Directory.Delete(folderPath);
                        }
                    }
                }
            }
            catch
            {

            }
            // Reached after success or after any swallowed exception, so a failed save does not
            // leave the flag stuck and block later saves.
            _bSaveProcess = false;

        }

        /// <summary>
        /// Acts only when IsRemoteMaintenance is set. The log store is rebuilt from listData before
        /// SaveCommlogFile copies LogData.xml. SaveCommlogFile has no try of its own, so its
        /// exceptions and those from the rebuild are all swallowed here.
        /// </summary>
        private void SaveCommlogFileRM(ClsLogDataListInfo listData)
        {
            if(!_BRIRORENMainControl.BRIRORENDataControl.IsRemoteMaintenance)
            {
                // RMモード以外はなにもしない。
                return;
            }

            try
            {
                _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.DeleteAllLogData();
                _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.CreateLogInfo(listData.LogData, listData.Size);
                SaveCommlogFile();
            }
            catch
            {

            }
        }

        /// <summary>
        ///     commlog.xml保存処理
        /// </summary>
        private void SaveCommlogFile()
        {
            // Repeats the IsRemoteMaintenance check, so callers that bypass SaveCommlogFileRM are
            // held to that mode as well.
            if (!_BRIRORENMainControl.BRIRORENDataControl.IsRemoteMaintenance)
            {
                // RMモード以外はなにもしない。
                return;
            }

            string advanceWarningPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
            string pjmcDataPath = Path.Combine(advanceWarningPath, PJMC_FOLDERNAME);
            string logDataPath = Path.Combine(pjmcDataPath, "LogData.xml");
            string commlogPath = Path.Combine(pjmcDataPath, "commlog.xml");

            // Nothing here is caught: a missing LogData.xml, or a failed load or save, throws to
            // the caller. commlog.xml is overwritten by the copy, loaded with decryption, and then
            // written back unencrypted.
            System.IO.File.Copy(logDataPath, commlogPath, true);

            XmlDocument xmlDoc = new XmlDocument();
            _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(xmlDoc, commlogPath, decrypt: true);
            _BRIRORENMainControl.BRIRORENDataControl.SaveBRIRORENFile(xmlDoc, commlogPath, crypt: false);
            //备份swa情报
            if (Directory.Exists(Path.Combine(advanceWarningPath, SWA700_SEND_FOLDERNAME)))
            {
                // backup is false, so at most one rolling upload copy is kept per minute and the
                // previous one is removed.
                SWA700LogsendProc(advanceWarningPath, commlogPath, false);
            }
        }

        private void SetInitLogDataFile()
        {
            string advanceWarningPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
            string pjmcDataPath = Path.Combine(advanceWarningPath, PJMC_FOLDERNAME);

            // The template path is relative to the executing assembly's folder, not the working
            // directory. When the template is missing, LogData.xml is left unchanged, and copy
            // errors are swallowed.
            string fromXML = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Xml\\LogData.xml");
            try
            {
                if (File.Exists(fromXML))
                {
                    string toXML = Path.Combine(pjmcDataPath, "LogData.xml");
                    System.IO.File.Copy(fromXML, toXML, true);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 加载直近的SWA700 upload log
        /// </summary>
        private void LoadSwa700SendIXRITECCommlogFile()
        {
            string advanceWarningPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
            string swa700LogsendCommlogPath = Path.Combine(Path.Combine(advanceWarningPath, SWA700_SEND_FOLDERNAME), "IXRITECCommlog");
            // Nothing is loaded when the commlog upload folder does not exist yet; the send list
            // then keeps whatever it held before.
            if (Directory.Exists(swa700LogsendCommlogPath))
            {
                this.GetCommlogInfo(swa700LogsendCommlogPath);
            }
        }

        /// <summary>
        ///  获取直近的SWA700 upload log的xml所有情报
        /// </summary>
        /// <param name="path">フォルダパス</param>
        private void GetCommlogInfo(string path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            // The search is recursive, so nested folders are included. The loop below treats each
            // entry's ToString() as a bare yyyyMMdd or yyyyMMdd.tmp name; any other name makes
            // ParseExact throw, and the empty catch turns that into an abandoned load.
            DirectoryInfo[] directoryPaths = di.GetDirectories("*", System.IO.SearchOption.AllDirectories);

            if (directoryPaths.Length == 0)
            {
                return;
            }

            try
            {
                // Starts at DateTime's default, the earliest value, so any real folder date beats
                // it. Because the comparison is strict, when two folders have equal dates, such as
                // a day folder and its .tmp twin, the first one seen is kept.
                System.DateTime sendDirectoryDateTime = new DateTime();
                String sendDirectoryFullName = String.Empty;
                for (int i = 0; i < directoryPaths.Length; i++)
                {
                    System.DateTime tempDateTime = new DateTime();
                    // The .tmp suffix is stripped before parsing, so a folder that is still being
                    // written counts by its date and can be chosen as the newest.
                    if (directoryPaths[i].ToString().IndexOf(".tmp") > 0)
                    {
                        tempDateTime = DateTime.ParseExact(directoryPaths[i].ToString().Substring(0, directoryPaths[i].ToString().Length - 4), "yyyyMMdd", null);
                    }
                    else
                    {
                        tempDateTime = DateTime.ParseExact(directoryPaths[i].ToString(), "yyyyMMdd", null);
                    }

                    if (sendDirectoryDateTime < tempDateTime)
                    {
                        sendDirectoryDateTime = tempDateTime;
                        sendDirectoryFullName = directoryPaths[i].ToString();
                    }
                }

                //20180829 對原有日志文件進行過濾
                string[] xmlPaths = System.IO.Directory.GetFiles(Path.Combine(path, sendDirectoryFullName));
                List<string> filterPaths = new List<string>(); ;
                for (int i = 0; i < xmlPaths.Length; i++)
                {
                    // Keeps files whose first underscore comes before index 14. A minute-stamped
                    // name such as yyyyMMddHHmm_commlog.xml has it at index 12 and is kept. A
                    // seconds-stamped yyyyMMddHHmmss_commlog.xml copy has it at 14 and is dropped.
                    // A name with no underscore gives -1 and is kept.
                    if (Path.GetFileName(xmlPaths[i]).IndexOf("_") < 14)
                    {
                        filterPaths.Add(xmlPaths[i]);
                    }
                }
                // The list is cleared only here, after the folder scan, so an exception earlier
                // leaves its previous contents in place.
                _commlogSwa700SendDataInfoList.Clear();
                if (filterPaths.Count == 0)
                {
                    return;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filterPaths[filterPaths.Count - 1]); //取最后一个（最近时间）
                // Reads the same BRIROREN/LogDataInfo/LogData layout that SaveCommlogListForSend
                // writes. A missing child element becomes an empty string through
                // getNodeInnerText.
                XmlNodeList logNodeInfo = xmlDoc.SelectNodes("/BRIROREN/LogDataInfo/LogData");
                foreach (XmlNode node in logNodeInfo)
                {
                    ClsLogDataInfo info = new ClsLogDataInfo();
                    info.Number = getNodeInnerText(node, "Number");
                    info.CheckedTime = getNodeInnerText(node, "CheckedTime");
                    info.DeviceName = getNodeInnerText(node, "DeviceName");
                    info.Command = getNodeInnerText(node, "Command");
                    info.Message = getNodeInnerText(node, "Message");
                    info.Result = getNodeInnerText(node, "Result");
                    _commlogSwa700SendDataInfoList.Add(info);
                }

                if (_commlogSwa700SendDataInfoList.Count == 0)
                {
                    return;
                }

                if (_BRIRORENMainControl.BRIRORENDataControl.IsRemoteMaintenance)
                {
                    // RM模式时，使用_tempCommlogInfoList，把_LogData中新的数据组装成_commlogDataInfoList
                    this._commlogInfoList.Clear();
                    this._tempCommlogInfoList.Clear();
                    // Walks both rows of _tempLogData; each row is read from index 0, and its
                    // first null slot ends it. An entry is copied when its Number is greater than
                    // the Number of the last entry read from the file. Example: the last uploaded
                    // Number is 120 and a row holds 119, 120, 121, 122 and then null, so 121 and
                    // 122 are added to both lists.
                    for (int logtype = 0; logtype < 2; logtype++)
                    {
                        for (int logindex = 0; logindex < _tempLogData[logtype].Length; logindex++)
                        {
                            if (_tempLogData[logtype][logindex] == null)
                            {
                                // 空きスロットに到達
                                break;
                            }
                            // int.Parse throws on an empty or non-numeric Number. The catch then
                            // stops the scan, and both lists keep only the entries added so far.
                            if (int.Parse(_tempLogData[logtype][logindex].Number) >
                                int.Parse(_commlogSwa700SendDataInfoList.ToArray()[_commlogSwa700SendDataInfoList.Count - 1].Number))
                            {
                                ClsLogDataInfo info = new ClsLogDataInfo();
                                info.Number = _tempLogData[logtype][logindex].Number;
                                info.CheckedTime = _tempLogData[logtype][logindex].CheckedTime;
                                info.DeviceName = _tempLogData[logtype][logindex].DeviceName;
                                info.Command = _tempLogData[logtype][logindex].Command;
                                info.Message = _tempLogData[logtype][logindex].Message;
                                info.Result = _tempLogData[logtype][logindex].Result;
                                this._commlogInfoList.Add(info);
                                this._tempCommlogInfoList.Add(info);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }
        
        /// <summary>
        /// Xmlから該当タグの値を取ってくる。
        /// </summary>
        /// <param name="node">Xmlノード</param>
        /// <param name="xpath">Xmlタグ</param>
        /// <returns></returns>
        protected string getNodeInnerText(XmlNode node, string xpath)
        {
            // xpath is evaluated relative to node, and only the first match is used. No match
            // gives an empty string rather than null, so callers can store the result directly.
            string returnStr = string.Empty;

            XmlNode commentNode = node.SelectSingleNode(xpath);
            if (commentNode != null)
            {
                returnStr = commentNode.InnerText;
            }
            return returnStr;
        }

        /// <summary>
        /// Queues listlog for the next commlog send. When the queue is empty, it is first refilled
        /// with each entry in _commlogInfoList whose Number is greater than the Number in
        /// _tempLastCommlogInfo, so entries that were not yet sent are sent with it. When that
        /// Number is empty, nothing is refilled. int.Parse is not guarded here, so a non-numeric
        /// Number throws to the caller.
        /// </summary>
        private void CreateCommlogFile(ClsLogDataInfo listlog)
        {
            ClsLogDataInfo lastsenddata = _tempLastCommlogInfo;

            // RMモード時にCommlogの作成を行う
            //////////////////////////////////////////////////////////////
            if (this._tempCommlogInfoList.Count == 0)
            {
                for (int i = 0; i < _commlogInfoList.Count; i++)
                {
                    // Example: the last sent Number is 50 and the list holds 49, 51 and 52. Then
                    // 51 and 52 are queued in list order, and listlog is appended after them.
                    if (lastsenddata.Number != string.Empty &&
                        int.Parse(lastsenddata.Number) < int.Parse(_commlogInfoList.ToArray()[i].Number))
                    {
                            this._tempCommlogInfoList.Add(this._commlogInfoList.ToArray()[i]);
                    }
                }
            }
            //////////////////////////////////////////////////////////////
            this._commlogInfoList.Add(listlog);
            // listlog goes into both lists. _commlogInfoList is the source for later refills, and
            // _tempCommlogInfoList is what SaveCommlogListForSend drains.
            this._tempCommlogInfoList.Add(listlog);
        }

        private void SaveCommlogListForSend()
        {
            // Nothing is written when the queue is empty, so commlog.xml and the upload folder are
            // not touched.
            if (this._tempCommlogInfoList.Count == 0)
            {
                return;
            }

            string advanceWarningPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
            string pjmcDataPath = Path.Combine(advanceWarningPath, PJMC_FOLDERNAME);
            string swa700LogsendFolderPath = Path.Combine(advanceWarningPath, SWA700_SEND_FOLDERNAME);
            string commlogPath = Path.Combine(pjmcDataPath, "commlog.xml");

            // The queue is copied and cleared before any file is written. If saving throws, these
            // entries are not queued again and _tempLastCommlogInfo is not advanced.
            ClsLogDataInfo[] logdata = this._tempCommlogInfoList.ToArray();
            this._tempCommlogInfoList.Clear();

            XmlDocument xmlDoc = new XmlDocument();
            // Builds the BRIROREN/LogDataInfo/LogData structure that GetCommlogInfo reads back,
            // with one LogData element of six text children per entry, in queue order.
            XmlElement brirorenNode = xmlDoc.CreateElement("BRIROREN");
            xmlDoc.AppendChild(brirorenNode);

            XmlElement logdataNode = xmlDoc.CreateElement("LogDataInfo");
            brirorenNode.AppendChild(logdataNode);
            XmlNode newNode, nodeSub;

            for (int i = 0; i < logdata.Length; i++)
            {
                newNode = xmlDoc.CreateNode(XmlNodeType.Element, "LogData", string.Empty);

                nodeSub = xmlDoc.CreateNode(XmlNodeType.Element, "Number", string.Empty);
                nodeSub.InnerText = logdata[i].Number;
                newNode.AppendChild(nodeSub);

                nodeSub = xmlDoc.CreateNode(XmlNodeType.Element, "CheckedTime", string.Empty);
                nodeSub.InnerText = logdata[i].CheckedTime;
                newNode.AppendChild(nodeSub);

                nodeSub = xmlDoc.CreateNode(XmlNodeType.Element, "DeviceName", string.Empty);
                nodeSub.InnerText = logdata[i].DeviceName;
                newNode.AppendChild(nodeSub);

                nodeSub = xmlDoc.CreateNode(XmlNodeType.Element, "Command", string.Empty);
                nodeSub.InnerText = logdata[i].Command;
                newNode.AppendChild(nodeSub);

                nodeSub = xmlDoc.CreateNode(XmlNodeType.Element, "Message", string.Empty);
                nodeSub.InnerText = logdata[i].Message;
                newNode.AppendChild(nodeSub);

                nodeSub = xmlDoc.CreateNode(XmlNodeType.Element, "Result", string.Empty);
                nodeSub.InnerText = logdata[i].Result;
                newNode.AppendChild(nodeSub);

                xmlDoc.SelectSingleNode("/BRIROREN/LogDataInfo").AppendChild(newNode);
            }

            if (logdata.Length != 0)
            {
                // The document saved here holds only this batch's entries; it is written
                // unencrypted through the BOM variant of the save.
                _BRIRORENMainControl.BRIRORENDataControl.SaveBRIRORENFileBom(xmlDoc, commlogPath, crypt: false);
                
                if (Directory.Exists(swa700LogsendFolderPath))
                {
                    this.SWA700LogsendProc2(swa700LogsendFolderPath, xmlDoc);
                }

                // The last entry of the batch becomes _tempLastCommlogInfo; CreateCommlogFile
                // compares Numbers against it when it refills an empty queue.
                _tempLastCommlogInfo.Number = logdata[logdata.Length - 1].Number;
                _tempLastCommlogInfo.CheckedTime = logdata[logdata.Length - 1].CheckedTime;
                _tempLastCommlogInfo.DeviceName = logdata[logdata.Length - 1].DeviceName;
                _tempLastCommlogInfo.Command = logdata[logdata.Length - 1].Command;
                _tempLastCommlogInfo.Message = logdata[logdata.Length - 1].Message;
                _tempLastCommlogInfo.Result = logdata[logdata.Length - 1].Result;
            }
        }

        /// <summary>
        /// Writes xmlDoc itself into today's day folder under a minute-stamped name, with the same
        /// .tmp renaming and _bSaveProcess guard as the rolling branch of SWA700LogsendProc.
        /// _currentCommlogSavedFilename is only read here, so the same-minute skip compares against
        /// the last name that branch recorded. Old data is not capped by file count here but
        /// removed by folder age below, and NetworkDiag.json is copied once inside a window after
        /// noon.
        /// </summary>
        private void SWA700LogsendProc2(String swa700LogsendFolderPath, XmlDocument xmlDoc)
        {
            string swa700LogsendCommlogPath = Path.Combine(swa700LogsendFolderPath, "IXRITECCommlog");
            if (!Directory.Exists(swa700LogsendCommlogPath))
            {
                // As in SWA700LogsendProc, this creation is outside the try, so its errors reach
                // the caller.
                Directory.CreateDirectory(swa700LogsendCommlogPath);
            }

            try
            {
                string subDirectory = System.DateTime.Now.ToString("yyyyMMdd", new System.Globalization.CultureInfo("ja-JP"));
                // 排他
                if (_bSaveProcess)
                {
                    // 保存中であれば処理終了
                    return;
                }
                // The busy return above leaves the flag to its owner, while the same-name return
                // below clears it itself, because both returns skip the reset after the catch.
                _bSaveProcess = true;

                string tempFileName = string.Format("{0}_commlog.xml", System.DateTime.Now.ToString("yyyyMMddHHmm", new System.Globalization.CultureInfo("ja-JP")));
                if (_currentCommlogSavedFilename == tempFileName)
                {
                    // 同じ名前の場合は保存しない
                    _bSaveProcess = false;
                    return;
                }
                string sourceFolderPath = Path.Combine(swa700LogsendCommlogPath, subDirectory);
                if (!Directory.Exists(sourceFolderPath))
                {
                    Directory.CreateDirectory(sourceFolderPath + ".tmp");
                }
                else
                {
                    Directory.Move(sourceFolderPath, sourceFolderPath + ".tmp");
                }

                string tempFile = Path.Combine(sourceFolderPath + ".tmp", tempFileName);

                _BRIRORENMainControl.BRIRORENDataControl.SaveBRIRORENFileBom(xmlDoc, tempFile, crypt: false);

                //20180829 对swa700log日志文件接收NetworkDiag.json的文件（一个文件保持一天的数据，12：01接受）
                System.DateTime time = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 12, 0, 0);
                System.DateTime current = System.DateTime.Now;
                if (current.CompareTo(time) == 1)
                {
                    TimeSpan ts2 = current - time;
                    int timeDiff = ts2.Hours * 60 + ts2.Minutes;
                    if (timeDiff >= 0 && timeDiff <= ClsAppConfig.CheckProjInfoIntervalTime + 1)
                    {
                        if (!_networkDialLogSaveFlag)
                        {
                            // The flag is set before the file checks, so if NetworkDiag.json is
                            // missing at that call, no copy is attempted again within the window.
                            // The seconds stamp keeps this copy's name apart from the
                            // minute-stamped commlog, and GetCommlogInfo filters such names out.
                            _networkDialLogSaveFlag = true;
                            string tempFileName2 = string.Format("{0}_commlog.xml", System.DateTime.Now.ToString("yyyyMMddHHmmss", new System.Globalization.CultureInfo("ja-JP")));
                            string tempFile2 = Path.Combine(sourceFolderPath + ".tmp", tempFileName2);
                            string NetDiagfile = Path.Combine(this._BRIRORENMainControl.BRIRORENDataControl.TempFolderPath, "NetworkDiag.json");
                            if (!File.Exists(tempFile2) && File.Exists(NetDiagfile))
                            {
                                System.IO.File.Copy(NetDiagfile, tempFile2, true);
                            }
                        }
                    }
                    else
                    {
                        _networkDialLogSaveFlag = false;
                    }

                }

                // 成功したのでコピー
                Directory.Move(sourceFolderPath + ".tmp", sourceFolderPath);

                //对日志文件进行30天的过滤
                DirectoryInfo di = new DirectoryInfo(swa700LogsendCommlogPath);
                // Removes whole day folders, with their contents, when the date in their name is
                // more than 30 days back. Days counts whole days, so a folder dated 31 days ago is
                // removed and one dated 30 days ago stays. A name that is not yyyyMMdd, with or
                // without .tmp, makes ParseExact throw and ends the cleanup in the catch.
                DirectoryInfo[] directoryPaths = di.GetDirectories("*", System.IO.SearchOption.AllDirectories);

                System.DateTime current2 = System.DateTime.Now.Date;
                for (int i = 0; i < directoryPaths.Length; i++)
                {
                    System.DateTime subDirectoryDate = new DateTime();
                    if (directoryPaths[i].ToString().IndexOf(".tmp") > 0)
                    {
                        subDirectoryDate = DateTime.ParseExact(directoryPaths[i].ToString().Substring(0, directoryPaths[i].ToString().Length - 4), "yyyyMMdd", null);
                    }
                    else
                    {
                        subDirectoryDate = DateTime.ParseExact(directoryPaths[i].ToString(), "yyyyMMdd", null);
                    }
                    if ((current2 - subDirectoryDate).Days > 30)
                    {
                        System.IO.Directory.Delete(directoryPaths[i].FullName, true);
                    }
                }
            }
            catch
            {

            }
            // The reset runs after success or after any caught exception; the two early returns
            // inside the try skip it.
            _bSaveProcess = false;
        }

        /// <summary>
        /// 調整ログ参照表示列幅
        /// </summary>
        /// <param name="obj">obj</param>
        private void adjustDisplayLogWitdh(object obj)
        {
            // obj is not used. From a non-UI thread the resize is posted with BeginInvoke and runs
            // later; on the UI thread it runs at once. The wrappers named *Invoke below follow
            // this same pattern, except _UpdateErrorProjectorInvoke.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate() { this.ListView_BRIRORENLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent); }));
            }
            else
            {
                this.ListView_BRIRORENLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        }

        private void _UpdateBRIRORENViewProjName(ClsProjectorInfo projInfo)
        {
            // The group root is found by GroupRootIndex and the projector node by projInfo.Index.
            // A missing node skips only the rename; UpdateErrorProjName runs either way.
            TreeNodeEx nodeEx = ClsBRIRORENMisc.GetRootNode(this._BRIRORENMainControl.GroupRootIndex, this.TreeView_Main);
            TreeNode projNode = this._BRIRORENMainControl.GetProjectorTreeNode(nodeEx.Nodes, projInfo.Index);

            if (projNode != null)
            {
                projNode.Text = projInfo.Name;
            }        
            UpdateErrorProjName(projInfo);
            
        }

        private void _UpdateBRIRORENViewProjNameInvoke(ClsProjectorInfo projInfo)
        {
            // A caller off the UI thread returns before the rename happens, so it cannot rely on
            // the tree already being updated.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateBRIRORENViewProjNameDelegate(_UpdateBRIRORENViewProjName), projInfo);
            }
            else
            {
                _UpdateBRIRORENViewProjName(projInfo);
            }
        }

        private void _AddProjErrorInfo(ClsErrorProjectorInfo errorInfo)
        {
        }

        private void _AddProjErrorInfoInvoke(ClsErrorProjectorInfo errorInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AddProjErrorInfoDelegate(_AddProjErrorInfo), errorInfo);
            }
            else
            {
                _AddProjErrorInfo(errorInfo);
            }
        }

        private void _SetSelfGetInfoTimer()
        {
            // The timer interval grows linearly with CheckProjInfoIntervalTime, in
            // TIMER_ONE_MINUTES units. When CheckProjInfoInterval is off, the timer is disabled
            // and its interval is left as it was.
            if (ClsAppConfig.CheckProjInfoInterval == true)
            {
                this.Timer_SelfGetInfo.Interval = ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES;
                this.Timer_SelfGetInfo.Enabled = true;
            }
            else
            {
                this.Timer_SelfGetInfo.Enabled = false;
            }
        }

        private void _SetSelfGetInfoTimerInvoke()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SetSelfGetInfoTimerDelegate(_SetSelfGetInfoTimer));
            }
            else
            {
                _SetSelfGetInfoTimer();
            }
        }

        private void _ClearErrorProjInfo()
        {
            // Grid list building is turned off before the error data is cleared, and the update
            // through _updateTimer is scheduled only at the end, so it comes after the clear and
            // the reset to NotDetect.
            this.DataGridView_ErrorProjector.SetMakeGridList(false);
            _BRIRORENMainControl.ClearErrorProjInfo();
            _BRIRORENMainControl.BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.NotDetect;
            _UpdateErrorProjectorInvoke();
        }

        private void _ClearErrorProjInfoInvoke()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ClearErrorProjInfoDelegate(_ClearErrorProjInfo));
            }
            else
            {
                _ClearErrorProjInfo();
            }
        }
        /// <summary>
        /// ErrorInfo.xml 初始化处理
        /// </summary>
        /// <param name="storedDayStr">storedDayStr</param>
        private void _UpdateErrorProjInfo(string storedDayStr)
        {
            // storedDayStr is not used. Backup system history is cleared, ErrorInfo.xml is reset
            // from the template beside the assembly when that template exists, and then system
            // history is updated and saved, in that order. File.Copy is not guarded, so a copy
            // error throws.
            this._BRIRORENMainControl.BRIRORENDataControl.ClearBackupSystemHistory();
            string advanceWarningPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME);
            string pjmcDataPath = Path.Combine(advanceWarningPath, PJMC_FOLDERNAME);
            string sourthPath = Path.Combine(pjmcDataPath, "ErrorInfo.xml");
            string originalPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Xml\\ErrorInfo.xml");
            if (File.Exists(originalPath))
            {
                // 対象ファイルが存在する場合、上書きを可とする。
                File.Copy(originalPath, sourthPath, true);
            }

            this.UpdateSystemHistory();
            this.SaveSystemHistory();
        }

        private void _UpdateErrorProjInfoInvoke(string storedDayStr)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateErrorProjInfoDelegate(_UpdateErrorProjInfo), storedDayStr);
            }
            else
            {
                _UpdateErrorProjInfo(storedDayStr);
            }
        }

        private void _UpdateLogDataInfo(string storedDayStr)
        {
            // storedDayStr is not used; the stored log data is deleted whatever its value.
            _BRIRORENMainControl.DeleteStoredLogDataInfo();
        }

        private void _UpdateLogDataInfoInvoke(string storedDayStr)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateLogDataInfoDelegate(_UpdateLogDataInfo), storedDayStr);
            }
            else
            {
                _UpdateLogDataInfo(storedDayStr);
            }
        }

        private void _UpdateTreeImage(ClsProjectorInfo projInfo)
        {
            TreeNodeEx nodeEx = ClsBRIRORENMisc.GetRootNode(this._BRIRORENMainControl.GroupRootIndex, this.TreeView_Main);
            this._BRIRORENMainControl.UpdateProjectorTreeImage(nodeEx, projInfo);
            // The registered count is redisplayed after the tree image changes, so the number
            // shown follows the change.
            displayCurrentEWSRegisteredNum();
        }

        private void _UpdateTreeImageInvoke(ClsProjectorInfo projInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateTreeImageDelegate(_UpdateTreeImage), projInfo);
            }
            else
            {
                _UpdateTreeImage(projInfo);
            }
        }

        private void _UpdateTreeInfo(List<ClsProjectorInfo> lstProjInfo)
        {
            TreeNodeEx nodeEx = ClsBRIRORENMisc.GetRootNode(this._BRIRORENMainControl.GroupRootIndex, this.TreeView_Main);
            this._BRIRORENMainControl.UpdateProjectorTreeInfo(nodeEx, lstProjInfo);
            displayCurrentEWSRegisteredNum();
        }

        private void _UpdateTreeInfoInvoke(List<ClsProjectorInfo> lstProjInfo)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateTreeInfoDelegate(_UpdateTreeInfo), lstProjInfo);
            }
            else
            {
                _UpdateTreeInfo(lstProjInfo);
            }
        }

        private void _ExecuteBrightnessControl(String index)
        {
            // When called through _ExecuteBrightnessControlInvoke from another thread, the
            // brightness call itself runs on the UI thread.
            _BRIRORENThread.BrightnessControl(index);
        }

        private void _ExecuteBrightnessControlInvoke(String index)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ExecuteBrightnessControlDelegate(_ExecuteBrightnessControl), index);
            }
            else
            {
                _ExecuteBrightnessControl(index);
            }
        }
        private void _ChangeBrightnessControlTreeIcon(string index, bool isError)
        {
            // isError selects the warning icon, otherwise the normal one. Only the first child of
            // the brightness-control root whose Tag text equals index is changed. Both ImageIndex
            // and SelectedImageIndex are set, so the icon stays the same when the node is
            // selected. Nothing happens when the root is missing or no child matches.
            ClsBRIRORENMainControl.EnuTreeImageIndex tIndex = ClsBRIRORENMainControl.EnuTreeImageIndex.BRIGHTNESSCONTROL;
            if (isError)
            {
                tIndex = ClsBRIRORENMainControl.EnuTreeImageIndex.BRIGHTNESSCONTROL_WARNING;
            }
            else
            {
                tIndex = ClsBRIRORENMainControl.EnuTreeImageIndex.BRIGHTNESSCONTROL;
            }

            TreeNodeEx nodeEx = ClsBRIRORENMisc.GetRootNode(this._BRIRORENMainControl.BrightnessControlRootIndex, this.TreeView_Main);
            if (nodeEx != null)
            {
                foreach (TreeNodeEx node in nodeEx.Nodes)
                {
                    if (node.Tag.ToString() == index)
                    {
                        node.ImageIndex = ((int)tIndex);
                        node.SelectedImageIndex = ((int)tIndex);
                        return;
                    }
                }
            }


        }

        private void _ChangeBrightnessControlTreeIconInvoke(string index, bool isError)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ChangeBrightnessControlTreeIconDelegate(_ChangeBrightnessControlTreeIcon), index, isError);
            }
            else
            {
                _ChangeBrightnessControlTreeIcon(index, isError);
            }
        }

        private void visibleMainForm()
        {
            // Unlike the *Invoke wrappers, this method and the three below always post with
            // BeginInvoke, even on the UI thread, so the work runs later; BeginInvoke needs the
            // form's window handle to exist. Only a minimized window is restored; a normal or
            // maximized one is left as it is.
            this.BeginInvoke(new MethodInvoker(delegate()
                {
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }
                }));
        }
        private void dispNetworkErrorAlert()
        {
            this.BeginInvoke(new MethodInvoker(delegate()
                {
                    // The message box is shown from the posted delegate, so the caller does not
                    // wait for the user to close it.
                    ClsBRIRORENMisc.ShowMessage("Msg.ClsBRIRORENMainControl.NotConnectionProjectorExist", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }));
        }

        private void refreshMainForm()
        {
            this.BeginInvoke(new MethodInvoker(delegate()
                {
                    // 接続プロジェクタ少ない場合は、ExpandALLを行う。
                    if(this._BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count <= 100)
                        this.TreeView_Main.ExpandAll();

                    // The map tree is rebuilt and expanded only while tab index 1 is selected, so
                    // other tabs skip that work. With 101 or more projectors the main tree is not
                    // expanded.
                    if (this.TabControl_Main.SelectedIndex == 1)
                    {
                        this._BRIRORENMainControl.MakeTreeViewMap(this.TreeView_Map);
                        this.TreeView_Map.ExpandAll();
                    }
                    this.Invalidate();
                }));
        }

        private void showMessage(string message, string title, MessageBoxButtons button, MessageBoxIcon icon)
        {
            this.BeginInvoke(new MethodInvoker(delegate()
                {
                    BRIROREN.Window.IxritecMessageBox.Show(message, title, button, icon);
                }));
        }

        private void _FinalizeMainForm()
        {
            this.finalize();
        }

        private void _FinalizeMainFormInvoke()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new FinalizeMainFormDelegate(_FinalizeMainForm));
            }
            else
            {
                _FinalizeMainForm();
            }
        }

        private void update(Object obj)
        {
            // obj is not used. Refresh repaints synchronously on the UI thread, and the call is
            // posted there when it comes from another thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    this.Refresh();
                }));
            }
            else
            {
                this.Refresh();
            }
        }

        private void _UpdateErrorProjectorInvoke()
        {
            // Restarts a one-shot countdown of 250 ms with no repeat. Each call within that time
            // pushes the callback back, so a burst of calls yields one update 250 ms after the
            // last call.
            _updateTimer.Change(250, Timeout.Infinite);
        }

    }
}
