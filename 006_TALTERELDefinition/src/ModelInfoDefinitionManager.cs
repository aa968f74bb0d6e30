/*
 * Loads the per-model definition files of one definition set from a root folder and merges them
 * into one ModelInfoList, and copies the entries for chosen models from a source folder to a
 * destination folder. Load runs the threshold-condition, self-check-bit, parts, internal-data,
 * category, response-code and error-info loaders in that order and collects their error ids
 * without stopping. Each loader hands a file or a folder's files to its parser, then finds or
 * creates the ModelInfo by model name and sets one property on it. Conditions must load before
 * parts, and parts before internal data, because each later parser receives the earlier result
 * from a field. Extract calls the parsers' Extract methods in a different order and returns at the
 * first error.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    /// <summary>
    /// One instance keeps its state across calls: Load never clears ModelInfoList, so loading again
    /// on the same instance overwrites properties of models already present and adds models that
    /// are new.
    /// </summary>
    internal class ModelInfoDefinitionManager
    {
        /// <summary>
        /// The folder constants are read with Directory.GetFiles, so every file in such a folder
        /// goes to one parser; the .csv constants name single files directly under the root.
        /// </summary>
        private const string DEFAULT_SELFCHECKBIT_DEFINITION_FOLDER = "SelfCheckBitDefinition";
        private const string DEFAULT_INTERNALDATA_DEFINITION_FILE = "InternalDataDefinition.csv";
        private const string DEFAULT_PARTS_DEFINITION_FILE = "PartsDefinition.csv";
        private const string DEFAULT_THRESHOLD_CONDITIONS_DEF_FOLDER = "ThresholdConditions";
        private const string DEFAULT_CATEGORY_DEFINITION_FILE = "PjIconDefinition.csv";
        private const string DEFAULT_RESPONSE_DEFINITION_FOLDER = "ResponseCode";
        private const string DEFAULT_ERRORINFO_DEFINITION_FOLDER = "ErrorInfoDefinition";

        #region 変数/アクセサ

        /// <summary>定義セットID</summary>
        private string _definitionSetId = string.Empty;

        /// <summary>暗号化済み</summary>
        private bool _useCrypt = false;

        /// <summary>テストモード</summary>
        private bool _isTest = false;

        /// <summary>オペレータの言語種別</summary>
        private LanguageKind _lang = LanguageKind.Japanese;

        /// <summary>機種情報定義</summary>
        private ModelInfoList _modelInfoDefinition = new ModelInfoList();

        /// <summary>Parts定義</summary>
        private Dictionary<string, PartsDefinitionList> _partsDeflist = new Dictionary<string, PartsDefinitionList>();

        /// <summary>Condition定義リスト</summary>
        private List<Conditions> _definedConditions = new List<Conditions>();

        /// <summary>
        /// 機種情報定義を取得する。
        /// </summary>
        public ModelInfoList ModelInfoList
        {
            // Load never replaces this field; it only adds models to it and sets their properties
            // and set-wide lists.
            get { return _modelInfoDefinition; }
        }

        #endregion 変数/アクセサ

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setId">定義セットID</param>
        /// <param name="useCrypt">暗号化処理利用</param>
        /// <param name="isTest">テストモード</param>
        /// <param name="lang">オペレータの言語種別</param>
        public ModelInfoDefinitionManager(string setId, bool useCrypt, bool isTest, LanguageKind lang)
        {
            // These settings are stored once and passed unchanged to every parser; _lang only
            // chooses the response-code culture outside test mode.
            _definitionSetId = setId;
            _useCrypt        = useCrypt;
            _isTest          = isTest;
            _lang            = lang;
        }

        #endregion コンストラクタ

        #region パブリック メソッド

        /// <summary>
        /// ルートパスにある機種情報定義ファイルをロードする。
        /// </summary>
        /// <param name="rootFolder">定義セットのルートフォルダ</param>
        /// <returns>ロード時に発生したエラーIDのリスト（成功時は空）</returns>
        public List<ErrorId> Load(string rootFolder)
        {
            // The initial value is overwritten by the first loader before it is ever read.
            ErrorId        result = ErrorId.INTERNAL_ERROR;
            List<ErrorId> results = new List<ErrorId>();

            // Conditionの定義を取得
            result = loadConditionalDefinition(rootFolder);
            // Conditions come first because loadPartsDefinition hands _definedConditions to its
            // parser; on failure the field keeps its earlier value, an empty list on a fresh
            // instance.
            if (result != ErrorId.NONE)
            {
                results.Add(result);
            }

            // セルフチェックビットの定義を取得
            result = loadSelfCheckBitDefinition(rootFolder);
            if (result != ErrorId.NONE)
            {
                results.Add(result);
            }

            // 部品の定義を取得
            result = loadPartsDefinition(rootFolder);
            // Parts must load before internal data, whose parser receives _partsDeflist; a failure
            // here leaves that dictionary with its earlier contents.
            if (result != ErrorId.NONE)
            {
                results.Add(result);
            }

            // 内部データの情報を取得
            result = loadInternalDataDefinition(rootFolder);
            if (result != ErrorId.NONE)
            {
                results.Add(result);
            }

            // スタッド画像の定義を取得
            result = loadCategoryDefinition(rootFolder);
            if (result != ErrorId.NONE)
            {
                results.Add(result);
            }

            // 応答コードの情報を取得
            results.AddRange(loadResponseCodeDefinition(rootFolder));

            // エラー情報の定義を取得
            result = loadErrorInfoDefinition(rootFolder);
            // Error info still loads when response codes failed; every step runs whatever the
            // earlier ones returned, so the returned list holds all failures, and response codes
            // may add several ids in test mode.
            if (result != ErrorId.NONE)
            {
                results.Add(result);
            }

            return results;
        }

        /// <summary>
        /// ルートパスからdstFolderに機種情報を定義の分類情報を展開する
        /// </summary>
        /// <param name="srcFolder">サブフォルダ検索対象フォルダ</param>
        /// <param name="dstFolder">機種定義展開先フォルダ</param>
        /// <param name="modelInfoList">全定義</param>
        /// <param name="targetModels">対象機種</param>
        /// <returns>成否（成功：True、失敗：False）</returns>
        public ErrorId Extract(string srcFolder, string dstFolder, ModelInfoList modelInfoList, List<string> targetModels)
        {
            // Unlike Load, the first failing step ends the method, and whatever earlier steps
            // already wrote under dstFolder stays there.
            ErrorId result = ErrorId.NONE;
            // PJ/IconMapの情報を取得
            result = extractCategoryDefinition(srcFolder, dstFolder, targetModels);
            if (result != ErrorId.NONE)
            {
                return result;
            }

            // 内部データの情報を取得
            result = extractInternalDataDefinition(srcFolder, dstFolder, targetModels);
            // The internal-data step uses whatever _partsDeflist the last Load stored, an empty
            // dictionary on an instance that has never loaded parts.
            if (result != ErrorId.NONE)
            {
                return result;
            }

            // 部品の定義を取得
            result = extractPartsDefinition(srcFolder, dstFolder, targetModels);
            if (result != ErrorId.NONE)
            {
                return result;
            }

            // セルフチェックビットの定義を取得
            result = extractSelfCheckBitDefinition(srcFolder, dstFolder, targetModels);
            if (result != ErrorId.NONE)
            {
                return result;
            }

            // エラー情報の定義を取得
            result = extractErrorInfoDefinition(srcFolder, dstFolder, targetModels);
            if (result != ErrorId.NONE)
            {
                return result;
            }

            // 応答コードの情報を取得
            result = extractResponseCodeDefinition(srcFolder, dstFolder, targetModels);
            if (result != ErrorId.NONE)
            {
                return result;
            }

            // Conditionの定義を取得
            result = extractConditionalDefinition(srcFolder, dstFolder, modelInfoList, targetModels);
            // Conditions are extracted last and from the modelInfoList argument rather than this
            // instance's data, so the caller's parts definitions decide which conditions are
            // copied.
            if (result != ErrorId.NONE)
            {
                return result;
            }

            return ErrorId.NONE;
        }
        #endregion パブリック メソッド

        #region プライベート メソッド

        private ErrorId loadConditionalDefinition(string rootFolder)
        {
            // Every file in rootFolder\ThresholdConditions goes to one parser; a missing folder
            // makes Directory.GetFiles throw, which is logged and reported as INTERNAL_ERROR
            // rather than CONDITIONAL_DEFINITION_ERROR.
            string subFolder = Path.Combine(rootFolder, DEFAULT_THRESHOLD_CONDITIONS_DEF_FOLDER);
            try
            {
                var definitionFiles = Directory.GetFiles(subFolder);

                ConditionsDefinitionParser conditionalDefinitionParser =
                    new ConditionsDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);

                if (!conditionalDefinitionParser.Load())
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Error, ErrorId.CONDITIONAL_DEFINITION_ERROR,
                        string.Format("Failed to load Threshold Conditions Definition files ({0})", subFolder));
                    return ErrorId.CONDITIONAL_DEFINITION_ERROR;
                }

                // Replaced only on success, so after a failed load the parts parser still sees the
                // previous conditions.
                _definedConditions = conditionalDefinitionParser.DefinitionList;

                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }

        private ErrorId extractConditionalDefinition(string srcFolder, string dstFolder, ModelInfoList modelInfoList, List<string> targetModels)
        {
            // Collects the ids of threshold conditions referred to by upper-limit parts of the
            // target models, then has the parser copy only those into
            // dstFolder\ThresholdConditions.
            try
            {
                // PJモデル情報を取得する
                List<string> conditionalIds = new List<string>();
                foreach (string model in targetModels)
                {
                    // A model absent from modelInfoList, or whose PartsDefinitionId matches no
                    // parts list, contributes nothing and is skipped without an error.
                    ModelInfo modelInfo = modelInfoList.ModelInfos.Find(item => model.Equals(item.ModelName));
                    if (modelInfo == null)
                    {
                        continue;
                    }
                    PartsDefinitionList partsDefList = modelInfoList.PartsDefinitionLists.Find(item => item.Id == modelInfo.PartsDefinitionId);
                    if (partsDefList == null)
                    {
                        continue;
                    }

                    foreach (PartsDefinition partsDef in partsDefList.List)
                    {
                        if (partsDef is UpperLimitPartsDefinition)
                        {
                            UpperLimitPartsDefinition upperLimitPartsDefinition = (UpperLimitPartsDefinition)partsDef;
                            // Only UpperLimitPartsDefinition entries carry conditions, and ids
                            // stay unique across models. Example: models A and B both pointing at
                            // condition C1, with B also at C2, give [C1, C2].
                            if (upperLimitPartsDefinition.ThresholdConditions != null && !conditionalIds.Contains(upperLimitPartsDefinition.ThresholdConditions.Id))
                            {
                                conditionalIds.Add(upperLimitPartsDefinition.ThresholdConditions.Id);
                            }
                        }
                    }

                }

                srcFolder = Path.Combine(srcFolder, DEFAULT_THRESHOLD_CONDITIONS_DEF_FOLDER);
                // The parser is given the whole source folder; selection by id happens inside its
                // Extract.
                var definitionFiles = Directory.GetFiles(srcFolder);

                dstFolder = Path.Combine(dstFolder, DEFAULT_THRESHOLD_CONDITIONS_DEF_FOLDER);
                // The destination subfolder is created even when conditionalIds is empty;
                // CreateDirectory does nothing if it already exists.
                Directory.CreateDirectory(dstFolder);

                ConditionsDefinitionParser conditionalDefinitionParser =
                    new ConditionsDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);

                if (!conditionalDefinitionParser.Extract(conditionalIds, dstFolder))
                {
                    return ErrorId.CONDITIONAL_DEFINITION_ERROR;
                }

                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }

        private ErrorId loadSelfCheckBitDefinition(string rootFolder)
        {
            Dictionary<string, SelfCheckBitDefinitionList> infoList;
            ErrorId ret = loadSelfCheckBitDefinitionFile(rootFolder, out infoList);

            if (ret != ErrorId.NONE)
            {
                return ret;
            }

            // Merging by model name: a model not yet in ModelInfos gets a new entry, so a model
            // named only in this definition still appears in the result.
            foreach (var model in infoList.Keys)
            {
                // 機種情報定義にセルフチェックビット定義の情報を設定する
                ModelInfo modelInfo = _modelInfoDefinition.ModelInfos.Find(item => item.ModelName == model);

                if (modelInfo == null)
                {
                    modelInfo = new ModelInfo();
                    modelInfo.ModelName = model;
                    _modelInfoDefinition.ModelInfos.Add(modelInfo);
                }

                modelInfo.SelfCheckBitInfo = infoList[model];
            }
            // Distinct collapses values that are equal by their type's equality, so a list shared
            // by several models is stored once; the set-wide list is replaced on every successful
            // load.
            _modelInfoDefinition.SelfCheckBitDefinitionLists = infoList.Values.Distinct().ToList();

            return ErrorId.NONE;
        }

        private ErrorId loadSelfCheckBitDefinitionFile(string rootFolder, out Dictionary<string, SelfCheckBitDefinitionList> infoList)
        {
            // Stays null unless the parser loads, so callers must check the returned id before
            // touching infoList.
            infoList = null;
            string subFolder = Path.Combine(rootFolder, DEFAULT_SELFCHECKBIT_DEFINITION_FOLDER);
            try
            {
                // A missing folder throws here, is logged, and ends as INTERNAL_ERROR.
                var definitionFiles = Directory.GetFiles(subFolder);

                SelfCheckBitDefinitionParser selfCheckBitDefinition =
                    new SelfCheckBitDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);

                if (!selfCheckBitDefinition.Load())
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Error, ErrorId.SELFCHEKBIT_DEFINITION_ERROR,
                        string.Format("Failed to load Sefcheckbit Definition files ({0})", subFolder));
                    return ErrorId.SELFCHEKBIT_DEFINITION_ERROR;
                }
                infoList = selfCheckBitDefinition.DefinitionList;
                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }

        private ErrorId extractSelfCheckBitDefinition(string srcFolder, string dstFolder, List<string> targetModels)
        {
            try
            {
                // Reads every file in srcFolder\SelfCheckBitDefinition and lets the parser write
                // the entries for targetModels into the same-named subfolder of dstFolder, which
                // is created first.
                srcFolder = Path.Combine(srcFolder, DEFAULT_SELFCHECKBIT_DEFINITION_FOLDER);
                var definitionFiles = Directory.GetFiles(srcFolder);

                dstFolder = Path.Combine(dstFolder, DEFAULT_SELFCHECKBIT_DEFINITION_FOLDER);
                Directory.CreateDirectory(dstFolder);

                SelfCheckBitDefinitionParser selfCheckBitDefinition =
                    new SelfCheckBitDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);

                if (!selfCheckBitDefinition.Extract(targetModels, dstFolder))
                {
                    return ErrorId.SELFCHEKBIT_DEFINITION_ERROR;
                }

                return ErrorId.NONE;

            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }

        /// <summary>
        /// 部品の定義を取得する
        /// </summary>
        /// <param name="rootFolder">定義セットのルートフォルダ</param>
        /// <returns>成否（成功：True、失敗：False）</returns>
        private ErrorId loadPartsDefinition(string rootFolder)
        {
            // Unlike the folder-based loaders there is no try/catch here, so an exception from the
            // parser propagates out of Load and skips the remaining steps.
            string definitionFile = Path.Combine(rootFolder, DEFAULT_PARTS_DEFINITION_FILE);
            // _definedConditions is filled by loadConditionalDefinition, which must run before
            // this call.
            PartsInfoDefinitionParser partsInfoDefinition = new PartsInfoDefinitionParser(definitionFile, _definitionSetId, _useCrypt, _isTest, _definedConditions);
            if (!partsInfoDefinition.Load())
            {
                Logger.Instance.WriteTrace(EventLogEntryType.Error, ErrorId.PARTS_DEFINITION_ERROR,
                    string.Format("Failed to load Parts Definition file ({0})", definitionFile));
                return ErrorId.PARTS_DEFINITION_ERROR;
            }
            // Kept in a field because both the internal-data loader and its extractor pass it to
            // their parser.
            _partsDeflist = partsInfoDefinition.DefinitionList;
            foreach (var model in _partsDeflist.Keys)
            {
                // 機種情報定義に部品定義の情報を設定する
                ModelInfo modelInfo = _modelInfoDefinition.ModelInfos.Find(item => item.ModelName == model);

                if (modelInfo == null)
                {
                    modelInfo = new ModelInfo();
                    modelInfo.ModelName = model;
                    _modelInfoDefinition.ModelInfos.Add(modelInfo);
                }

                modelInfo.Parts = _partsDeflist[model];
            }
            // This set-wide list is what extractConditionalDefinition searches by Id when this
            // ModelInfoList is passed back into Extract.
            _modelInfoDefinition.PartsDefinitionLists = _partsDeflist.Values.Distinct().ToList();

            return ErrorId.NONE;
        }

        /// <summary>
        /// 部品の定義を取得する
        /// </summary>
        /// <param name="srcFolder">サブフォルダ検索対象フォルダ</param>
        /// <param name="dstFolder">機種定義展開先フォルダ</param>
        /// <param name="targetModels">検索対象機種</param>
        /// <returns>成否（成功：True、失敗：False）</returns>
        private ErrorId extractPartsDefinition(string srcFolder, string dstFolder, List<string> targetModels)
        {
            // No conditions are passed, and the parser gets dstFolder itself rather than a
            // subfolder because the definition is a single file; without a try/catch, parser
            // exceptions reach Extract's caller.
            PartsInfoDefinitionParser partsInfoDefinition = new PartsInfoDefinitionParser(Path.Combine(srcFolder, DEFAULT_PARTS_DEFINITION_FILE), _definitionSetId, _useCrypt, _isTest, null);
            if (!partsInfoDefinition.Extract(targetModels, dstFolder))
            {
                return ErrorId.PARTS_DEFINITION_ERROR;
            }
            return ErrorId.NONE;
        }

        /// <summary>
        /// 内部データの情報を取得する
        /// </summary>
        /// <param name="rootFolder">定義セットのルートフォルダ</param>
        /// <returns>成否（成功：True、失敗：False）</returns>
        private ErrorId loadInternalDataDefinition(string rootFolder)
        {
            // In test mode no command list is passed, so CommandDefinitionManager is not
            // consulted; the parser also receives the parts dictionary built by
            // loadPartsDefinition.
            InternalDataDefinitionParser partsInfoDefinition =
                new InternalDataDefinitionParser
                (Path.Combine(rootFolder, DEFAULT_INTERNALDATA_DEFINITION_FILE), _definitionSetId, _useCrypt, _isTest,
                _isTest ? null : CommandDefinitionManager.Instance.CommandList,
                _partsDeflist);

            // A failure returns without writing a trace, unlike the parts and folder-based
            // loaders.
            if (!partsInfoDefinition.Load())
            {
                return ErrorId.INTERNAL_DEFINITION_ERROR;
            }

            // 機種情報定義に内部データの情報を設定する
            Dictionary<string, InternalDataDefinitionList> infoList = partsInfoDefinition.DefinitionList;
            foreach (var model in infoList.Keys)
            {
                // 機種情報定義に内部データ定義の情報を設定する
                ModelInfo modelInfo = _modelInfoDefinition.ModelInfos.Find(item => item.ModelName == model);

                if (modelInfo == null)
                {
                    modelInfo = new ModelInfo();
                    modelInfo.ModelName = model;
                    _modelInfoDefinition.ModelInfos.Add(modelInfo);
                }

                // The checks add entries to the list's inner List in place and return the same
                // list, so the values gathered into InternalDataDefinitionLists below carry those
                // entries too.
                modelInfo.InternalDataList = checkDataDefinitionList(infoList[model]);
            }
            _modelInfoDefinition.InternalDataDefinitionLists = infoList.Values.Distinct().ToList();
            return ErrorId.NONE;
        }

        /// <summary>
        /// 内部データ定義の整合性チェックを行う
        /// チェック項目
        /// 1.形状判定開始コマンドの整合性
        /// 2.機種名取得コマンドの整合性
        /// </summary>
        /// <param name="list">内部データ定義リスト</param>
        /// <returns>チェック後の内部データ定義リスト</returns>
        private InternalDataDefinitionList checkDataDefinitionList(InternalDataDefinitionList list)
        {
            // Order matters: checkModelNameDefinition may add an entry whose PartsDefIdList is
            // null, and the run-time search calls Contains on every entry's list, so running it
            // second could throw NullReferenceException.
            list = checkSetRunTimeDefinition(list);
            list = checkModelNameDefinition(list);

            return list;
        }

        private InternalDataDefinitionList checkSetRunTimeDefinition(InternalDataDefinitionList list)
        {
            // Looks for the first entry tagged with the __SETRUNTIME__ marker; the SHAPEDATA entry
            // is only used to borrow its command.
            InternalDataDefinition runTimeDef = list.List.Find((item) => item.PartsDefIdList.Contains("__SETRUNTIME__"));

            InternalDataDefinition shapeDef = list.List.Find((item) => item.InternalDataId == InternalDataId.SHAPEDATA);

            // Example: no marker entry and a SHAPEDATA entry with command X adds a SHAPEDATA entry
            // with command X and parts [__SETRUNTIME__]; with no SHAPEDATA entry either,
            // APTDEF_SETRUNTIME_V35 is used. An existing marker entry leaves the list unchanged.
            if (runTimeDef == null)
            {
                if (shapeDef == null)
                {
                    list.List.Add(new InternalDataDefinition(InternalDataId.SHAPEDATA, CommandId.APTDEF_SETRUNTIME_V35, new List<string>() { "__SETRUNTIME__", }));
                }
                else
                {
                    list.List.Add(new InternalDataDefinition(InternalDataId.SHAPEDATA, shapeDef.CommandId, new List<string>() { "__SETRUNTIME__", }));
                }
            }

            return list;
        }

        private InternalDataDefinitionList checkModelNameDefinition(InternalDataDefinitionList list)
        {
            // Adds a MODEL_NAME entry with APT_MODEL_NAME_HANDLE_INIT and no parts ids when the
            // definition has none; an existing entry is kept as it is.
            InternalDataDefinition modelDef = list.List.Find((item) => item.InternalDataId == InternalDataId.MODEL_NAME);

            if (modelDef == null)
            {
                list.List.Add(new InternalDataDefinition(InternalDataId.MODEL_NAME, CommandId.APT_MODEL_NAME_HANDLE_INIT, null));
            }

            return list;
        }

        /// <summary>
        /// 内部データの情報を取得する
        /// </summary>
        /// <param name="srcFolder">サブフォルダ検索対象フォルダ</param>
        /// <param name="dstFolder">機種定義展開先フォルダ</param>
        /// <param name="targetModels">検索対象機種</param>
        /// <returns>成否（成功：True、失敗：False）</returns>
        private ErrorId extractInternalDataDefinition(string srcFolder, string dstFolder, List<string> targetModels)
        {
            // No command list is passed even outside test mode, and the parts dictionary is
            // whatever the last Load stored; the parser writes into dstFolder itself.
            InternalDataDefinitionParser partsInfoDefinition =
                new InternalDataDefinitionParser
                (Path.Combine(srcFolder, DEFAULT_INTERNALDATA_DEFINITION_FILE), _definitionSetId, _useCrypt, _isTest, null, _partsDeflist);
            if (!partsInfoDefinition.Extract(targetModels, dstFolder))
            {
                return ErrorId.INTERNAL_DEFINITION_ERROR;
            }
            return ErrorId.NONE;
        }

        /// <summary>
        /// 分類情報を取得する
        /// </summary>
        /// <param name="rootFolder">定義セットのルートフォルダ</param>
        /// <returns>成否（成功：True、失敗：False）</returns>
        private ErrorId loadCategoryDefinition(string rootFolder)
        {
            // Single-file loader with neither try/catch nor trace; a false from the parser becomes
            // CATEGORY_DEFINITION_ERROR.
            CategoryDefinitionParser partsInfoDefinition =
                new CategoryDefinitionParser(Path.Combine(rootFolder, DEFAULT_CATEGORY_DEFINITION_FILE), _definitionSetId, _useCrypt, _isTest);
            if (!partsInfoDefinition.Load())
            {
                return ErrorId.CATEGORY_DEFINITION_ERROR;
            }

            // 機種情報定義に分類情報を設定する
            Dictionary<string, Category> infoList = partsInfoDefinition.DefinitionList;
            foreach (var model in infoList.Keys)
            {
                // 機種情報定義に分類定義の情報を設定する
                ModelInfo modelInfo = _modelInfoDefinition.ModelInfos.Find(item => item.ModelName == model);

                if (modelInfo == null)
                {
                    modelInfo = new ModelInfo();
                    modelInfo.ModelName = model;
                    _modelInfoDefinition.ModelInfos.Add(modelInfo);
                }

                // Unlike the other loaders, no set-wide list is stored for categories; only each
                // model's Category is set.
                modelInfo.Category = infoList[model];
            }
            return ErrorId.NONE;
        }

        /// <summary>
        /// 分類情報を取得する
        /// </summary>
        /// <param name="srcFolder">サブフォルダ検索対象フォルダ</param>
        /// <param name="dstFolder">機種定義展開先フォルダ</param>
        /// <param name="targetModels">検索対象機種</param>
        /// <returns>成否（成功：True、失敗：False）</returns>
        private ErrorId extractCategoryDefinition(string srcFolder, string dstFolder, List<string> targetModels)
        {
            CategoryDefinitionParser partsInfoDefinition =
                new CategoryDefinitionParser(Path.Combine(srcFolder, DEFAULT_CATEGORY_DEFINITION_FILE), _definitionSetId, _useCrypt, _isTest);
            // This runs first in Extract, so its failure stops Extract before any other definition
            // is copied.
            if (!partsInfoDefinition.Extract(targetModels, dstFolder))
            {
                return ErrorId.CATEGORY_DEFINITION_ERROR;
            }
            return ErrorId.NONE;
        }

        /// <summary>
        /// 応答コードの情報を取得する。
        /// </summary>
        /// <param name="rootFolder">定義セットのルートフォルダ</param>
        /// <returns>ロード時に発生したエラーIDのリスト（成功時は空）</returns>
        private List<ErrorId> loadResponseCodeDefinition(string rootFolder)
        {
            // In test mode, every language except Undefined is loaded so all response codes are
            // available. Each language pass overwrites ResponseCodeList and
            // ResponseCodeDefinitionLists, so the stored values come from the last language in
            // enum order. Errors from all languages are collected.
            if (_isTest)
            {
                // 保守運用ツールの場合、登録されている応答コードを全て取得する。
                List<ErrorId> results = new List<ErrorId>();


                // Enumerates the names and parses each back to a LanguageKind; Undefined is
                // skipped by comparing names.
                foreach (var name in Enum.GetNames(typeof(LanguageKind)))
                {
                    if (!LanguageKind.Undefined.ToString().Equals(name))
                    {
                        results.AddRange(loadResponseCodeDefinition(rootFolder, CommonResourceInfo.LanguageKindToName((LanguageKind)Enum.Parse(typeof(LanguageKind), name))));
                    }
                }

                return results;
            }

            // Outside test mode only the operator's language is loaded.
            return loadResponseCodeDefinition(rootFolder, CommonResourceInfo.LanguageKindToName(_lang));
        }

        /// <summary>
        /// 応答コードの情報を取得する。
        /// </summary>
        /// <param name="rootFolder">定義セットのルートフォルダ</param>
        /// <param name="cultureName">名前付き文化情報</param>
        /// <returns>ロード時に発生したエラーIDのリスト（成功時は空）</returns>
        private List<ErrorId> loadResponseCodeDefinition(string rootFolder, string cultureName)
        {
            Dictionary<string, ResponseCodeDefinitionList> infoList;
            // An error is wrapped in a one-item list so both overloads return the same shape, and
            // ModelInfos is left untouched for this language.
            ErrorId ret = loadResponseCodeDefinition(rootFolder, cultureName, out infoList);

            if (ret != ErrorId.NONE)
            {
                return new List<ErrorId>() { ret };
            }

            foreach (var model in infoList.Keys)
            {
                // 機種情報定義に応答コードの情報を設定する
                ModelInfo modelInfo = _modelInfoDefinition.ModelInfos.Find(item => item.ModelName == model);
                if (modelInfo == null)
                {
                    modelInfo = new ModelInfo();
                    modelInfo.ModelName = model;
                    _modelInfoDefinition.ModelInfos.Add(modelInfo);
                }
                // A later language replaces an earlier one's list for the same model, while a
                // model present only in an earlier language keeps that earlier list.
                modelInfo.ResponseCodeList = infoList[model];
            }
            _modelInfoDefinition.ResponseCodeDefinitionLists = infoList.Values.Distinct().ToList();
            return new List<ErrorId>();
        }

        private ErrorId loadResponseCodeDefinition(string rootFolder, string cultureName, out Dictionary<string, ResponseCodeDefinitionList> infoList)
        {
            infoList = null;

            // Reads rootFolder\<cultureName>\ResponseCode, so every language has its own folder
            // under the root.
            string subFolder = Path.Combine(Path.Combine(rootFolder, cultureName), DEFAULT_RESPONSE_DEFINITION_FOLDER);

            try
            {
                // A missing culture folder throws here, is logged, and becomes INTERNAL_ERROR for
                // that language only.
                var definitionFiles = Directory.GetFiles(subFolder);
                // オペレータの言語種別の情報を取得する。
                ResponseCodeDefinitionParser responseCodeDefinition =
                    new ResponseCodeDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);

                if (!responseCodeDefinition.Load())
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Error, ErrorId.RESPONSE_CODE_DEFINITION_ERROR,
                        string.Format("Failed to load ResponseCode Definition files ({0})", subFolder));
                    return ErrorId.RESPONSE_CODE_DEFINITION_ERROR;
                }
                infoList = responseCodeDefinition.DefinitionList;
                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }

        /// <summary>
        /// Always copies every language except Undefined, whatever the test mode. The first language
        /// that fails stops the loop, and folders already created for earlier languages remain.
        /// </summary>
        private ErrorId extractResponseCodeDefinition(string srcFolder, string dstFolder, List<string> targetModels)
        {
            try
            {
                foreach (var name in Enum.GetNames(typeof(LanguageKind)))
                {
                    if (!LanguageKind.Undefined.ToString().Equals(name))
                    {
                        string cultureName = CommonResourceInfo.LanguageKindToName((LanguageKind)Enum.Parse(typeof(LanguageKind), name));
                        // The source folder is read before this language's destination folders are
                        // created, so a missing source throws, is caught as INTERNAL_ERROR, and
                        // leaves no empty folder for that language.
                        var definitionFiles =
                            Directory.GetFiles(Path.Combine(Path.Combine(srcFolder, cultureName), DEFAULT_RESPONSE_DEFINITION_FOLDER));

                        string cultureDstFolder = Path.Combine(dstFolder, cultureName);
                        // The culture folder and its ResponseCode subfolder are created one after
                        // the other; the parser writes into the inner one.
                        Directory.CreateDirectory(cultureDstFolder);

                        cultureDstFolder = Path.Combine(cultureDstFolder, DEFAULT_RESPONSE_DEFINITION_FOLDER);
                        Directory.CreateDirectory(cultureDstFolder);

                        ResponseCodeDefinitionParser responseCodeDefinition =
                            new ResponseCodeDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);
                        if (!responseCodeDefinition.Extract(targetModels, cultureDstFolder))
                        {
                            return ErrorId.RESPONSE_CODE_DEFINITION_ERROR;
                        }
                    }
                }
                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }
        /// <summary>
        /// Same load-and-merge pattern as the self-check-bit loader, setting ErrorInfoDefinition
        /// per model and the set-wide ErrorInfoDefinitionLists.
        /// </summary>
        private ErrorId loadErrorInfoDefinition(string rootFolder)
        {
            Dictionary<string, ErrorInfoDefinitionList> infoList;
            ErrorId ret = loadErrorInfoDefinitionFile(rootFolder, out infoList);
            if (ret != ErrorId.NONE)
            {
                return ret;
            }

            foreach (var model in infoList.Keys)
            {
                ModelInfo modelInfo =
                    _modelInfoDefinition.ModelInfos.Find(item => item.ModelName == model);

                if (modelInfo == null)
                {
                    modelInfo = new ModelInfo();
                    modelInfo.ModelName = model;
                    _modelInfoDefinition.ModelInfos.Add(modelInfo);
                }

                modelInfo.ErrorInfoDefinition = infoList[model];
            }
            _modelInfoDefinition.ErrorInfoDefinitionLists = infoList.Values.Distinct().ToList();

            return ErrorId.NONE;
        }

        /// <summary>
        /// ErrorInfo定義ファイルを取得する。
        /// </summary>
        /// <param name="rootFolder">定義セットのルートフォルダ</param>
        /// <param name="infoList">取得したErrorInfo定義</param>
        /// <returns>ロードの成否（成功：True、失敗：False）</returns>
        private ErrorId loadErrorInfoDefinitionFile(string rootFolder, out Dictionary<string, ErrorInfoDefinitionList> infoList)
        {
            infoList = null;

            string subFolder = Path.Combine(rootFolder, DEFAULT_ERRORINFO_DEFINITION_FOLDER);

            try
            {
                // Every file in rootFolder\ErrorInfoDefinition is parsed together; a missing
                // folder throws, is logged, and becomes INTERNAL_ERROR.
                var definitionFiles = Directory.GetFiles(subFolder);
                // ErrorInfo定義の情報を取得する。
                ErrorInfoDefinitionParser errorInfoDefinition =
                    new ErrorInfoDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);

                if (!errorInfoDefinition.Load())
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Error, ErrorId.ERROR_INFO_DEFINITION_ERROR,
                        string.Format("Failed to load ErrorInfo Definition files ({0})", subFolder));
                    return ErrorId.ERROR_INFO_DEFINITION_ERROR;
                }
                infoList = errorInfoDefinition.DefinitionList;
                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }

        private ErrorId extractErrorInfoDefinition(string srcFolder, string dstFolder, List<string> targetModels)
        {
            try
            {
                // Copies the entries for targetModels into dstFolder\ErrorInfoDefinition, creating
                // it first; it runs before response codes in Extract, so its failure skips
                // response codes and conditions.
                srcFolder = Path.Combine(srcFolder, DEFAULT_ERRORINFO_DEFINITION_FOLDER);
                var definitionFiles = Directory.GetFiles(srcFolder);

                dstFolder = Path.Combine(dstFolder, DEFAULT_ERRORINFO_DEFINITION_FOLDER);
                Directory.CreateDirectory(dstFolder);

                ErrorInfoDefinitionParser errorInfoDefinition =
                    new ErrorInfoDefinitionParser(definitionFiles, _definitionSetId, _useCrypt, _isTest);

                if (!errorInfoDefinition.Extract(targetModels, dstFolder))
                {
                    return ErrorId.ERROR_INFO_DEFINITION_ERROR;
                }

                return ErrorId.NONE;

            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return ErrorId.INTERNAL_ERROR;
        }

        #endregion プライベート メソッド
    }
}
