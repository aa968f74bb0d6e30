/*
 * Holds one process-wide projector definition set and answers model, command and message lookups
 * from it. Load first loads the command definitions. It then reads the version header of every
 * *.def file in the root folder. The cached master XML is reused only if it still fits the command
 * list, the .def version and the current language; otherwise the set is built by merging the .def
 * files and written back as the new master. GetModelInfo and the device-creation methods match a
 * model name against the in-memory list, pull a single model from the database or master file when
 * it is missing, and fall back to a PJLink model. Save, SaveWithMasterMerge and RecoveryZeroFile
 * write sets back through XmlFileAccess while locking on the set's model list.
 */
using Privatra.Crypt;
using TALTEREL.AppCommunicator;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace TALTEREL.Definition
{
    /// <summary>
    /// プロジェクター定義情報管理クラス
    /// </summary>
    public class DefinitionManager
    {
        #region MEMBER VARIABLES

        /// <summary>
        /// プロジェクター定義情報管理クラスのインスタンス
        /// </summary>
        private static DefinitionManager _instance = new DefinitionManager();

        /// <summary>
        /// プロジェクター定義情報マスターの識別ID
        /// </summary>
        private const string MASTER_ID = "Master";

        /// <summary>
        /// プロジェクター定義情報マスターファイル名
        /// </summary>
        private const string MASTER_FILE_NAME = "DefinitionMaster.xml";

        /// <summary>
        /// プロジェクター定義情報特殊バージョニング番号
        /// </summary>
        private const int SPECIAL_FILE_BUILD_VESION = 1000;

        /// <summary>
        /// フラットパネル用定義セット識別IDのプレフィックス
        /// </summary>
        public const string FP_SET_ID = "FP-115184d8";

        /// <summary>
        /// プロジェクター定義情報セットの情報
        /// </summary>
        private DefinitionSet _definitionSet;

        #endregion

        #region EVENT

        /// <summary>
        /// 定義情報更新通知イベント
        /// </summary>
        public event Action OnDefinitionDataUpdated;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// プロジェクター定義情報管理クラスのインスタンスを取得する
        /// </summary>
        public static DefinitionManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// プロジェクター定義情報リストを取得する
        /// </summary>
        protected ModelInfoList ModelInfoList
        {
            // When no set is loaded, each call returns a new empty list whose ModelInfos is
            // already created, so Find calls work but anything added to it is not kept.
            get { return _definitionSet?.ModelInfoList ?? new ModelInfoList { ModelInfos = new List<ModelInfo>() }; }
        }

        /// <summary>
        /// プロジェクター定義情報セットの情報を取得する
        /// </summary>
        public DefinitionSet DefinitionSet
        {
            get { return _definitionSet; }
        }

        /// <summary>
        /// プロジェクター定義情報セットのバージョンを取得する
        /// </summary>
        public Version DefinitionSetVersion
        {
            get
            {
                // A default Version (0.0) stands in when nothing is loaded, so version comparisons
                // still have a value to use.
                if (_definitionSet == null) { return new Version(); }

                return _definitionSet.Version;
            }
        }

        /// <summary>
        /// プロジェクター定義情報セットファイルパスリストを取得する
        /// </summary>
        public List<string> DefinitionSetFiles
        {
            get
            {
                if (_definitionSet != null)
                {
                    // Lists the *.def files next to the set's FilePath, searching only that
                    // folder. After Load, FilePath is the master file inside the root folder.
                    return new List<string>(Directory.GetFiles(Path.GetDirectoryName(_definitionSet.FilePath), "*.def"));
                }
                else
                {
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// 画面表示設定リストを取得する
        /// </summary>
        protected MessageDefinitionList ProcedureMessageList
        {
            get
            {
                // All three message-list getters fall back to an empty list, so message lookups
                // before Load run against no entries instead of a null set.
                return _definitionSet?.ProcedureMessageList ?? new MessageDefinitionList();
            }
        }

        /// <summary>
        /// 詳細メッセージリストを取得する
        /// </summary>
        protected MessageDefinitionList DetailMessageList
        {
            get
            {
                return _definitionSet?.DetailMessageList ?? new MessageDefinitionList();
            }
        }

        /// <summary>
        /// 部品名称リストを取得する
        /// </summary>
        protected MessageDefinitionList PartsNameList
        {
            get
            {
                return _definitionSet?.PartsNameList ?? new MessageDefinitionList();
            }
        }

        #endregion

        #region INITIALIZATION

        /// <summary>
        /// プロジェクター定義情報管理クラス コンストラクタ
        /// </summary>
        private DefinitionManager() { }

        /// <summary>
        /// イベント通知：定義情報更新
        /// </summary>
        protected void NotifyDefinitionDataUpdated()
        {
            if (OnDefinitionDataUpdated != null)
            {
                OnDefinitionDataUpdated();
            }
        }

        /// <summary>
        /// プロジェクター定義情報を読み込む
        /// </summary>
        /// <param name="rootFolder">定義情報ファイルのパス</param>
        /// <returns>エラーID</returns>
        public ErrorId Load(string rootFolder)
        {
            #region ##### Load CommandDefinitionInfo #####

            // Command definitions must be loaded first: the master check below
            // (CheckModelDefinition) and GetModelInfo's ApplyDefinitionList both read CommandList.
            var ret = CommandDefinitionManager.Instance.Load();
            if (ret != ErrorId.NO_ERROR) { return ret; }

            #endregion

            var masterFile = Path.Combine(rootFolder, MASTER_FILE_NAME);

            #region ##### Load PJMI.def file #####

            // Cleared here so that an early error return below leaves no set behind from an
            // earlier Load.
            _definitionSet = null;

            // The language comes from the entry assembly's resource info. It is passed to every
            // .def reader and compared with the master's LangKind.
            var langKey = new CommonResourceInfo("", Assembly.GetEntryAssembly());
            var lang = langKey.GetLanguage();

            Version updVersion;
            List<DefinitionSetManager> managerList;
            // Reads only the version headers, keeps the newest manager for each set ID, and fails
            // when no file is usable or the versions disagree; Load then stops without looking at
            // the master.
            ret = loadUPDVersion(rootFolder, lang, out updVersion, out managerList);
            if (ret != ErrorId.NO_ERROR) { return ret; }

            #endregion

            #region ##### Load Maseter File #####

            DefinitionSet masterSet = null;
            // The bool result is ignored; a null masterSet means the master is missing or
            // unreadable, which leads to the rebuild branch below.
            TryLoadXml(masterFile, out masterSet);

            if (masterSet != null)
            {
                // Set to true when the master is stale. The checks run in order and only the first
                // failing one is logged.
                var status = false;

                // Master File
                if (!masterSet.ModelInfoList.CheckModelDefinition(CommandDefinitionManager.Instance.CommandList))
                {
                    status = true;
                    Logger.Instance.WriteErrorTrace(
                        "Mismatch in the definition file.(Command definition changed.)", ErrorId.DEFINITION_FILE_ERROR);
                }
                else if (masterSet.Version < updVersion)
                {
                    // For example, master 1.2.5 against .def 1.2.6 causes a rebuild. A master
                    // newer than the .def files passes this check, unless the special-build rule
                    // below applies.
                    Logger.Instance.WriteErrorTrace(string.Format("Master file version is older. Master:{0} UPD:{1}", masterSet.Version, updVersion), ErrorId.DEFINITION_FILE_ERROR);
                    status = true;
                }
                else if (SPECIAL_FILE_BUILD_VESION <= masterSet.Version.Build && masterSet.Version != updVersion)
                {
                    Logger.Instance.WriteErrorTrace(string.Format("Master file version is different. Master:{0} UPD:{1}", masterSet.Version, updVersion), ErrorId.DEFINITION_FILE_ERROR);
                    status = true;
                }
                else if (masterSet.LangKind != lang)
                {
                    Logger.Instance.WriteErrorTrace(string.Format("Master file language is different. Master:{0} UPD:{1}", masterSet.LangKind, lang), ErrorId.DEFINITION_FILE_ERROR);
                    status = true;
                }

                // The stale master file is deleted and _definitionSet stays null, so the .def
                // branch below rebuilds the set and writes a new master.
                if (status) { Utility.DeleteFile(masterFile); }
                else
                {
                    // The reused master gets the master ID and path so later saves go to the same
                    // file. IsSaved is true because memory matches the disk.
                    _definitionSet = masterSet;
                    _definitionSet.Id = MASTER_ID;
                    _definitionSet.FilePath = masterFile;
                    _definitionSet.IsSaved = true;
                }
            }

            #endregion

            #region ##### Load PJMI_xxx.def files #####

            if (_definitionSet == null)
            {
                // Fully loads each kept .def file and merges the results. This fails only when
                // none of them loads.
                ret = loadUPDDefinitions(rootFolder, managerList);
                if (ret != ErrorId.NO_ERROR) { return ret; }

                // A forced write makes the rebuilt set the master for the next start. Its result
                // is ignored, so a failed write does not fail Load.
                Save(true, false);
            }
            else
            {
                // 一時フォルダの削除
                managerList.ForEach(item => item.DeleteTempFolder());
            }

            #endregion

            // Subscribers hear only about a successful load; every early error return skips this
            // call.
            NotifyDefinitionDataUpdated();

            return ErrorId.NO_ERROR;
        }

        #endregion

        #region SAVE

        /// <summary>
        /// プロジェクター定義情報マスターファイルを更新する
        /// </summary>
        /// <param name="force"></param>
        /// <param name="updateDefList"></param>
        /// <returns></returns>
        public ErrorId Save(bool force, bool updateDefList)
        {
            // Does nothing when no set is loaded, or when the set is already saved and force is
            // false.
            if (_definitionSet == null || (!force && _definitionSet.IsSaved))
            { return ErrorId.NO_ERROR; }

            if (updateDefList)
            {
                // The definition lists are refreshed before the write only when the caller asks
                // for it.
                _definitionSet.ModelInfoList.UpdateDefinitionList();
            }

            return SaveToDisk(_definitionSet, force);
        }

        /// <summary>
        /// マスター定義情報をマージして保存する。
        /// マスター定義情報を一度取得して部分更新をマージする。
        /// </summary>
        /// <param name="force">強制保存フラグ</param>
        /// <returns>エラーID</returns>
        public ErrorId SaveWithMasterMerge(bool force)
        {
            if (_definitionSet == null)
            { return ErrorId.NO_ERROR; }

            // Called with the default empty model name. If the database gives nothing or throws,
            // the master XML in ApplicationInfo.DefinitionsFileFolder is read instead.
            DefinitionSet masterSet = GetDefinitionDataFromDatabase();
            if (masterSet == null)
            {
                Logger.Instance.WriteInfoTrace("SaveWithMasterMerge: Fallback to file because DB returned null.");
                masterSet = GetDefinitionDataFromFile();
            }

            // When neither source yields a set, nothing is written and the caller gets
            // FILE_ACCESS_ERROR.
            if (masterSet == null)
            { return ErrorId.FILE_ACCESS_ERROR; }

            // The merged copy is written to the in-memory set's path, whichever source it came
            // from.
            masterSet.FilePath = _definitionSet.FilePath;

            // マージ
            masterSet.Merge(_definitionSet);

            // 定義リストの更新
            masterSet.ModelInfoList.UpdateDefinitionList();

            // _definitionSet itself is not replaced, and IsSaved is set only on masterSet, so a
            // later Save on the in-memory set still writes when it is unsaved.
            return SaveToDisk(masterSet, force);
        }

        /// <summary>
        /// Shared write path for Save and SaveWithMasterMerge. It writes through XmlFileAccess with
        /// backup enabled and without auto-create.
        /// </summary>
        private ErrorId SaveToDisk(DefinitionSet defSet, bool force)
        {
            if (defSet == null || (!force && defSet.IsSaved))
            { return ErrorId.NO_ERROR; }

            // Locks on the set's model list; RecoveryZeroFile takes the same lock on the loaded
            // set before it writes.
            lock (defSet.ModelInfoList)
            {
                using (var fileAccess = new XmlFileAccess<DefinitionSet>(defSet.FilePath, autoCreate: false, useBackup: true))
                {
                    if (!fileAccess.SetData(defSet))
                    { return ErrorId.FILE_ACCESS_ERROR; }

                    // IsSaved becomes true only after SetData reports success, so a failed write
                    // leaves the set unsaved and a later non-forced Save tries again.
                    defSet.IsSaved = true;
                }
            }

            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// 0バイトファイルの復元
        /// </summary>
        /// <returns></returns>
        public int RecoveryZeroFile()
        {
            // Returns 0 or 1: 1 only when the master file was found filled with zeros and was
            // rewritten from memory successfully.
            int recovery_count = 0;
            if (_definitionSet == null)
            {
                return recovery_count;
            }

            // The file on disk is checked, not the in-memory data; a file with normal content is
            // left alone.
            if (Privatra.Crypt.Crypt.IsFilledZeroFile(_definitionSet.FilePath))
            {
                Logger.Instance.WriteInfoTrace("Recover DefinitionMaster.xml");

                // Master File
                lock (_definitionSet.ModelInfoList)
                {
                    using (var fileAccess = new XmlFileAccess<DefinitionSet>(_definitionSet.FilePath, autoCreate: false, useBackup: true))
                    {
                        if (fileAccess.SetData(_definitionSet))
                        {
                            ++recovery_count;
                            _definitionSet.IsSaved = true;
                        }
                    }
                }
            }

            return recovery_count;
        }

        /// <summary>
        /// XMLファイルからプロジェクター定義情報セットを取得する
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <param name="data">DefinitionSet</param>
        /// <returns>XMLファイルの処理結果がtrueの場合は成功、falseの場合は失敗</returns>
        private bool TryLoadXml(string filePath, out DefinitionSet data)
        {
            // Any failure yields data == null. Exceptions are logged and swallowed, so callers
            // only need to check for null.
            data = null;

            try
            {
                using (var fileAccess = new XmlFileAccess<DefinitionSet>(filePath, autoCreate: false, useBackup: true))
                {
                    if (!fileAccess.GetData(out data))
                    {
                        Logger.Instance.WriteErrorTrace("Failed to load model master file.", ErrorId.DEFINITION_FILE_ERROR);
                        data = null;
                        return false;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace("Failed to load model master file.", e);
                data = null;
                return false;
            }
        }

        #endregion

        #region OTHERS

        /// <summary>
        /// プロジェクター定義情報からモデル名に一致しない情報を削除する
        /// </summary>
        /// <param name="usedModelNames">プロジェクター機種名</param>
        public void RemoveUnusedDefinitions(IEnumerable<string> usedModelNames)
        {
            // The work happens on the loaded set's model list; when nothing is loaded it returns
            // at once.
            if (_definitionSet == null) { return; }
            ModelInfoList.RemoveUnusedDefinitions(usedModelNames);
        }

        /// <summary>
        /// プロジェクター定義情報ファイルを読み込む
        /// </summary>
        /// <returns>エラーID</returns>
        public ErrorId LoadPJMI(Version pjmiVer, List<string> defFileList)
        {
            // Extra .def files are merged only when a set is loaded, major and minor versions are
            // equal, and the new build is strictly higher. For example, loaded 3.4.10 with pjmiVer
            // 3.4.12 merges; 3.4.10 or 3.5.12 does nothing. It always returns NO_ERROR, and
            // nothing here saves or raises the update event.
            if (_definitionSet!=null) {
                if (_definitionSet.Version.Major == pjmiVer.Major && _definitionSet.Version.Minor == pjmiVer.Minor) {
                    if (pjmiVer.Build > _definitionSet.Version.Build)
                    {
                        foreach (var item in defFileList)
                        {
                            // Each file is read in the loaded set's language; a file with load
                            // errors is logged and skipped while the rest still go on.
                            var newManager = new DefinitionSetManager(item, _definitionSet.LangKind);
                            var errorList = newManager.Load(false);
                            if (0 < errorList.Count)
                            {
                                WriteLoadErrorLog(item, errorList);
                            }
                            else
                            {
                                // Merge returns false when the file adds nothing new, which is
                                // logged as already loaded.
                                var ret = _definitionSet.Merge(newManager.DefinitionSet);
                                
                                if (ret)
                                {
                                    WriteLoadLog(newManager.DefinitionSet);
                                }
                                else
                                {
                                    Logger.Instance.WriteInfoTrace(
                                        string.Format("Load Definition - Set file[{0}]\r\n" +
                                        "Already loaded.(new definition is none.)"
                                        , item));
                                }
                            }
                        }  
                    }
                }
            }

            return ErrorId.NO_ERROR;
        }

        /// <summary>
        /// モデル名から機器の情報を取得する
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <returns>ModelInfo</returns>
        public ModelInfo GetModelInfo(string modelName)
        {
            // Three-stage lookup: in-memory list, then a single model from the master, then any
            // PJLink model. Null or empty names return null at once.
            if (string.IsNullOrEmpty(modelName))
            { return null; }

            // メモリ上の定義リストから検索
            var data = ModelInfoList.ModelInfos.Find(item => (item.ModelName == modelName));

            if (data == null)
            {
                // 見つからない場合はマスター情報から部分取得を試みる
                LoadModelInfoFromMaster(modelName);
                data = ModelInfoList.ModelInfos.Find(item => (item.ModelName == modelName));
            }

            if (data == null)
            {
                // マスター情報でも見つからなかった場合はPJLink情報を取得する
                data = ModelInfoList.ModelInfos.Find(item => item.IsPjLinkModel);
            }

            if (data != null)
            {
                // Runs on every successful lookup, binding the command definitions to the returned
                // model before it is handed out.
                ModelInfoList.ApplyDefinitionList(data, CommandDefinitionManager.Instance.CommandList);
            }

            return data;
        }

        /// <summary>
        /// マスター情報から特定機種の情報のみを部分的に取得する（遅延ロード）
        /// </summary>
        /// <param name="modelName">機種名</param>
        private void LoadModelInfoFromMaster(string modelName)
        {
            // The database is asked for this model only; the master file is the fallback. When
            // both give nothing, or the model isn't in them, the in-memory list is left unchanged.
            DefinitionSet masterSet = GetDefinitionDataFromDatabase(modelName);
            if (masterSet == null)
            {
                masterSet = GetDefinitionDataFromFile();
            }

            if (masterSet == null) { return; }

            var targetModel = masterSet.ModelInfoList.ModelInfos.Find(item => item.ModelName == modelName);
            if (targetModel == null) { return; }

            // 関連する定義リストごとローカルへ抽出
            // ※DefinitionSetクラス側を介さず、直接ModelInfoListに展開する
            var partialList = new ModelInfoList();
            // The partial list holds only the target model plus the definition lists whose ID
            // matches its own IDs; ?. skips null entries in the master's lists.
            partialList.ModelInfos = new List<ModelInfo> { targetModel };
            
            // 定義IDからリストを抽出する
            partialList.SelfCheckBitDefinitionLists = masterSet.ModelInfoList.SelfCheckBitDefinitionLists.FindAll(item => item?.Id == targetModel.SelfCheckBitDefinitionId);
            partialList.InternalDataDefinitionLists = masterSet.ModelInfoList.InternalDataDefinitionLists.FindAll(item => item?.Id == targetModel.InternalDataDefinitionListId);
            partialList.PartsDefinitionLists = masterSet.ModelInfoList.PartsDefinitionLists.FindAll(item => item?.Id == targetModel.PartsDefinitionId);
            partialList.ResponseCodeDefinitionLists = masterSet.ModelInfoList.ResponseCodeDefinitionLists.FindAll(item => item?.Id == targetModel.ResponseCodeDefinitionId);
            partialList.ErrorInfoDefinitionLists = masterSet.ModelInfoList.ErrorInfoDefinitionLists.FindAll(item => item?.Id == targetModel.ErrorInfoDefinitionId);

            // モデル情報へ参照をセットする
            targetModel.SelfCheckBitInfo = partialList.SelfCheckBitDefinitionLists.Find(item => item.Id == targetModel.SelfCheckBitDefinitionId);
            targetModel.InternalDataList = partialList.InternalDataDefinitionLists.Find(item => item.Id == targetModel.InternalDataDefinitionListId);
            targetModel.Parts = partialList.PartsDefinitionLists.Find(item => item.Id == targetModel.PartsDefinitionId);
            targetModel.ResponseCodeList = partialList.ResponseCodeDefinitionLists.Find(item => item.Id == targetModel.ResponseCodeDefinitionId);
            targetModel.ErrorInfoDefinition = partialList.ErrorInfoDefinitionLists.Find(item => item.Id == targetModel.ErrorInfoDefinitionId);

            // 現在のリスト内に統合または上書きする
            ModelInfoList.Merge(partialList);
            Logger.Instance.WriteInfoTrace("LoadModelInfoFromMaster: Loaded model definition from master. modelName=" + modelName);
        }

        /// <summary>
        /// 機種指定でマスター情報を一時的に取得します (データベース通信による部分取得)
        /// </summary>
        private DefinitionSet GetDefinitionDataFromDatabase(string modelName = "")
        {
            // Any exception from the database call becomes null, so callers just fall back to the
            // file.
            DefinitionSet data;
            try
            {
                PJAWDatabaseSender.GetDefinitionData(out data, modelName);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace("Failed to get definition data from database.", e);
                data = null;
            }
            return data;
        }

        /// <summary>
        /// XMLファイルからマスター定義情報セットを一時的に取得します
        /// </summary>
        private DefinitionSet GetDefinitionDataFromFile()
        {
            // Reads from ApplicationInfo.DefinitionsFileFolder, which need not be the rootFolder
            // given to Load.
            string masterFile = Path.Combine(ApplicationInfo.DefinitionsFileFolder, MASTER_FILE_NAME);
            DefinitionSet data;
            TryLoadXml(masterFile, out data);
            return data;
        }

        /// <summary>
        /// 通信で取得した機器の情報が最新であるかを判定する
        /// </summary>
        /// <param name="device">通信で取得した機器の情報</param>
        /// <returns>DefinitionManagerと一致しない場合：返却値がtrueの場合は最新である、falseの場合は最新でない
        /// DefinitionManagerと一致した際に通信で取得した機器の情報が未設定の場合：falseを返す</returns>
        public bool ExistsNewModelInfo(DeviceInfoBase device)
        {
            // True means the loaded definition should replace what the device holds. That is the
            // case when the model is known and the device has no model info, holds a PJLink model,
            // or holds an older build. For example, device build 5 against loaded build 7 gives
            // true, while 7 against 7 gives false. Unknown models give false.
            if (device == null) { return false; }

            // 機種情報取得
            var modelData = ModelInfoList.ModelInfos.Find(item => (item.ModelName == device.ModelName));

            if (modelData == null ||
                (device.ModelInformation != null && !device.ModelInformation.IsPjLinkModel &&
                device.ModelInformation.BuildVersion >= modelData.BuildVersion))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// PJLINK-CLASS1 機種名称取得コマンドのコマンド定義データを取得する
        /// </summary>
        /// <returns>PJLINK-CLASS1 機種名称取得コマンドのコマンド定義データ</returns>
        public CommandDefinition GetModelNamePJLinkCommand()
        {
            // Each of the command getters searches the loaded command list by CommandId and
            // returns null when no entry has that ID.
            return CommandDefinitionManager
                .Instance
                .CommandList
                .List
                .Find(item => item.Id == CommandId.GetModelName);
        }

        /// <summary>
        /// 機種名称取得コマンドのコマンド定義データを取得する
        /// </summary>
        /// <returns>機種名称取得コマンドのコマンド定義データ</returns>
        public CommandDefinition GetModelNameMisCommand()
        {
            return CommandDefinitionManager
                .Instance
                .CommandList
                .List
                .Find(item => item.Id == CommandId.GetModelNameMis); 
        }

        /// <summary>
        /// シリアル番号取得コマンドのコマンド定義データを取得する
        /// </summary>
        /// <returns>シリアル番号取得コマンドのコマンド定義データ</returns>
        public CommandDefinition GetSerialNumberCommand()
        {
            return CommandDefinitionManager
                .Instance
                .CommandList
                .List
                .Find(item => item.Id == CommandId.GetSerialNo);
        }

        /// <summary>
        /// パワーリセットコマンドのコマンド定義データを取得する
        /// </summary>
        /// <returns>パワーリセットのコマンド定義データ</returns>
        public CommandDefinition GetResetPowerCommand()
        {
            return CommandDefinitionManager
                .Instance
                .CommandList
                .List
                .Find(item => item.Id == CommandId.ResetPower);
        }

        /// <summary>
        /// メーカー名取得コマンドのコマンド定義データを取得する
        /// </summary>
        /// <returns>メーカー名取得コマンドのコマンド定義データ</returns>
        public CommandDefinition GetManufacturerCommand()
        {
            return CommandDefinitionManager
                .Instance
                .CommandList
                .List
                .Find(item => item.Id == CommandId.GetManufacturer);
        }

        /// <summary>
        /// CommandIdからコマンド定義データを返す
        /// </summary>
        /// <param name="commandId">コマンドID</param>
        public CommandDefinition GetCommandByCommandId(CommandId commandId)
        {
            return CommandDefinitionManager
                .Instance
                .CommandList
                .List
                .Find(item => item.Id == commandId);
        }

        /// <summary>
        /// Only the in-memory list is searched, with no master or PJLink fallback: NILL for an
        /// empty name, UNUSABLE when not found, DEFINED otherwise. isFp is true only when the
        /// result is DEFINED and the model's category is a flat panel.
        /// </summary>
        public ModelDefinitionType GetModelType(string modelName, out bool isFp)
        {
            isFp = false;

            if (string.IsNullOrEmpty(modelName))
            { return ModelDefinitionType.NILL; }

            // 機種情報取得
            var modelData = ModelInfoList.ModelInfos.Find(item => (item.ModelName == modelName));

            if (modelData == null)
            { return ModelDefinitionType.UNUSABLE; }

            isFp = modelData.Category.IsFlatPanel;
            return ModelDefinitionType.DEFINED;
        }

        /// <summary>
        /// 機器の情報を生成する
        /// </summary>
        /// <param name="ipAddr">機器のIPアドレス</param>
        /// <param name="user">機器のユーザ名</param>
        /// <param name="password">機器のパスワード</param>
        /// <param name="pjlink_password">機器のPJLINKパスワード</param>
        /// <param name="modelName">機器のモデル名</param>
        /// <returns>機器の情報</returns>
        public DeviceInfoBase CreateDeviceInfo(
            string ipAddr, string user, string password, string pjlink_password, string modelName)
        {
            // modelInfo may be the PJLink fallback, or null when even that is missing; the factory
            // receives it as it is.
            var modelInfo = GetModelInfo(modelName);
            var device = DeviceInfoFactory.CreateDeviceInfo(
                ipAddr, user, password, pjlink_password, modelInfo);

            // The requested name is stored even when a fallback model was used, so the device
            // keeps its own name.
            device.ModelName = modelName;

            setModelInfo(device, modelInfo);

            return device;
        }

        /// <summary>
        /// 機器の情報を生成する
        /// </summary>
        /// <param name="oldInfo">DeviceInfoBase</param>
        /// <returns>機器の情報</returns>
        public DeviceInfoBase CreateDeviceInfo(DeviceInfoBase oldInfo)
        {
            return CreateDeviceInfo(oldInfo, false);
        }

        /// <summary>
        /// 機器の情報を生成する
        /// </summary>
        /// <param name="oldInfo">DeviceInfoBase</param>
        /// <param name="copyProperty">プロパティ情報の引継ぎ</param>
        /// <returns>機器の情報</returns>
        public DeviceInfoBase CreateDeviceInfo(DeviceInfoBase oldInfo, bool copyProperty)
        {
            // Builds a new device from the old one's address, credentials and model name.
            // ChangeInfo copies the other properties over only when copyProperty is set.
            var device = CreateDeviceInfo(
                oldInfo.IpAddress, oldInfo.UserName, oldInfo.Password, oldInfo.PJLinkPassword, oldInfo.ModelName);

            if (copyProperty) { device.ChangeInfo(oldInfo); }

            return device;
        }

        /// <summary>
        /// モデル情報を設定する
        /// </summary>
        /// <param name="device">機器の情報</param>
        public void SetModelInfo(DeviceInfoBase device)
        {
            if (device == null) { return; }

            setModelInfo(device, GetModelInfo(device.ModelName));
        }

        /// <summary>
        /// モデル情報を再設定する
        /// </summary>
        /// <param name="device"></param>
        public void RefreshModelInfo(DeviceInfoBase device)
        {
            if (device == null) { return; }

            // InternalDataを再設定するため値を退避
            var cloneInternalData = new List<ProjectorInternalData>(device.InternalDataList);

            // モデル情報を更新
            setModelInfo(device, GetModelInfo(device.ModelName));

            // 退避中の値を戻す
            device.CopyInternalData(cloneInternalData);
        }

        private void setModelInfo(DeviceInfoBase device, ModelInfo modelInfo)
        {
            // The existing list object is cleared and refilled instead of being replaced, so code
            // that holds a reference to it sees the new entries.
            device.ModelInformation = modelInfo;
            device.InternalDataList.Clear();
            device.InternalDataList.AddRange(InternalDataFactory.CreateInternalDataList(modelInfo));
        }

        #endregion

        #region FORMAT

        public static void WriteLoadErrorLog(string file, List<ErrorId> errorList)
        {
            // Builds one multi-line message with each ErrorId indented on its own line. It is
            // always logged under NO_DEFINITION_FILE, whatever the actual errors are.
            var msg = string.Format("Failed to load Definition-Set file [{0}]\n\n", file);
            msg += "Errors:\n";
            foreach (var item in errorList)
            {
                msg += "  " + item + "\n";
            }
            Logger.Instance.WriteErrorTrace(msg, ErrorId.NO_DEFINITION_FILE);
        }

        public static void WriteLoadLog(DefinitionSet set)
        {
            // Logs the set's ID, version and entry counts. {0, 5} right-aligns each count in five
            // characters, so 42 becomes "   42". Any exception, such as a null list, is swallowed
            // so that logging cannot stop a load.
            try {
                var sb = new StringBuilder();

                sb.AppendFormat("Load Definition-Set file [{0}]\r\n", set.FilePath);
                sb.AppendLine();

                sb.AppendFormat("  DefinitionSet : (ID={0} / Version={1})\r\n", set.Id, set.Version);
                sb.AppendFormat("   - {0, 5} models \r\n", set.ModelInfoList.ModelInfos.Count);

                sb.AppendFormat("   - {0, 5} internal-datas\r\n", set.ModelInfoList.InternalDataDefinitionLists.Count);
                sb.AppendFormat("   - {0, 5} parts\r\n", set.ModelInfoList.PartsDefinitionLists.Count);
                sb.AppendFormat("   - {0, 5} selfdiag-bits\r\n", set.ModelInfoList.SelfCheckBitDefinitionLists.Count);

                sb.AppendFormat("   - {0, 5} detail-messages\r\n", set.DetailMessageList.List.Count);
                sb.AppendFormat("   - {0, 5} proc-messages\r\n", set.ProcedureMessageList.List.Count);
                sb.AppendFormat("   - {0, 5} parts-names\r\n", set.PartsNameList.List.Count);

                Logger.Instance.WriteInfoTrace(sb.ToString());
            }
            catch { }
        }

        #endregion

        #region MESSAGE DEFIMITION

        /// <summary>
        /// メッセージIDに対して、フラットパネル用のプレフィックスを付与する
        /// </summary>
        /// <param name="messageId">メッセージID</param>
        /// <param name="isFp">フラットパネルの場合はtrue、そうでない場合はfalse</param>
        /// <returns></returns>
        public string GetMessageId(string messageId, bool isFp)
        {
            // Plain concatenation: with isFp true, "M01" becomes FP_SET_ID followed by "M01";
            // otherwise the ID is returned unchanged.
            return (isFp)? FP_SET_ID + messageId : messageId;
        }

        /// <summary>
        /// 詳細メッセージを取得する
        /// </summary>
        /// <param name="messageId">メッセージID</param>
        /// <returns>メッセージ文字列</returns>
        public string GetDetailMessage(string messageId)
        {
            // Looks the ID up in the loaded set's list, or in an empty list when nothing is
            // loaded.
            return DetailMessageList.GetMessage(messageId);
        }

        /// <summary>
        /// 手順メッセージを取得する
        /// </summary>
        /// <param name="messageId">メッセージID</param>
        /// <returns>メッセージ文字列</returns>
        public string GetProcedureMessage(string messageId)
        {
            return ProcedureMessageList.GetMessage(messageId);
        }

        /// <summary>
        /// パーツ名を取得する
        /// </summary>
        /// <param name="partsId">メッセージID</param>
        /// <returns>メッセージ文字列</returns>
        public string GetPartsName(string partsId)
        {
            return PartsNameList.GetMessage(partsId);
        }

        #endregion

        #region PRIVATE

        private ErrorId loadUPDVersion(
            string rootFolder, LanguageKind lang,
            out Version updVersion, out List<DefinitionSetManager> managerList)
        {
            // updVersion stays null unless every usable file agrees on one version.
            updVersion = null;
            managerList = new List<DefinitionSetManager>();

            var files = Directory.GetFiles(rootFolder, "*.def");
            foreach (var item in files)
            {
                // ファイルの読込み
                DefinitionSetManager manager = new DefinitionSetManager(item, lang);
                // Only version information is read here. Files that fail are logged and left out,
                // so one bad file does not stop the others.
                var load_ret = manager.LoadVersion(true);
                if (load_ret != ErrorId.NO_ERROR)
                {
                    WriteLoadErrorLog(item, new List<ErrorId> { load_ret });
                    continue;
                }

                // For a repeated set ID, the higher version wins and the replaced manager's
                // temporary folder is deleted. For example, A 1.0.2 followed by A 1.0.3 keeps
                // 1.0.3; an equal or lower version is dropped.
                var find = managerList.Find(mng => mng.DefinitionSet.Id.Equals(manager.DefinitionSet.Id));

                if (find == null)
                {
                    managerList.Add(manager);
                }
                else if (find.DefinitionSet.Version < manager.DefinitionSet.Version)
                {
                    managerList.Remove(find);
                    managerList.Add(manager);

                    // 差し替えられたファイルの場合は削除する
                    find.DeleteTempFolder();
                }
            }

            // ファイルの登録数が０の場合
            if (managerList.Count == 0)
            {
                Logger.Instance.WriteErrorTrace(
                    "No Definition Set File.", ErrorId.NO_DEFINITION_FILE);
                return ErrorId.NO_DEFINITION_FILE;
            }

            // バージョン合わせ
            DefinitionSet basicSet = managerList[0].DefinitionSet;
            // Every kept set must have exactly the same version. For example, A 1.0.3 with B 1.0.2
            // returns INCOMPLETE_DEFINITION_SET, and Load stops.
            if (!managerList.TrueForAll(item => item.DefinitionSet.Version == basicSet.Version))
            {
                return ErrorId.INCOMPLETE_DEFINITION_SET;
            }

            updVersion = basicSet.Version;
            return ErrorId.NO_ERROR;
        }

        private ErrorId loadUPDDefinitions(
            string rootFolder, List<DefinitionSetManager> managerList)
        {
            // The first set that loads without errors becomes the base and takes the master ID and
            // path. Later sets are merged into it; failed ones are logged and skipped, so the
            // result may cover only some of the files.
            _definitionSet = null;

            var masterFile = Path.Combine(rootFolder, MASTER_FILE_NAME);

            // ファイルの読込み
            foreach (var manager in managerList)
            {
                var errorList = manager.Load(false);
                if (0 < errorList.Count)
                {
                    WriteLoadErrorLog(manager.DefinitionSet.FilePath, errorList);
                }
                else
                {
                    WriteLoadLog(manager.DefinitionSet);

                    if (_definitionSet == null)
                    {
                        _definitionSet = manager.DefinitionSet;
                        _definitionSet.Id = MASTER_ID;
                        _definitionSet.FilePath = masterFile;
                    }
                    else
                    {
                        _definitionSet.Merge(manager.DefinitionSet);
                    }
                }
            }

            // When no file loads cleanly, the set stays null and the caller gets
            // NO_DEFINITION_FILE. IsSaved is not set here, but Load saves with force anyway.
            if (_definitionSet == null)
            {
                Logger.Instance.WriteErrorTrace("No Definition Set File.", ErrorId.NO_DEFINITION_FILE);
                return ErrorId.NO_DEFINITION_FILE;
            }

            return ErrorId.NO_ERROR;
        }

        #endregion
    }
}
