/*
 * Loads, saves, encrypts and decrypts the application's XML data files, each held by a data
 * manager in _dataManagerList, and answers projector queries over the group, keyword and
 * brightness relations those managers keep. Every save path checks _bShutdownReq, raises
 * _bXMLSavingFlag and writes under _XmlFileLock, so XMLFileSaveCheck can block new saves and wait
 * briefly for a running one. Startup reads go through LoadBRIRORENFile. ReadBRIRORENFile repairs
 * flagged files from backups or install templates before loading, then refreshes the backups.
 * CheckDeviceFile reconciles the local projector and group lists with the PJAW service and calls
 * SetConfigData to copy general settings in the chosen direction, while GetUninstallList and
 * GetSystemHistoryData collect installed product entries from the registry and error history from
 * XML files.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using BRIROREN.Resource;
using BRIROREN.Controls;
using BRIROREN.Window;
using BRIROREN.Data;
using PCTCTRL = BRIROREN.Controls;
using System.Net.NetworkInformation;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using System.Linq;

namespace BRIROREN
{
    public partial class ClsBRIRORENDataControl
    {
        #region Methods
        /// <summary>
        /// Builds a list of installed applications from the HKLM uninstall keys, keeping only
        /// entries whose display name contains one of the three product names. The Wow6432Node key
        /// is read first and the native key second. Because the duplicate check runs against the
        /// whole list, a product listed under both keys appears once, with the values found first.
        /// </summary>
        private List<ClsBRIRORENDataControl.AppliInfo> GetUninstallList()
        {
            List<ClsBRIRORENDataControl.AppliInfo> list = new List<ClsBRIRORENDataControl.AppliInfo>();

            // 一覧画面に载っているアプリケーション情報を取得
            Microsoft.Win32.RegistryKey parentKey;
            string parentKeyName;

            #region 64bitレジストリから情報取得
            // If this key is absent, OpenSubKey returns null and the whole pass is skipped; the
            // native key below is still read.
            parentKeyName = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(parentKeyName, false);
            if (parentKey != null)
            {
                foreach (string sKeyName in parentKey.GetSubKeyNames())
                {
                    ClsBRIRORENDataControl.AppliInfo appli = new ClsBRIRORENDataControl.AppliInfo();
                    // Each subkey is reopened read-only by its full path under HKLM.
                    Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(parentKeyName + "\\" + sKeyName, false);

                    //表示名を取得
                    if (subKey.GetValue("DisplayName") != null)
                    {
                        appli.name = subKey.GetValue("DisplayName").ToString();
                    }
                    else
                    {
                        // A missing value falls back to the subkey name, for all three fields;
                        // e.g. a key named "{ABC}" without DisplayVersion or InstallLocation gets
                        // "{ABC}" as its version and as its install path too.
                        appli.name = sKeyName;
                    }

                    //バージョンを取得
                    if (subKey.GetValue("DisplayVersion") != null)
                    {
                        appli.version = subKey.GetValue("DisplayVersion").ToString();
                    }
                    else
                    {
                        appli.version = sKeyName;
                    }
                    //インストール場所を取得
                    if (subKey.GetValue("InstallLocation") != null)
                    {
                        appli.installPath = subKey.GetValue("InstallLocation").ToString();
                    }
                    else
                    {
                        appli.installPath = sKeyName;
                    }

                    // Matching uses IndexOf, so a substring is enough: a display name "Tool Pro 2"
                    // matches a product name "Tool Pro".
                    if ((appli.name.IndexOf(_geometryManagerProductName) >= 0) ||
                        (appli.name.IndexOf(_videoWallManagerProductName) >= 0) ||
                        (appli.name.IndexOf(_geometryManagerRMIAProductName) >= 0))
                    {
                        bool bSameProduct = false;
                        // Linear scan by exact display name only; version and install path are not
                        // compared, so two versions with the same display name collapse to the one
                        // seen first.
                        foreach (ClsBRIRORENDataControl.AppliInfo ins in list)
                        {
                            if (ins.name == appli.name)
                            {
                                bSameProduct = true;
                                break;
                            }
                        }
                        // 同じプロダクト名があったらリストを追加しない
                        if (!bSameProduct)
                        {
                            list.Add(appli);
                        }
                    }
                }
            }
            #endregion

            #region 32bitレジストリから情報取得
            // Same extraction as the first pass; an entry whose display name was already added
            // from the Wow6432Node key is dropped.
            parentKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            parentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(parentKeyName, false);
            if (parentKey != null)
            {
                foreach (string sKeyName in parentKey.GetSubKeyNames())
                {
                    ClsBRIRORENDataControl.AppliInfo appli = new ClsBRIRORENDataControl.AppliInfo();
                    Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(parentKeyName + "\\" + sKeyName, false);

                    //表示名を取得
                    if (subKey.GetValue("DisplayName") != null)
                    {
                        appli.name = subKey.GetValue("DisplayName").ToString();
                    }
                    else
                    {
                        appli.name = sKeyName;
                    }

                    //バージョンを取得
                    if (subKey.GetValue("DisplayVersion") != null)
                    {
                        appli.version = subKey.GetValue("DisplayVersion").ToString();
                    }
                    else
                    {
                        appli.version = sKeyName;
                    }
                    //インストール場所を取得
                    if (subKey.GetValue("InstallLocation") != null)
                    {
                        appli.installPath = subKey.GetValue("InstallLocation").ToString();
                    }
                    else
                    {
                        appli.installPath = sKeyName;
                    }

                    if ((appli.name.IndexOf(_geometryManagerProductName) >= 0) ||
                        (appli.name.IndexOf(_videoWallManagerProductName) >= 0) ||
                        (appli.name.IndexOf(_geometryManagerRMIAProductName) >= 0))
                    {
                        bool bSameProduct = false;
                        foreach (ClsBRIRORENDataControl.AppliInfo ins in list)
                        {
                            if (ins.name == appli.name)
                            {
                                bSameProduct = true;
                                break;
                            }
                        }
                        // 同じプロダクト名があったらリストを追加しない
                        if (!bSameProduct)
                        {
                            list.Add(appli);
                        }
                    }
                }
            }
            #endregion
            return list;
        }

        /// <summary>
        /// Rebuilds the error-history lists of _errorInfoDataManager from encrypted XML files under
        /// path. With an ErrorInfoData folder, numbered files are read first and ErrorInfo.xml
        /// last. Without the folder, only ErrorInfo.xml is read.
        /// </summary>
        private void GetSystemHistoryData(string path)
        {
            string sErrorInfoDirPathName = "ErrorInfoData";
            string sErrorInfoDirPath = Path.Combine(path, sErrorInfoDirPathName);
            ErrorProjInfoList allList = new ErrorProjInfoList();

            if (Directory.Exists(sErrorInfoDirPath))
            {
                // スロット毎に最大20世代分保存している場合
                for (int i = 0; i < 20; i++)
                {
                    // Names run from ErrorInfoData_1.xml to ErrorInfoData_20.xml, and the loop
                    // stops at the first missing number; with files 1, 2 and 4 present, only 1 and
                    // 2 are read.
                    string sErrorInfo = string.Format(@"ErrorInfoData_{0}.xml", (i + 1).ToString());
                    string sErrorPath = Path.Combine(sErrorInfoDirPath, sErrorInfo);
                    if (!File.Exists(sErrorPath))
                    {
                        break;
                    }
                    XmlDocument LoadedXmlDoc2 = new XmlDocument();
                    LoadBRIRORENFile(LoadedXmlDoc2, sErrorPath, true);
                    // GetTargetErrorProjectorList fills ErrTargetProjList, which is reused on each
                    // call, so its entries are copied into allList before the next file is parsed.
                    _errorInfoDataManager.GetTargetErrorProjectorList(LoadedXmlDoc2);
                    ClsErrorProjectorInfo[] infos = _errorInfoDataManager.ErrTargetProjList.ToArray();
                    for (int j = 0; j < infos.Length; j++)
                    {
                        allList.Add(infos[j]);
                    }
                }

                // base = ErrorInfo.xmlの場合、最後に読む
                string sErrorInfoName = "ErrorInfo.xml";
                // ErrorInfo.xml sits directly in path, not inside the ErrorInfoData folder, and
                // its entries end up after all numbered files.
                string sErrorInfo3 = Path.Combine(path, sErrorInfoName);
                XmlDocument LoadedXmlDoc3 = new XmlDocument();
                LoadBRIRORENFile(LoadedXmlDoc3, sErrorInfo3, true);
                _errorInfoDataManager.GetTargetErrorProjectorList(LoadedXmlDoc3);
                ClsErrorProjectorInfo[] infos3 = _errorInfoDataManager.ErrTargetProjList.ToArray();
                for (int j = 0; j < infos3.Length; j++)
                {
                    allList.Add(infos3[j]);
                }
            }
            else
            {
                // Without the folder, ErrorInfo.xml is the only source of history entries.
                string sErrorInfoName = "ErrorInfo.xml";
                string sErrorInfo1 = Path.Combine(path, sErrorInfoName);
                XmlDocument LoadedXmlDoc1 = new XmlDocument();
                LoadBRIRORENFile(LoadedXmlDoc1, sErrorInfo1, true);
                _errorInfoDataManager.GetTargetErrorProjectorList(LoadedXmlDoc1);
                ClsErrorProjectorInfo[] infos1 = _errorInfoDataManager.ErrTargetProjList.ToArray();
                for (int j = 0; j < infos1.Length; j++)
                {
                    allList.Add(infos1[j]);
                }
            }
            // Both ErrProjList and ErrProjListOrg are cleared and refilled with the same objects
            // in the same order, so the two lists start out identical.
            _errorInfoDataManager.ErrProjList.Clear();

            _errorInfoDataManager.ErrProjListOrg.Clear();

            ClsErrorProjectorInfo[] infoList = allList.ToArray();
            for (int i = 0; i < infoList.Length; i++)
            {
                _errorInfoDataManager.ErrProjList.Add(infoList[i]);
                _errorInfoDataManager.ErrProjListOrg.Add(infoList[i]);
            }
        }
        #region Data Log Maneger Function

        /// <summary>
        /// データ処理管理クラスのデータを削除する。
        /// </summary>
        /// <param name="treeIndex">削除するデータのツリーインデックス</param>
        public void DeleteBRIRORENData(string treeIndex)
        {
            // インデックスからツリーノードタイプを取得
            switch (ClsBRIRORENMisc.GetTreeKind(treeIndex))
            {
                // Group and projector deletions first call DeleteParentScheduleInvalidInfo, with
                // true for a group and false for a projector, before the data itself is removed.
                case EnuTreeKind.GROUP:
                    {
                        this.DeleteParentScheduleInvalidInfo(treeIndex, true);
                        _projectorInfoDataManager.DeleteGroupData(treeIndex);
                    }
                    break;
                case EnuTreeKind.KEYWORD:
                    {
                        DeleteKeywordData(treeIndex);
                    }
                    break;
                case EnuTreeKind.BRIGHTNESSCONTROL:
                    {
                        DeleteBrightnessControl(treeIndex);
                    }
                    break;
                case EnuTreeKind.PROJECTOR:
                    {
                        this.DeleteParentScheduleInvalidInfo(treeIndex, false);
                        DeleteProjectorData(treeIndex);
                    }
                    break;
            }

            // Schedules keyed by treeIndex are deleted for every kind, including kinds that match
            // no case above.
            _scheduleDataManager.DeleteBySettingIndex(treeIndex);
        }
        #endregion

        #region Get Projector Info
        /// <summary>
        /// Counts by building the full list, so a projector reached twice through repeated
        /// relations is counted twice.
        /// </summary>
        public int GetProjCount(string treeIndex)
        {
            return GetProjInfoList(treeIndex).Count;
        }

        public List<ClsProjectorInfo> GetProjInfoList(string treeIndex)
        {
            // Passing null means no index is excluded.
            return GetProjInfoList(treeIndex, null);
        }

        /// <summary>
        /// 拡張Get Projector Info Method
        /// </summary>
        /// <param name="treeIndex"></param>
        /// <param name="excludeIndexList"></param>
        /// <returns></returns>
        public List<ClsProjectorInfo> GetProjInfoList(string treeIndex, List<string> excludeIndexList)
        {
            List<ClsProjectorInfo> ret = new List<ClsProjectorInfo>();

            // A treeIndex listed in excludeIndexList yields an empty list; a null list excludes
            // nothing.
            if ((excludeIndexList == null) || (!excludeIndexList.Contains(treeIndex)))
            {
                switch (ClsBRIRORENMisc.GetTreeKind(treeIndex))
                {
                    case EnuTreeKind.GROUP_ROOT:
                    case EnuTreeKind.GROUP:
                        // Only the group lookup receives excludeIndexList, so exclusions apply
                        // inside group subtrees; keyword, brightness and projector results are not
                        // filtered further.
                        ret.AddRange(_projectorInfoDataManager.GetProjListByGroup(treeIndex, excludeIndexList));
                        break;
                    case EnuTreeKind.KEYWORD:
                        ret.AddRange(GetProjListByKeyword(treeIndex));
                        break;
                    case EnuTreeKind.BRIGHTNESSCONTROL:
                        ret.AddRange(GetProjInfoListByBrightness(treeIndex));
                        break;
                    case EnuTreeKind.PROJECTOR:
                        ret.AddRange(_projectorInfoDataManager.GetProjInfoList(treeIndex));
                        break;
                    // Any other tree kind returns an empty list.
                    default:
                        break;
                }
            }
            return ret;
        }


        /// <summary>
        /// Scans every key relation in list order and looks up each linked ProjIndex. A relation
        /// whose projector no longer exists is skipped, so an unknown keyword gives an empty list.
        /// </summary>
        public List<ClsProjectorInfo> GetProjListByKeyword(string keywordIndex)
        {
            List<ClsProjectorInfo> prjList = new List<ClsProjectorInfo>();
            #region get projindexinfo
            foreach (ClsKeyRelationInfo ins in _keyRelationDataManager.KeyRelationList)
            {
                if (ins.KeyIndex == keywordIndex)
                {
                    ClsProjectorInfo prj = _projectorInfoDataManager.GetProjInfo(ins.ProjIndex);
                    if (prj != null)
                    {
                        prjList.Add(prj);
                    }
                }
            }
            #endregion
            return prjList;
        }

        /// <summary>
        /// Same pattern as GetProjListByKeyword, driven by the brightness control relations; order
        /// follows RelationList.
        /// </summary>
        public List<ClsProjectorInfo> GetProjInfoListByBrightness(string brightnessIndex)
        {
            List<ClsProjectorInfo> prjList = new List<ClsProjectorInfo>();
            #region get project list
            foreach (ClsBrightnessControlRelationInfo rel in _brigtnessRelationDataManager.RelationList)
            {
                if (rel.BrightnessControlIndex == brightnessIndex)
                {
                    ClsProjectorInfo prj = _projectorInfoDataManager.GetProjInfo(rel.ProjIndex);
                    if (prj != null)
                    {
                        prjList.Add(prj);
                    }
                }
            }
            #endregion
            return prjList;
        }
        #endregion

        #region XML method
        /// <summary>
        /// Fills xmlDoc from filePath and returns false when the read or the XML parse fails. With
        /// decrypt set, the text comes from ClsBRIRORENCrypt using _DataA and _DataB; otherwise it
        /// is read as plain text.
        /// </summary>
        public bool LoadBRIRORENFile(XmlDocument xmlDoc, string filePath, bool decrypt)
        {

            bool retVal = true;

            string xmlString = string.Empty;
            StreamReader reader = null;

            if (decrypt)
            {
                // A missing file skips decryption and leaves retVal true, so the outcome is left
                // to the InnerXml assignment below.
                if (File.Exists(filePath))
                {
                    retVal = ClsBRIRORENCrypt.LoadDecryptBRIRORENFile(filePath, ref xmlString, _DataA, _DataB);
                }
            }
            else
            {
                // Plain reads use StreamReader's default encoding detection. Any exception marks
                // the load as failed, and the reader is closed in finally either way.
                try
                {
                    reader = new StreamReader(filePath);
                    xmlString = reader.ReadToEnd();
                }
                catch
                {
                    retVal = false;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }

            // xmlDoc is replaced only when the read succeeded; a parse error turns the result to
            // false.
            if (retVal)
            {
                // 決められたXMLファイルパス
                try
                {
                    //決められたXMLファイルをロードする
                    xmlDoc.InnerXml = xmlString;
                }
                catch
                {
                    retVal = false;
                }
            }
            return retVal;

        }
        /// <summary>
        /// Returns the raw file text through document without parsing it, so no XML check is made
        /// here.
        /// </summary>
        public bool LoadBRIRORENFile(ref string document, string filePath, bool decrypt)
        {
            bool retVal = true;
            string xmlString = string.Empty;
            StreamReader reader = null;

            // A missing file is a failed read, as in the plain branch below.
            if (decrypt)
            {
                retVal = File.Exists(filePath) && ClsBRIRORENCrypt.LoadDecryptBRIRORENFile(filePath, ref document, _DataA, _DataB);
            }
            else
            {
                try
                {
                    reader = new StreamReader(filePath);
                    // document is assigned only after ReadToEnd succeeds, so a failed plain read
                    // leaves the caller's string unchanged.
                    document = reader.ReadToEnd();
                }
                catch
                {
                    retVal = false;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Returns at once when _bShutdownReq is set. With crypt, the serialized InnerXml is
        /// encrypted with _DataA and _DataB; otherwise XmlDocument.Save writes the file. Either way
        /// the file then gets the Everyone access setting, inside the same lock.
        /// </summary>
        public void SaveBRIRORENFile(XmlDocument xmlDoc, string filePath, bool crypt)
        {
            //シャットダウンなら保存しない。
            if (this._bShutdownReq == true)
            {
                return;
            }

            // Raised before taking the lock, so a save still waiting on _XmlFileLock already
            // counts as in progress for XMLFileSaveCheck.
            _bXMLSavingFlag = true;
            //同期処理
            lock (_XmlFileLock)
            {
                // 決められたXMLファイルパス
                if (crypt)
                {
                    GC.Collect();
                    string saveString = xmlDoc.InnerXml;

                    ClsBRIRORENCrypt.SaveEncryptBRIRORENFile(filePath, saveString, _DataA, _DataB);
                }
                else
                {
                    //決められたXMLファイルをセーブする
                    xmlDoc.Save(filePath);
                }
                // 設定したXMLファイルだけは、Everyoneにファイルセキュリティ設定を付ける
                ClsBRIRORENMisc.SetFileSecurityAllowEveryone(filePath);
            }
            GC.Collect();
            _bXMLSavingFlag = false;
        }

        /// <summary>
        /// Like SaveBRIRORENFile, except the plain branch. It writes through an XmlTextWriter whose
        /// UTF-8 encoding emits a byte order mark, then loads the file back and saves it once more
        /// with XmlDocument.Save.
        /// </summary>
        public void SaveBRIRORENFileBom(XmlDocument xmlDoc, string filePath, bool crypt)
        {
            //シャットダウンなら保存しない。
            if (this._bShutdownReq == true)
            {
                return;
            }

            _bXMLSavingFlag = true;
            //同期処理
            lock (_XmlFileLock)
            {
                // 決められたXMLファイルパス
                if (crypt)
                {
                    GC.Collect();
                    string saveString = xmlDoc.InnerXml;

                    ClsBRIRORENCrypt.SaveEncryptBRIRORENFile(filePath, saveString, _DataA, _DataB);
                }
                else
                {
                    //決められたXMLファイルをセーブする
                    using (XmlTextWriter writer = new XmlTextWriter(filePath, new UTF8Encoding(true)))
                    {
                        xmlDoc.Save(writer);
                    }
                    //もう一度リロード
                    XmlDocument loaddoc = new XmlDocument();
                    // The reload parses what was just written, so output that does not parse back
                    // throws here while the lock is held.
                    loaddoc.Load(filePath);
                    //もう一度保存
                    loaddoc.Save(filePath);
                }
                // 設定したXMLファイルだけは、Everyoneにファイルセキュリティ設定を付ける
                ClsBRIRORENMisc.SetFileSecurityAllowEveryone(filePath);
            }
            GC.Collect();
            _bXMLSavingFlag = false;
        }

        /// <summary>
        /// The string is written as given, with no XML parse; the plain branch overwrites the file
        /// using StreamWriter's default encoding.
        /// </summary>
        public void SaveBRIRORENFile(string document, string filePath, bool crypt)
        {
            //シャットダウンだったら保存しない
            if (this._bShutdownReq == true)
            {
                return;
            }

            _bXMLSavingFlag = true;
            //同期処理
            lock (_XmlFileLock)
            {
                // 決められたXMLファイルパス
                if (crypt)
                {
                    GC.Collect();

                    ClsBRIRORENCrypt.SaveEncryptBRIRORENFile(filePath, document, _DataA, _DataB);

                }
                else
                {
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        writer.Write(document);
                        writer.Close();
                    }
                }
                // 設定したXMLファイルだけは、Everyoneにファイルセキュリティ設定を付ける
                ClsBRIRORENMisc.SetFileSecurityAllowEveryone(filePath);
            }
            GC.Collect();
            _bXMLSavingFlag = false;
        }
        /// <summary>
        /// XMLファイル保存中はシャットダウンさせないようにする
        /// </summary>
        public void XMLFileSaveCheck()
        {
            //以降、XMLファイルの保存はしない
            this._bShutdownReq = true;

            //保存中であれば、3秒間待受
            int i = 3;
            // The countdown takes i from 3 to 2 and then 1, so there are at most two checks with a
            // one-second sleep after each. The method returns after about two seconds even if a
            // save is still running, and at once when nothing is saving. Saves already past their
            // shutdown check still finish.
            if (_bXMLSavingFlag)
            {
                while ((i -= 1) > 0)
                {
                    if (!_bXMLSavingFlag)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// 指定したファイルを暗号化して保存
        /// </summary>
        /// <param name="srcFilePath">元ファイルパス</param>
        /// <param name="dstFilePath">対象ファイルパス</param>
        /// <returns></returns>
        public bool CryptXmlFile(string srcFilePath, string dstFilePath)
        {
            // Reads srcFilePath as UTF-16 text and parses it to confirm it is XML, then writes its
            // InnerXml encrypted to dstFilePath. Returns false if the source is missing,
            // unreadable or not XML, or if encryption reports failure. Only on success does
            // dstFilePath get the Everyone setting.
            if (File.Exists(srcFilePath))
            {
                // ロックする
                lock (_XmlFileLock)
                {
                    // xmlファイルの読み込み
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        using (System.IO.StreamReader sr = new System.IO.StreamReader(srcFilePath, System.Text.Encoding.Unicode))
                        {
                            doc.InnerXml = sr.ReadToEnd();
                        }
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                    // 書き込み用ファイルの展開
                    if (!ClsBRIRORENCrypt.SaveEncryptBRIRORENFile(dstFilePath, doc.InnerXml, _DataA, _DataB))
                        return false;

                    ClsBRIRORENMisc.SetFileSecurityAllowEveryone(dstFilePath);
                    GC.Collect();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定したファイルを復号化して保存
        /// </summary>
        /// <param name="srcFilePath">元ファイルパス</param>
        /// <param name="dstFilePath">対象ファイルパス</param>
        /// <returns></returns>
        public bool DecryptXmlFile(string srcFilePath, string dstFilePath)
        {
            // The reverse of CryptXmlFile: decrypts srcFilePath, parses the text and writes it to
            // dstFilePath as UTF-16, overwriting any existing file. A failed decrypt or any
            // exception, including a parse error, returns false without touching permissions.
            if (File.Exists(srcFilePath))
            {
                // ロックする
                lock (_XmlFileLock)
                {
                    try
                    {
                        string sSaveString = string.Empty;
                        XmlDocument doc = new XmlDocument();
                        // 復号化して読込み
                        if (!ClsBRIRORENCrypt.LoadDecryptBRIRORENFile(srcFilePath, ref sSaveString, _DataA, _DataB))
                            return false;
                        doc.InnerXml = sSaveString;
                        // テキストファイルに書込
                        using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dstFilePath, false, System.Text.Encoding.Unicode))
                        {
                            doc.Save(sw);
                        }
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                    ClsBRIRORENMisc.SetFileSecurityAllowEveryone(dstFilePath);
                    GC.Collect();
                    return true;
                }
            }
            return false;
        }
        #endregion

        public bool IsHopedModelInfo(ClsProjectorInfo projector)
        {
            // Returns true only when Developer exactly matches an entry of LORVOLIN_MAKER_NAMES.
            if (Array.IndexOf<string>(LORVOLIN_MAKER_NAMES, projector.Developer) < 0)
                return false;
            else
                return true;
        }
        #region Initialize
        /// <summary>
        /// 暗号を取得したうえで各種XMLファイルを読み込む
        /// </summary>
        /// <returns></returns>
        public bool ReadDeviceRegInfo()
        {
            // Reloads only the projector, key relation and brightness relation managers, in
            // _dataManagerList order, stopping at the first file that fails; exceptions also
            // return false.
            try
            {
                foreach (BRIRORENDataManager dataManager in _dataManagerList)
                {
                    // The checks use "is", so subclasses of these three managers are loaded as
                    // well.
                    if ((dataManager is ProjectorInfoDataManager) ||
                        (dataManager is KeyRelationDataManager) ||
                        (dataManager is BrightnessRelationDataManager))
                    {
                        if (!LoadBRIRORENFile(dataManager.XmlDocument, dataManager.XmlFilePath, true))
                        {
                            return false;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        public bool ReadModelInfo()
        {
            try
            {
                // Returns whatever _modelInfoManager.Initialize reports; an exception becomes
                // false.
                return _modelInfoManager.Initialize();
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 暗号を取得したうえで各種XMLファイルを読み込む
        /// </summary>
        /// <returns></returns>
        public bool ReadScheduleInfo()
        {
            // Reloads only ScheduleDataManager entries, with the same stop-at-first-failure rule
            // as ReadDeviceRegInfo.
            try
            {
                foreach (BRIRORENDataManager dataManager in _dataManagerList)
                {
                    if ((dataManager is ScheduleDataManager))
                    {
                        if (!LoadBRIRORENFile(dataManager.XmlDocument, dataManager.XmlFilePath, true))
                        {
                            return false;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        private bool MakeBRIRORENXmlEnviroment(string executePath)
        {
            // A null or empty executePath returns false before anything is copied.
            if (string.IsNullOrEmpty(executePath))
            {
                return false;
            }
            // Each missing data file is created by copying the file of the same name from
            // executePath; files that already exist are left alone.
            foreach (BRIRORENDataManager dataManager in _dataManagerList)
            {
                if (!File.Exists(dataManager.XmlFilePath))
                {
                    //ないなら実行パスからコピーする
                    try
                    {
                        File.Copy(Path.Combine(executePath, dataManager.XmlFile), dataManager.XmlFilePath, true);
                        ClsBRIRORENMisc.SetFileSecurityAllowEveryone(dataManager.XmlFilePath);
                    }
                    catch
                    {
                        // The first copy that throws returns false, and files copied before it
                        // stay in place.
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Restores every data file from its backup and loads it. Every manager must have a backup.
        /// The first missing backup, failed load or exception returns false, and managers handled
        /// earlier stay restored.
        /// </summary>
        private bool ReadBackupBRIRORENFile()
        {
            string filePath = string.Empty;
            try
            {
                foreach (BRIRORENDataManager manager in _dataManagerList)
                {
                    if (File.Exists(manager.BackupXmlFilePath))
                    {
                        // The backup overwrites the main file before loading, so the restored copy
                        // stays on disk even if its load then fails.
                        File.Copy(manager.BackupXmlFilePath, manager.XmlFilePath, true);
                        // Xmlファイルのアクセス権と属性をセットする
                        ClsBRIRORENMisc.SetFileSecurityAllowEveryone(manager.XmlFilePath);
                        if (!LoadBRIRORENFile(manager.XmlDocument, manager.XmlFilePath, true))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool ReadBRIRORENFileAPI()
        {
            return ReadBRIRORENFile();
        }

        /// <summary>
        /// Loads every data file after repairing any main file flagged by IsFilledZeroFile. The
        /// backup is copied over it unless the backup is flagged too, in which case the template
        /// under the install folder's Xml directory is used if present. The first failed load
        /// returns false with no backups refreshed.
        /// </summary>
        private bool ReadBRIRORENFile()
        {
            foreach (BRIRORENDataManager manager in _dataManagerList)
            {
                // Only an existing, flagged main file is repaired; a missing main file goes
                // straight to the load.
                if (File.Exists(manager.XmlFilePath) && Privatra.Crypt.Crypt.IsFilledZeroFile(manager.XmlFilePath))
                {
                    if (File.Exists(manager.BackupXmlFilePath))
                    {
                        if (Privatra.Crypt.Crypt.IsFilledZeroFile(manager.BackupXmlFilePath))
                        {
                            // When the template is also absent, nothing is copied and the flagged
                            // main file is loaded as it is.
                            string filePath = Path.Combine(Path.Combine(TALTEREL.ApplicationInfo.InstallFolderPath, "Xml"), manager.XmlFile);
                            if (File.Exists(filePath))
                                File.Copy(filePath, manager.XmlFilePath, true);
                        }
                        else
                            File.Copy(manager.BackupXmlFilePath, manager.XmlFilePath, true);
                    }
                }

                if (!LoadBRIRORENFile(manager.XmlDocument, manager.XmlFilePath, true))
                {
                    return false;
                }
            }
            // 全ファイルロードできたらバックアップをとる
            try
            {
                // Reached only after every load succeeded. Each unflagged main file overwrites its
                // backup; flagged files never replace a backup.
                foreach (BRIRORENDataManager manager in _dataManagerList)
                {
                    if (!Privatra.Crypt.Crypt.IsFilledZeroFile(manager.XmlFilePath))
                    {
                        File.Copy(manager.XmlFilePath, manager.BackupXmlFilePath, true);
                        // バックアップファイルのアクセス権と属性をセットする
                        ClsBRIRORENMisc.SetFileSecurityAllowEveryone(manager.BackupXmlFilePath);
                    }
                }
            }
            catch
            {
            }
            // Copy errors above are swallowed and true is still returned, so a backup can stay
            // older than its main file.
            return true;
        }
        /// <summary>
        /// Loads each file of _dataManagerOldList, stopping at the first failure; no repair or
        /// backup is done here.
        /// </summary>
        private bool ReadBRIRORENOldFile()
        {
            foreach (BRIRORENDataManager manager in _dataManagerOldList)
            {
                if (!LoadBRIRORENFile(manager.XmlDocument, manager.XmlFilePath, true))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// XMLとPJAW間の機器情報整合性チェック処理
        /// </summary>
        /// <returns></returns>
        private int CheckDeviceFile()
        {
            // Returns 0 after any completed reconciliation and -1 only when the PJAW projector
            // list or tree still cannot be read after the retries.
            int iRet = 0;

            //BRIRORENDataManagerから最新の情報を取得
            _projectorInfoDataManager.GetProjectorList();
            // Both local lists are refreshed first so the counts compared below reflect the
            // current XML data.
            _projectorInfoDataManager.GetGroupList();
            string SessionID = ClsBRIRORENDefine.SPECIAL_SESSION_ID.ToString();

            //EWSコミュニケーターから情報を取得
            List<ProjectorListInfo> resultInfo;
            // The projector list and the group tree are both required; either one null starts the
            // retry loop.
            PJAWDatabaseSender.GetProjectorList(out resultInfo);
            RemoteTreeNode resultGroupInfo;
            PJAWDatabaseSender.GetProjectorTree(out resultGroupInfo);

            if (resultInfo == null || resultGroupInfo == null)
            {
                //失敗したら再度処理を行う
                int iCount = PROJ_MONITOR_INFO_COUNT;
                // The pre-decrement means the body runs at most PROJ_MONITOR_INFO_COUNT minus one
                // times; a count of 4 gives three retries. Attempts are spaced by a sleep of
                // DEFAULT_LIMIT_STORED_COMMAND_LOG milliseconds.
                while ((iCount -= 1) > 0)
                {
                    //DB情報をリトライ取得
                    PJAWDatabaseSender.GetProjectorList(out resultInfo);
                    PJAWDatabaseSender.GetProjectorTree(out resultGroupInfo);
                    if (resultInfo != null && resultGroupInfo != null)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(DEFAULT_LIMIT_STORED_COMMAND_LOG);
                }
                if (resultInfo == null || resultGroupInfo == null)
                {
                    // When every retry fails, a communication error message is shown and -1 is
                    // returned before any data is changed.
                    string errorMsg = BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain_CommunicationError");
                    IxritecMessageBox.Show(errorMsg, TALTEREL.ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, FormStartPosition.CenterScreen);
                    return -1;
                }
            }

            #region check node
            int iGRPCount = 0;
            // iGRPCount is the group total under the root's sub nodes as counted by
            // GetPJAWGroupCount, and stays zero when the root has no children.
            if (resultGroupInfo.Sub_node.Count > 0)
            {
                iGRPCount = GetPJAWGroupCount(resultGroupInfo.Sub_node);
            }
            #endregion

            // Local GroupList is compared after subtracting one entry, so "Count > 1" means at
            // least one group beyond that entry; 3 local entries match an iGRPCount of 2. This
            // branch runs only when both sides hold data.
            if (_projectorInfoDataManager.ProjectorList.Count != 0 || _projectorInfoDataManager.GroupList.Count > 1)
            {//IXRITEC:項目数'1～'
                if (resultInfo.Count != 0 || iGRPCount > 0)
                {//PJAW:項目数'1～'
                    if (_projectorInfoDataManager.ProjectorList.Count != resultInfo.Count || _projectorInfoDataManager.GroupList.Count - 1 != iGRPCount)
                    {
                        // Either count being smaller locally copies PJAW data to local; otherwise
                        // local data is pushed to PJAW. Example: 4 local projectors and
                        // GroupList.Count 3 against 3 PJAW projectors and 5 groups gives 3 - 1 = 2
                        // < 5, so PJAW data is copied.
                        if (_projectorInfoDataManager.ProjectorList.Count < resultInfo.Count || _projectorInfoDataManager.GroupList.Count - 1 < iGRPCount)
                        {
                            deviceInfoCopyPJAWToPJMC2();
                        }
                        else
                        {
                            deviceInfoCopyNewPJMCToPJAW2();
                        }
                    }
                    #region PJID
                    // For each PJAW entry, the first local projector with the same IP string gets
                    // its DeviceId as EWSDeviceID when they differ. Projectors with no matching IP
                    // keep their ID, and the data is saved once, only if something changed.
                    bool bChanged = false;
                    for (int j = 0; j < resultInfo.Count; j++)
                    {
                        for (int i = 0; i < _projectorInfoDataManager.ProjectorList.Count; i++)
                        {
                            if (_projectorInfoDataManager.ProjectorList[i].IPAddressStr == resultInfo[j].IpAddress)
                            {
                                if (_projectorInfoDataManager.ProjectorList[i].EWSDeviceID != resultInfo[j].DeviceId.ToString())
                                {
                                    _projectorInfoDataManager.ProjectorList[i].EWSDeviceID = resultInfo[j].DeviceId.ToString();
                                    _projectorInfoDataManager.UpdateProjectorInfo(_projectorInfoDataManager.ProjectorList[i]);
                                    bChanged = true;
                                }
                                break;
                            }
                        }
                    }
                    if (bChanged)
                    {
                        _projectorInfoDataManager.SaveBRIRORENData();
                    }
                    #endregion
                    // In this branch settings are copied from PJAW to local even when device data
                    // was pushed to PJAW.
                    SetConfigData(EnuConfigSettingType.PJAWToIXRITEC);
                    return iRet;
                }
            }

            #region prepare file
            // Reached when the local data or the PJAW data is empty; the old-format manager's
            // lists then choose between merging and copying.
            _projectorInfoOldDataManager.GetProjectorList();
            _projectorInfoOldDataManager.GetGroupList();
            // This test uses the raw count of the root's sub nodes rather than iGRPCount.
            if (resultInfo.Count != 0 || resultGroupInfo.Sub_node.Count != 0)
            {//PJAW:項目数'1～'
                // 旧MMCS形式が'0'であれば
                // PJAW情報をMMCSにコピー＆PJAW機器DeviceID取得
                // 旧MMCS形式が'1～'あれば
                // マージ
                if (_projectorInfoOldDataManager.ProjectorList.Count != 0 || _projectorInfoOldDataManager.GroupList.Count > 1)
                {
                    // With old-format data present, deviceInfoMargePJAWPJMC runs; with none,
                    // deviceInfoCopyPJAWToPJMC runs. Settings are taken from PJAW first in both
                    // cases.
                    SetConfigData(EnuConfigSettingType.PJAWToIXRITEC);
                    deviceInfoMargePJAWPJMC();
                }
                else
                {
                    SetConfigData(EnuConfigSettingType.PJAWToIXRITEC);
                    deviceInfoCopyPJAWToPJMC();
                }
                #region PJID
                // The same IP-based DeviceId sync, run after the copy or merge so newly added
                // local projectors are covered.
                bool bChanged = false;
                for (int j = 0; j < resultInfo.Count; j++)
                {
                    for (int i = 0; i < _projectorInfoDataManager.ProjectorList.Count; i++)
                    {
                        if (_projectorInfoDataManager.ProjectorList[i].IPAddressStr == resultInfo[j].IpAddress)
                        {
                            if (_projectorInfoDataManager.ProjectorList[i].EWSDeviceID != resultInfo[j].DeviceId.ToString())
                            {
                                _projectorInfoDataManager.ProjectorList[i].EWSDeviceID = resultInfo[j].DeviceId.ToString();
                                _projectorInfoDataManager.UpdateProjectorInfo(_projectorInfoDataManager.ProjectorList[i]);
                                bChanged = true;
                            }
                            break;
                        }
                    }
                }
                if (bChanged)
                {
                    _projectorInfoDataManager.SaveBRIRORENData();
                }
                #endregion
            }
            else
            {//PJAW:項目数'0'
                // The second test is true only when the current local data holds no projectors
                // and no group beyond the base group.
                if (_projectorInfoOldDataManager.ProjectorList.Count > 0 || _projectorInfoOldDataManager.GroupList.Count > 1)
                {
                    if (_projectorInfoDataManager.ProjectorList.Count == 0 && _projectorInfoDataManager.GroupList.Count <= 1)
                    {
                        // Old-format data exists and the current data is empty. Settings go to
                        // PJAW, deviceInfoCopyPJMCToPJAW runs, and the method returns before the
                        // EWS server setup below.
                        SetConfigData(EnuConfigSettingType.IXRITECToPJAW);
                        deviceInfoCopyPJMCToPJAW();
                        #region PJID
                        bool bChanged = false;
                        for (int j = 0; j < resultInfo.Count; j++)
                        {
                            for (int i = 0; i < _projectorInfoDataManager.ProjectorList.Count; i++)
                            {
                                if (_projectorInfoDataManager.ProjectorList[i].IPAddressStr == resultInfo[j].IpAddress)
                                {
                                    if (_projectorInfoDataManager.ProjectorList[i].EWSDeviceID != resultInfo[j].DeviceId.ToString())
                                    {
                                        _projectorInfoDataManager.ProjectorList[i].EWSDeviceID = resultInfo[j].DeviceId.ToString();
                                        _projectorInfoDataManager.UpdateProjectorInfo(_projectorInfoDataManager.ProjectorList[i]);
                                        bChanged = true;
                                    }
                                    break;
                                }
                            }
                        }
                        if (bChanged)
                        {
                            _projectorInfoDataManager.SaveBRIRORENData();
                        }
                        #endregion
                        return iRet;
                    }
                }

                // Settings go local to PJAW when current local data exists; otherwise PJAW's
                // settings are copied to local.
                if (_projectorInfoDataManager.ProjectorList.Count != 0 || _projectorInfoDataManager.GroupList.Count > 1)
                {
                    SetConfigData(EnuConfigSettingType.IXRITECToPJAW);
                }
                else
                {
                    //既存属性を更新しない
                    SetConfigData(EnuConfigSettingType.PJAWToIXRITEC);
                }
                // deviceInfoCopyNewPJMCToPJAW runs whichever direction was chosen above.
                deviceInfoCopyNewPJMCToPJAW();
                #region PJID
                bool bChangedNew = false;
                for (int j = 0; j < resultInfo.Count; j++)
                {
                    for (int i = 0; i < _projectorInfoDataManager.ProjectorList.Count; i++)
                    {
                        if (_projectorInfoDataManager.ProjectorList[i].IPAddressStr == resultInfo[j].IpAddress)
                        {
                            if (_projectorInfoDataManager.ProjectorList[i].EWSDeviceID != resultInfo[j].DeviceId.ToString())
                            {
                                _projectorInfoDataManager.ProjectorList[i].EWSDeviceID = resultInfo[j].DeviceId.ToString();
                                _projectorInfoDataManager.UpdateProjectorInfo(_projectorInfoDataManager.ProjectorList[i]);
                                bChangedNew = true;
                            }
                            break;
                        }
                    }
                }
                if (bChangedNew)
                {
                    _projectorInfoDataManager.SaveBRIRORENData();
                }
                #endregion

                #region copy EWS to PJMC
                // Enables the EWS setting in ClsAppConfig and builds a server entry for localhost
                // with the Administrator account and the password read from the PJAW service. The
                // entry is stored both as ProjectorInfo.EWSServerInfo and through
                // CreateEWSServerInfo.
                _projectorInfoDataManager.GetEWSServerInfo();
                ClsAppConfig.EWSServerSetting = true;
                ClsEWSServerInfo ews = new ClsEWSServerInfo();
                string PWD;
                PJAWServiceSender.GetAdministratorPassword(out PWD);
                ews.IPAddress = "localhost";
                ews.User = "Administrator";
                ews.Pass = PWD;
                this.ProjectorInfo.EWSServerInfo = ews;
                this.ProjectorInfo.CreateEWSServerInfo(ews);
                #endregion
            }
            #endregion
            return iRet;
        }

        /// <summary>
        /// PJAWサービスとMMCS間で設定内容を移す
        /// </summary>
        /// <param name="type"></param>
        public void SetConfigData(EnuConfigSettingType type)
        {
            string SessionID = ClsBRIRORENDefine.SPECIAL_SESSION_ID.ToString();
            // Three directions are handled and any other type does nothing. defaultType first
            // writes fixed values (interval 10, log limit "2000", both ports "1024") to
            // ClsAppConfig and saves them, then sends them to PJAW. UseStatusNotification is not
            // reset, so its current value is sent.
            if (type == EnuConfigSettingType.defaultType)
            {
                ClsAppConfig.CheckProjInfoIntervalTime = 10;
                ClsAppConfig.LimitStoredErrorLog = "2000";
                ClsAppConfig.CommandPortNo = "1024";
                ClsAppConfig.StatusNotificationPortNo = "1024";
                ClsAppConfig.SaveConfig();
                GeneralSetting tempSetting = new GeneralSetting();
                GeneralSetting newSetting = new GeneralSetting();

                newSetting.Interval = (uint)ClsAppConfig.CheckProjInfoIntervalTime;
                // uint.Parse throws on a stored value that is empty, negative or not numeric, such
                // as "-1", before the service is called; bool.Parse likewise needs "True" or
                // "False".
                newSetting.SaveLimit = uint.Parse(ClsAppConfig.LimitStoredErrorLog);
                newSetting.NtControlPortNumber = uint.Parse(ClsAppConfig.CommandPortNo);
                newSetting.SelfNotificationPortNumber = uint.Parse(ClsAppConfig.StatusNotificationPortNo);
                newSetting.SelfNotificationEnabled = bool.Parse(ClsAppConfig.UseStatusNotification);
                // The service's current setting is read first and passed to SetGeneralSetting
                // together with the new one.
                PJAWServiceSender.GetGeneralSetting(out tempSetting);
                PJAWServiceSender.SetGeneralSetting(tempSetting, newSetting);
            }
            else if (type == EnuConfigSettingType.IXRITECToPJAW)
            {
                GeneralSetting tempSetting = new GeneralSetting();
                GeneralSetting newSetting2 = new GeneralSetting();

                newSetting2.Interval = (uint)ClsAppConfig.CheckProjInfoIntervalTime;
                newSetting2.SaveLimit = uint.Parse(ClsAppConfig.LimitStoredErrorLog);
                newSetting2.NtControlPortNumber = uint.Parse(ClsAppConfig.CommandPortNo);
                newSetting2.SelfNotificationPortNumber = uint.Parse(ClsAppConfig.StatusNotificationPortNo);
                newSetting2.SelfNotificationEnabled = bool.Parse(ClsAppConfig.UseStatusNotification);
                PJAWServiceSender.GetGeneralSetting(out tempSetting);
                PJAWServiceSender.SetGeneralSetting(tempSetting, newSetting2);
            }
            else if (type == EnuConfigSettingType.PJAWToIXRITEC)
            {
                // Reads PJAW's general setting and overwrites the five ClsAppConfig values with it
                // before saving, so local values for these settings are replaced.
                GeneralSetting resultSetting = new GeneralSetting();
                PJAWServiceSender.GetGeneralSetting(out resultSetting);

                ClsAppConfig.CheckProjInfoIntervalTime = (int)resultSetting.Interval;
                ClsAppConfig.LimitStoredErrorLog = resultSetting.SaveLimit.ToString();
                ClsAppConfig.CommandPortNo = resultSetting.NtControlPortNumber.ToString();
                ClsAppConfig.StatusNotificationPortNo = resultSetting.SelfNotificationPortNumber.ToString();
                ClsAppConfig.UseStatusNotification = resultSetting.SelfNotificationEnabled.ToString();
                ClsAppConfig.SaveConfig();
            }
        }
        #endregion
    }
}
