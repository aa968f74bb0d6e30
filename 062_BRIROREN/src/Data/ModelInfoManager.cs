/*
 * Keeps model records and bit error-code tables keyed by PJType strings, plus general settings,
 * and stores them in one DES-encrypted UTF-16 XML master file. When the master is missing,
 * Initialize builds it from two key=value text files in the source directory. Otherwise it reads
 * the text header for general settings and then the master. A master that fails to load or carries
 * another assembly version is rebuilt from text. The static Parse methods turn text into lists.
 * putModelInfoDict and putErrCodeInfoDict merge those lists into the dictionaries, keeping the
 * higher InfoVersion per type. SaveXml and LoadXml flatten shared instances through SeriesID and
 * rebuild them the same way.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace BRIROREN.Data
{
    /// <summary>
    /// All instances share the three static lock objects, so merges and master-file writes are
    /// serialized across instances, not per instance. DesKey, DesIV and both directory paths must
    /// be assigned before Initialize, LoadXml or SaveXml are called. Path.Combine throws on a null
    /// path, and a missing key or IV makes every load or save fail.
    /// </summary>
    public class ModelInfoManager
    {
        #region fields...
        /// <summary>
        /// Key=value text read from SourceDirectoryPath. Its lines before the first
        /// PJ_TYPE:/FP_TYPE: header feed the general settings, and each header starts one model
        /// record.
        /// </summary>
        private const string MODEL_INFO_BASE_FILE = "BRIRORENModelInfo8.txt";
        /// <summary>
        /// Error-code text read from SourceDirectoryPath, split into sections by the Projector
        /// Type:/FlatPanel Type: headers. Each section carries an INFO_VERSION and BIT lines.
        /// </summary>
        private const string ERR_CODE_BASE_FILE = "PMTErrCode8.txt";
        /// <summary>
        /// Encrypted master kept in DistinationDirectoryPath. Whether it exists decides which
        /// branch Initialize takes.
        /// </summary>
        private const string MODEL_INFO_MASTER_FILE = "ModelInfoMaster.xml";

        #region field token of text file 'BRIRORENModelInfo.txt'...

        /// <summary>
        /// A line starting with either header opens a new model section. The text after the first
        /// colon becomes PJType, a comma-separated list of type keys such as A,B.
        /// </summary>
        private const string PJ_TYPE = "PJ_TYPE:";
        private const string FP_TYPE = "FP_TYPE:";

        /// <summary>
        /// The keys below are matched exactly against the text left of the first '=' in a line.
        /// INFO_VERSION is also recognised, by StartsWith, in the error-code file.
        /// </summary>
        private const string INFO_VERSION = "INFO_VERSION";
        private const string LAMP_SELECT = "LAMP_SELECT";
        private const string LAMP_OUTPUT = "LAMP_OUTPUT";
        private const string LAMP_OUTPUT_OPTION = "LAMP_OUTPUT_OPTION";
        private const string INTAKE_TEMP = "INTAKE_TEMP";
        private const string INTAKE_TEMP_ERR = "INTAKE_TEMP_ERR";
        private const string EXHAUST_TEMP = "EXHAUST_TEMP";
        private const string EXHAUST_TEMP_ERR = "EXHAUST_TEMP_ERR";
        private const string OPT_TEMP = "OPT_TEMP";
        private const string OPT_TEMP_ERR = "OPT_TEMP_ERR";
        private const string LAMP1_RUNTIME = "LAMP1_RUNTIME";
        private const string LAMP1_RUNTIME_ERR = "LAMP1_RUNTIME_ERR";
        private const string LAMP1_LIFETIME = "LAMP1_LIFETIME";
        private const string LAMP1_LIFETIME_ERR = "LAMP1_LIFETIME_ERR";
        private const string LAMP1_LIFETIME_WARN = "LAMP1_LIFETIME_WARN";
        private const string LAMP2_RUNTIME = "LAMP2_RUNTIME";
        private const string LAMP2_RUNTIME_ERR = "LAMP2_RUNTIME_ERR";
        private const string LAMP2_LIFETIME = "LAMP2_LIFETIME";
        private const string LAMP2_LIFETIME_ERR = "LAMP2_LIFETIME_ERR";
        private const string LAMP2_LIFETIME_WARN = "LAMP2_LIFETIME_WARN";
        private const string LAMP3_RUNTIME = "LAMP3_RUNTIME";
        private const string LAMP3_RUNTIME_ERR = "LAMP3_RUNTIME_ERR";
        private const string LAMP3_LIFETIME = "LAMP3_LIFETIME";
        private const string LAMP3_LIFETIME_ERR = "LAMP3_LIFETIME_ERR";
        private const string LAMP3_LIFETIME_WARN = "LAMP3_LIFETIME_WARN";
        private const string LAMP4_RUNTIME = "LAMP4_RUNTIME";
        private const string LAMP4_RUNTIME_ERR = "LAMP4_RUNTIME_ERR";
        private const string LAMP4_LIFETIME = "LAMP4_LIFETIME";
        private const string LAMP4_LIFETIME_ERR = "LAMP4_LIFETIME_ERR";
        private const string LAMP4_LIFETIME_WARN = "LAMP4_LIFETIME_WARN";
        private const string SET_RUNTIME = "SET_RUNTIME";
        private const string SELFDIAGNOSES = "SELFDIAGNOSES";
        private const string SERIAL_NUMBER = "SERIAL_NUMBER";
        private const string INPUT_SIGNAL = "INPUT_SIGNAL";
        private const string LAMP1_REMAIN = "LAMP1_REMAIN";
        private const string LAMP2_REMAIN = "LAMP2_REMAIN";
        private const string LAMP3_REMAIN = "LAMP3_REMAIN";
        private const string LAMP4_REMAIN = "LAMP4_REMAIN";
        private const string PJ_MODEL_INFO_VER = "PJ_MODEL_INFO_VER";
        private const string CH_CTRL_GROUP_BUTTON_NO = "CH_CTRL_GROUP_BUTTON_NO";
        private const string CH_CTRL_GROUP_DEFINED_NO = "CH_CTRL_GROUP_DEFINED_NO";
        private const string CH_CTRL_BUTTON_NO = "CH_CTRL_BUTTON_NO";
        /// <summary>
        /// Each *_PREFIX key is followed by a decimal suffix that counts from 1, so CH_CTRL_BUTTON3
        /// fills slot 2 of its list.
        /// </summary>
        private const string CH_CTRL_GROUP_BUTTON_PREFIX = "CH_CTRL_GROUP_BUTTON";
        private const string CH_CTRL_GROUP_BUTTON_NUM_PREFIX = "CH_CTRL_GROUP_BUTTON_NUM";
        private const string CH_CTRL_GROUP_SUB_BUTTON_NAME_PREFIX = "CH_CTRL_GROUP_SUB_BUTTON_NAME";
        private const string CH_CTRL_GROUP_DEFINED_NAME_PREFIX = "CH_CTRL_GROUP_DEFINED_NAME";
        private const string CH_CTRL_BUTTON_PREFIX = "CH_CTRL_BUTTON";
        private const string CH_VIRTUAL_INPUT_BUTTON_PREFIX = "CH_VIRTUAL_INPUT_BUTTON";
        private const string DL_BOX_CTRL_BTN_NO = "DL_BOX_CTRL_BTN_NO";
        private const string DL_BOX_CTRL_BTN_PREFIX = "DL_BOX_CTRL_BTN";
        private const string DL_BOX_VL_IN_BTN_PREFIX = "DL_BOX_VL_IN_BTN";
        private const string DL_BOX_PRM_VL_IN_PREFIX = "DL_BOX_PRM_VL_IN";
        private const string MUTE_CTRL_BUTTON1 = "MUTE_CTRL_BUTTON1";
        private const string MUTE_CTRL_BUTTON2 = "MUTE_CTRL_BUTTON2";
        private const string PASS_SUPPORT_LEVEL = "PASS_SUPPORT_LEVEL";
        private const string PASS_SYS_LOG_SETTING = "PASS_SYS_LOG_SETTING";
        private const string PASS_SYS_LOG_START = "PASS_SYS_LOG_START";
        private const string PASS_SYS_LOG_END = "PASS_SYS_LOG_END";
        private const string PASS_LAMP_LOG_SETTING = "PASS_LAMP_LOG_SETTING";
        private const string PASS_LAMP_LOG_START = "PASS_LAMP_LOG_START";
        private const string PASS_LAMP_LOG_END = "PASS_LAMP_LOG_END";
        private const string PASS_ACF_LOG_SETTING = "PASS_ACF_LOG_SETTING";
        private const string PASS_ACF_LOG_START = "PASS_ACF_LOG_START";
        private const string PASS_ACF_LOG_END = "PASS_ACF_LOG_END";
        private const string PASS_BRIGHT_LOG_SETTING = "PASS_BRIGHT_LOG_SETTING";
        private const string PASS_BRIGHT_LOG_START = "PASS_BRIGHT_LOG_START";
        private const string PASS_BRIGHT_LOG_END = "PASS_BRIGHT_LOG_END";
        private const string MODEL_TYPE_NUMBER = "MODEL_TYPE_NUMBER";
        private const string MODEL_TYPE1 = "MODEL_TYPE1";
        private const string LAMP_MODEL1 = "LAMP_MODEL1";
        private const string FILTER_MODEL1 = "FILTER_MODEL1";
        private const string MODEL_TYPE2 = "MODEL_TYPE2";
        private const string LAMP_MODEL2 = "LAMP_MODEL2";
        private const string FILTER_MODEL2 = "FILTER_MODEL2";
        private const string MODEL_TYPE3 = "MODEL_TYPE3";
        private const string LAMP_MODEL3 = "LAMP_MODEL3";
        private const string FILTER_MODEL3 = "FILTER_MODEL3";
        private const string MODEL_TYPE4 = "MODEL_TYPE4";
        private const string LAMP_MODEL4 = "LAMP_MODEL4";
        private const string FILTER_MODEL4 = "FILTER_MODEL4";
        private const string MODEL_TYPE5 = "MODEL_TYPE5";
        private const string LAMP_MODEL5 = "LAMP_MODEL5";
        private const string FILTER_MODEL5 = "FILTER_MODEL5";
        private const string SUB_SOFT_VER = "SUB_SOFT_VER";
        private const string TIME_ZONE = "TIME_ZONE";
        private const string ECO_SUPPORT = "ECO_SUPPORT";
        private const string IMAGE_DIST_SUPPORT = "IMAGE_DISTRIBUTE_SUPPORT";
        /// <summary>
        /// This prefix is matched with StartsWith in putModelItem, not with an anchored regex. Its
        /// suffix must parse as a positive integer, or the whole model parse fails.
        /// </summary>
        private const string CH_PARAM_VIRTUAL_INPUT_PREFIX = "CH_PARAM_VIRTUAL_INPUT";
        private const string MUTE_CMD_BUTTON1 = "MUTE_CMD_BUTTON1";
        private const string MUTE_CMD_BUTTON2 = "MUTE_CMD_BUTTON2";
        private const string BRIGHTNESS_CONTROL = "BRIGHTNESS_CONTROL";
        private const string CC_SETTING = "CC_SETTING";
        private const string PASS_SENSOR_VALUE = "PASS_SENSOR_VALUE";
        private const string PASS_FACTORY_SENSOR_VALUE = "PASS_FACTORY_SENSOR_VALUE";
        private const string PASS_COOLING_CONDITION = "PASS_COOLING_CONDITION";
        private const string PASS_LAMP_SERIAL_NUMBER = "PASS_LAMP_SERIAL_NUMBER";
        private const string PASS_FILTER_SETTING = "PASS_FILTER_SETTING";
        private const string DIGITAL_LINK = "DIGITAL_LINK";
        private const string ELECTRIC_POWER_MONITOR = "ELECTRIC_POWER_MONITOR";
        private const string WIRELESS_SETTING = "WIRELESS_SETTING";
        private const string SIGNAGE_SUPPORT = "SIGNAGE_SUPPORT";
        private const string CATEGORY_STATUS = "CATEGORY_STATUS";
        private const string FAN_TARGET_NUM = "FAN_TARGET_NUM";
        private const string FAN_REGULAR_NUM = "FAN_REGULAR_NUM";
        private const string FAN_WARNING_NUM = "FAN_WARNING_NUM";
        private const string POWER_SAVE_SETTING = "POWER_SAVE_SETTING";
        private const string BOARD_TEMP_NUM = "BOARD_TEMP_NUM";
        private const string BOARD_WARN_TEMP_NUM = "BOARD_WARN_TEMP_NUM";
        private const string EXHAUST_TEMP_NUM = "EXHAUST_TEMP_NUM";
        private const string EXHAUST_WARN_TEMP_NUM = "EXHAUST_WARN_TEMP_NUM";
        private const string INTAKE_TEMP_NUM = "INTAKE_TEMP_NUM";
        private const string INTAKE_WARN_TEMP_NUM = "INTAKE_WARN_TEMP_NUM";
        private const string PANEL_TEMP_NUM = "PANEL_TEMP_NUM";
        private const string PANEL_WARN_TEMP_NUM = "PANEL_WARN_TEMP_NUM";
        private const string INPUT_CHANNEL = "INPUT_CHANNEL";
        private const string CONTENTLIST_SUPPORT = "CONTENT_SUPPORT";
        private const string WEBCONTROL_SUPPORT = "WEBCONTROL_SUPPORT";
        private const string LIGHTID_SUPPORT = "LIGHTID_SUPPORT";
        private const string DISPLAY_RECALL = "DISPLAY_RECALL";
        private const string MIRRORING_SUPPORT = "MIRRORING_SUPPORT";
        private const string INPUT_CH_NUM_EXT = "INPUT_CH_NUM_EXT";
        private const string LOGTOOL_V2_SUPPORT = "LOGTOOL_V2_SUPPORT";
        private const string TELOP_SUPPORT = "TELOP_SUPPORT";
        private const string PREVIEW_SUPPORT = "PREVIEW_SUPPORT";
        private const string VOLTAGE_2_SUPPORT = "VOLTAGE_2_SUPPORT";
        private const string PJLINK2_SETTING = "PJLINK2_SETTING";
        private const string CLONING_SUPPORT = "CLONING_SUPPORT";
        private const string SCREENTRANSFERSUPPORT = "SCREENTRANSFER_SUPPORT";
        #endregion

        #region field token of text file 'PMTErrCode.txt'...
        /// <summary>
        /// Error-code section headers. The text after the first colon holds the type keys in square
        /// brackets, such as [A][B].
        /// </summary>
        private const string PROJECTOR_TYPE = "Projector Type:";
        private const string FLATPANEL_TYPE = "FlatPanel Type:";
        /// <summary>
        /// A bit line starts with BIT followed by BITNUM_LENGTH digits. The description after the
        /// last colon is dropped when it equals ERRCODE_UNDEFINED.
        /// </summary>
        private const string ERRCODE_BIT = "BIT";
        private const string ERRCODE_UNDEFINED = "Undefined";
        private const int BITNUM_LENGTH = 3;
        #endregion

        private string _distinationDirectoryPath;
        private string _sourceDirectoryPath;

        /// <summary>
        /// Maps each type key to its model record. Several keys may point at one instance, which
        /// SaveXml writes only once per SeriesID.
        /// </summary>
        private ThreadSafeDictionary<string, ClsBRIRORENModelInfo> _modelInfoDic = new ThreadSafeDictionary<string, ClsBRIRORENModelInfo>();
        /// <summary>
        /// Maps each type key to its error-code table. Keys sharing an instance are rebuilt as
        /// shared on load.
        /// </summary>
        private ThreadSafeDictionary<string, ClsPMTErrCode> _errCodeDic = new ThreadSafeDictionary<string, ClsPMTErrCode>();
        /// <summary>
        /// General settings taken from the text header and partly overwritten by the master in
        /// loadGeneralFromDataSet. loadTextFiles and loadTextFilesGeneral replace the object itself
        /// through an out argument.
        /// </summary>
        private ClsBRIRORENModelInfoGeneral _generalInfo = new ClsBRIRORENModelInfoGeneral();

        /// <summary>
        /// Key and IV for the DES transform used by both LoadXml and SaveXml. They are set through
        /// the write-only DesKey and DesIV properties, and the same pair must be used for writing
        /// and reading.
        /// </summary>
        private byte[] _desKey;
        private byte[] _desIV;

        /// <summary>
        /// Becomes true when a merge adds at least one dictionary entry. It is cleared after a
        /// successful LoadXml or SaveXml.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Static, so putErrCodeInfoDict calls on any instance exclude each other while they
        /// compute IDs and replace entries. _lockModelInfo does the same for putModelInfoDict, and
        /// _lockObject does it for the file write in SaveXml.
        /// </summary>
        private static object _lockErrCode = new object();
        private static object _lockModelInfo = new object();
        private static object _lockObject = new object();
        #endregion

        #region property...
        /// <summary>
        /// Returns the live object, not a copy. Because loadTextFiles swaps in a new object, a
        /// reference taken before that keeps pointing at the old settings.
        /// </summary>
        public ClsBRIRORENModelInfoGeneral BRIRORENModelGeneral
        {
            get
            {
                return _generalInfo;
            }
        }

        /// <summary>
        /// Folder that holds the master file. It must be set before Initialize, LoadXml or SaveXml.
        /// </summary>
        public string DistinationDirectoryPath
        {
            get { return _distinationDirectoryPath; }
            set { _distinationDirectoryPath = value; }
        }

        /// <summary>
        /// Folder holding the two text files read by Initialize, loadTextFiles and
        /// loadTextFilesGeneral.
        /// </summary>
        public string SourceDirectoryPath
        {
            get { return _sourceDirectoryPath; }
            set { _sourceDirectoryPath = value; }
        }

        public byte[] DesKey
        {
            set { _desKey = value; }
        }

        public byte[] DesIV
        {
            set { _desIV = value; }
        }

        /// <summary>
        /// True after a merge added entries and before the next successful LoadXml or SaveXml.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
        }
        #endregion

        #region static method...
        /// <summary>
        /// テキストファイル 'BRIRORENModelInfo' の内容を解釈する
        /// </summary>
        /// <param name="text">'BRIRORENModelInfo'の全文字列</param>
        /// <param name="info">取得したモデル情報全般リスト</param>
        /// <returns>成否</returns>
        public static bool ParseBRIRORENModelInfoTxtGeneral(string text, out ClsBRIRORENModelInfoGeneral info)
        {
            // Reads only the header before the first section. The result turns false only when an
            // exception escapes putGeneralItem, such as a list index from a suffix of 0 or a
            // suffix too large for int.
            bool result = true;
            StringReader sr = null;
            string line = string.Empty;
            info = new ClsBRIRORENModelInfoGeneral();
            try
            {
                using (sr = new StringReader(text))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Empty lines and lines whose first character is # are skipped.
                        if (!string.IsNullOrEmpty(line) && line.IndexOf("#") != 0)
                        {
                            // The first section header ends the general part, so section lines
                            // never reach putGeneralItem.
                            if (line.IndexOf(PJ_TYPE) == 0 || line.IndexOf(FP_TYPE) == 0)
                            {
                                break;
                            }
                            putGeneralItem(line, info);
                        }
                    }
                }
            }
            catch
            {
                result = false;
            }
            // The version fields are cleared here even on failure. They get values only from the
            // master, in loadGeneralFromDataSet.
            info.ApplicationVersion = string.Empty;
            info.AssemblyVersion = string.Empty;

            return result;
        }

        /// <summary>
        /// テキストファイル 'BRIRORENModelInfo' の内容を解釈する
        /// </summary>
        /// <param name="text">'BRIRORENModelInfo'の全文字列</param>
        /// <param name="brirorenModelList">取得したモデル情報リスト</param>
        /// <returns>成否</returns>
        public static bool ParseBRIRORENModelInfoTxt(string text, out List<ClsBRIRORENModelInfo> brirorenModelList)
        {
            bool result = true;
            StringReader sr = null;
            string line = string.Empty;
            brirorenModelList = new List<ClsBRIRORENModelInfo>();
            try
            {
                using (sr = new StringReader(text))
                {
                    // Holds the section being filled. It is added to the list when the next header
                    // starts or when the input ends, so a header with no item lines still yields a
                    // record.
                    ClsBRIRORENModelInfo brirorenModel = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line) && line.IndexOf("#") != 0)
                        {
                            // Example: PJ_TYPE:A,B opens a record whose PJType is A,B. The
                            // header's own text never reaches putModelItem.
                            if (line.IndexOf(PJ_TYPE) == 0 || line.IndexOf(FP_TYPE) == 0)
                            {
                                if (brirorenModel != null)
                                {
                                    brirorenModelList.Add(brirorenModel);
                                }
                                brirorenModel = new ClsBRIRORENModelInfo();
                                try
                                {
                                    brirorenModel.PJType = line.Substring(line.IndexOf(":") + 1);
                                }
                                catch { }
                            }
                            else
                            {
                                // Lines before the first header arrive with a null model, so only
                                // keys that putModelItem ignores can appear there. Any key it
                                // handles would dereference null and make the whole result false.
                                putModelItem(line, brirorenModel);
                            }
                        }
                    }
                    if (brirorenModel != null)
                    {
                        brirorenModelList.Add(brirorenModel);
                    }
                }
            }
            catch
            {
                // Records added before the failure stay in brirorenModelList, so a false result
                // can come with a partial list. The section being filled when the exception hit is
                // not added.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// テキストファイル 'PMTErrCode.txt' の内容を解釈する
        /// </summary>
        /// <param name="text">'PMTErrCode.txt'の全文字列</param>
        /// <param name="pmtErrList">取得したモデル情報リスト</param>
        /// <returns>成否</returns>
        public static bool ParsePMTErrCodeTxt(string text, out List<ClsPMTErrCode> pmtErrList)
        {
            // Unlike the model text, # lines are not treated as comments here. They fall through
            // to putErrCodeItem, which ignores any line not starting with BIT.
            bool result = true;
            StringReader sr = null;
            string line = string.Empty;
            pmtErrList = new List<ClsPMTErrCode>();
            try
            {
                using (sr = new StringReader(text))
                {
                    ClsPMTErrCode pmtErr = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            // Example: Projector Type:[A][B] gives PJType [A][B].
                            // putErrCodeInfoDict later takes A and B out of the brackets.
                            if (line.IndexOf(PROJECTOR_TYPE) == 0 || line.IndexOf(FLATPANEL_TYPE) == 0)
                            {
                                if (pmtErr != null)
                                {
                                    pmtErrList.Add(pmtErr);
                                }
                                pmtErr = new ClsPMTErrCode();
                                try
                                {
                                    pmtErr.PJType = line.Substring(line.IndexOf(":") + 1);
                                }
                                catch { }
                            }
                            else
                            {
                                // INFO_VERSION=3 sets InfoVersion 3 on the current section. A
                                // non-numeric value, a missing '=' or a line before any header
                                // leaves nothing set. This version decides which section wins when
                                // two list the same type.
                                if (line.StartsWith(INFO_VERSION))
                                {
                                    int infoVersion = 0;
                                    try
                                    {
                                        string name = line.Substring(0, line.IndexOf("="));
                                        if (int.TryParse(line.Substring(line.IndexOf("=") + 1), out infoVersion))
                                        {
                                            if (pmtErr != null)
                                            {
                                                pmtErr.InfoVersion = infoVersion;
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                else
                                {
                                    // A BIT line before the first header reaches putErrCodeItem
                                    // with a null section. If it carries a description to add, it
                                    // throws and the parse ends with false.
                                    putErrCodeItem(line, pmtErr);
                                }
                            }
                        }
                    }
                    if (pmtErr != null)
                    {
                        pmtErrList.Add(pmtErr);
                    }
                }
            }
            catch
            {
                result = false;
            }

            return result;
        }
        #endregion

        #region method...

        public bool Initialize()
        {
            // No master yet: both text files must exist, or the method returns false at once. They
            // are parsed and saved as the master, and LoadXml below then reads that fresh file
            // back.
            if (!File.Exists(Path.Combine(_distinationDirectoryPath, MODEL_INFO_MASTER_FILE)))
            {
                if (!File.Exists(Path.Combine(_sourceDirectoryPath, MODEL_INFO_BASE_FILE)))
                {
                    return false;
                }
                if (!File.Exists(Path.Combine(_sourceDirectoryPath, ERR_CODE_BASE_FILE)))
                {
                    return false;
                }
                // If this parse fails, nothing is saved. LoadXml then fails on the missing file,
                // and the fallback below reads and parses the same text again.
                if (loadTextFiles())
                {
                    SaveXml();
                }
            }
            else
            {
                // Master present: only the text header is read, so loadGeneralFromDataSet can
                // compare its PjModelInfoVer with the master's. A read failure here is not
                // checked, and _generalInfo then keeps its earlier contents.
                loadTextFilesGeneral();
            }

            // LoadXml clears and refills both dictionaries from the master, so entries merged
            // before it are replaced by the file's content.
            bool isLoadSucceeded = LoadXml();
            if (isLoadSucceeded)
            {
                return true;
            }

            // Fallback for a missing, unreadable or other-build master: rebuild from the text
            // files and write a new master. The dictionaries are merged into, not cleared, and the
            // result is true only if both the parse and the save succeed.
            isLoadSucceeded = loadTextFiles();
            if (isLoadSucceeded)
            {
                isLoadSucceeded = SaveXml();
            }

            return isLoadSucceeded;
        }

        /// <summary>
        /// 機器ごとのモデル情報を取得する
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <returns>モデル情報</returns>
        public ClsBRIRORENModelInfo GetModelInfo(string modelName)
        {
            // Lookup uses the default string comparer, so it is exact and case-sensitive. Null,
            // empty or unknown names give null, and the returned record may be shared by several
            // type keys.
            ClsBRIRORENModelInfo result = null;
            if (!string.IsNullOrEmpty(modelName) && _modelInfoDic.ContainsKey(modelName))
            {
                result = _modelInfoDic[modelName];
            }
            return result;
        }

        /// <summary>
        /// エラーコードの情報を取得する
        /// </summary>
        /// <param name="modelName">モデル名</param>
        /// <returns>コード情報</returns>
        public ClsPMTErrCode GetErrCodeInfo(string modelName)
        {
            // Same lookup rule as GetModelInfo: an exact, case-sensitive key, with null for null,
            // empty or unknown names.
            ClsPMTErrCode result = null;
            if (!string.IsNullOrEmpty(modelName) && _errCodeDic.ContainsKey(modelName))
            {
                result = _errCodeDic[modelName];
            }
            return result;
        }

        public void AddModelInfo(List<ClsBRIRORENModelInfo> infoList)
        {
            // Merges into the current dictionary and overwrites the SeriesID of every record
            // passed in. Nothing is written to disk until SaveXml is called, and IsDirty shows
            // whether any key was added.
            putModelInfoDict(infoList);
        }

        public void AddErrCode(List<ClsPMTErrCode> errCodeList)
        {
            putErrCodeInfoDict(errCodeList);
        }

        public void AddProjectorProfile(ClsProjectorProfile profile)
        { 
            // profile must not be null. Its two lists are merged independently, each under its own
            // static lock, so one merge can finish while the other has not started.
            putModelInfoDict(profile.ModelInfoList);
            putErrCodeInfoDict(profile.ErrCodeList);
        }
        #endregion

        #region for xml object...

        /// <summary>
        /// Xml形式データを読み込む
        /// </summary>
        /// <returns>成否(失敗時false->テキストファイルから読み込むに切り替える)</returns>
        public bool LoadXml()
        {
            // Returns false without changing state when the file is absent, cannot be decrypted or
            // parsed, or comes from another assembly version. Initialize treats false as the
            // signal to rebuild from text.
            bool isSucceeded = true;

            string filePath = Path.Combine(_distinationDirectoryPath, MODEL_INFO_MASTER_FILE);

            #region  check existence...

            try
            {
                if (!File.Exists(filePath))
                {
                    isSucceeded = false;
                }
            }
            catch (Exception)
            {
                isSucceeded = false;
            }
            if (!isSucceeded)
            {
                return false;
            }

            #endregion

            // The transform must match SaveXml: DES with _desKey and _desIV, read as UTF-16 text,
            // because SaveXml encrypts Encoding.Unicode bytes. A wrong key shows up as a
            // CryptographicException or as malformed XML, and both are caught below.
            var tribe = new DESCryptoServiceProvider();

            var dataSet = new ModelInfoMasterDataSet();
            try
            {
                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (var cs = new CryptoStream(fs, tribe.CreateDecryptor(_desKey, _desIV), CryptoStreamMode.Read))
                    {
                        using (var sr = new StreamReader(cs, new UnicodeEncoding()))
                        {
                            dataSet.ReadXml(sr);
                        }
                    }
                }
            }
            catch (Exception)
            {
                isSucceeded = false;
            }
            if (!isSucceeded)
            {
                return false;
            }

            #region  check application version...

            // The master records the assembly version it was written with. Any difference, an
            // unparsable version or a master with no General row forces the text rebuild, so a
            // build never reads a master written by another build.
            try
            {
                var thisVersion = ClsBRIRORENMisc.GetVersion();
                var xmlVersion = new Version(dataSet.General[0].AssemblyVersion);
                if (thisVersion != xmlVersion)
                {
                    isSucceeded = false;
                }
            }
            catch (Exception)
            {
                isSucceeded = false;
            }
            if (!isSucceeded)
            {
                return false;
            }

            #endregion

            // General settings load first, then models and error codes, and the last two clear
            // their dictionaries before refilling. These calls run outside any try, so an
            // exception here propagates to the caller. Examples are an unparsable PjModelInfoVer
            // or a type key listed twice.
            loadGeneralFromDataSet(dataSet);
            loadModelsFromDataSet(dataSet);
            loadErrCodeFromDataSet(dataSet);

            _isDirty = false;

            return true;
        }

        /// <summary>
        /// Xmlデータをシリアライズして保存する
        /// </summary>
        /// <returns>成否</returns>
        public bool SaveXml()
        {
            bool isSucceeded = true;

            // A new DataSet is built from memory on each call, so the file holds exactly the
            // current dictionaries and general settings.
            var filePath = Path.Combine(_distinationDirectoryPath, MODEL_INFO_MASTER_FILE);

            var dataSet = new ModelInfoMasterDataSet();

            fillGeneralInfo(dataSet);
            fillModelInfo(dataSet);
            fillErrCodeInfo(dataSet);

            var tribe = new DESCryptoServiceProvider();
            // The static lock keeps writers in any instance from interleaving on the file.
            // FileMode.Create truncates an existing master, so an exception part-way returns false
            // and leaves a partial file that LoadXml's checks will reject.
            lock (_lockObject)
            {
                try
                {
                    // UTF-16 bytes of the XML, which LoadXml reads back with UnicodeEncoding.
                    // Disposing the CryptoStream flushes the final padded block before the
                    // FileStream closes.
                    var sou = Encoding.Unicode.GetBytes(dataSet.GetXml());
                    using (var fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {
                        using (var cs = new CryptoStream(fs, tribe.CreateEncryptor(_desKey, _desIV), CryptoStreamMode.Write))
                        {
                            cs.Write(sou, 0, sou.GetLength(0));
                        }
                    }
                    sou = null;
                }
                catch (Exception)
                {

                    isSucceeded = false;
                }
            }
            if (!isSucceeded)
            {
                return false;
            }

            // The file is already written when this runs. A false here means the content is on
            // disk but IsDirty keeps its earlier value.
            if (!ClsBRIRORENMisc.SetFileSecurityAllowEveryone(filePath))
            {
                return false;
            }

            _isDirty = false;

            tribe.Clear();
            return true;
        }
        #endregion

        #region utility methods for initialize...
        private static void putGeneralItem(string line, ClsBRIRORENModelInfoGeneral clsModelGeneral)
        {
            // Splits at the first '='. A line without one throws in Substring and is ignored.
            // value is 0 when the right side is not an integer, while valueStr keeps the raw text.
            string key = string.Empty;
            int value = 0;
            string valueStr = string.Empty;
            try
            {
                key = line.Substring(0, line.IndexOf("="));
                valueStr = line.Substring(line.IndexOf("=") + 1);
                int.TryParse(valueStr, out value);
            }
            catch
            {
                return;
            }

            // Each list key is tested with an anchored regex, so one prefix never captures
            // another's keys. CH_CTRL_GROUP_BUTTON_NUM2 fails ^CH_CTRL_GROUP_BUTTON[0-9]+$ because
            // _ follows the prefix. CH_CTRL_BUTTON_NO fails ^CH_CTRL_BUTTON[0-9]+$ and goes on to
            // the exact-key checks.
            Regex regexChCtrlGroupButton = new Regex("^" + CH_CTRL_GROUP_BUTTON_PREFIX + "[0-9]+$");
            if (regexChCtrlGroupButton.IsMatch(key))
            {
                // The suffix counts from 1. CH_CTRL_GROUP_BUTTON3 on an empty list pads it to
                // [null, null, null] and sets slot 2. A suffix of 0 gives index -1, and the list
                // indexer throws out of this method.
                int index = int.Parse(key.Substring(CH_CTRL_GROUP_BUTTON_PREFIX.Length)) - 1;
                while (clsModelGeneral.ChCtrlGroupButtonList.Count <= index)
                {
                    clsModelGeneral.ChCtrlGroupButtonList.Add(null);
                }
                clsModelGeneral.ChCtrlGroupButtonList[index] = valueStr;
            }
            else
            {
                Regex regexChCtrlGroupButtonNum = new Regex("^" + CH_CTRL_GROUP_BUTTON_NUM_PREFIX + "[0-9]+$");
                if (regexChCtrlGroupButtonNum.IsMatch(key))
                {
                    int index = int.Parse(key.Substring(CH_CTRL_GROUP_BUTTON_NUM_PREFIX.Length)) - 1;
                    while (clsModelGeneral.ChCtrlGroupButtonNumList.Count <= index)
                    {
                        clsModelGeneral.ChCtrlGroupButtonNumList.Add(null);
                    }
                    clsModelGeneral.ChCtrlGroupButtonNumList[index] = valueStr;
                }
                else
                {
                    Regex regexGroupSubButtonName = new Regex("^" + CH_CTRL_GROUP_SUB_BUTTON_NAME_PREFIX + "[0-9]+$");
                    if (regexGroupSubButtonName.IsMatch(key))
                    {
                        int index = int.Parse(key.Substring(CH_CTRL_GROUP_SUB_BUTTON_NAME_PREFIX.Length)) - 1;
                        while (clsModelGeneral.ChCtrlGroupSubButtonNameList.Count <= index)
                        {
                            clsModelGeneral.ChCtrlGroupSubButtonNameList.Add(null);
                        }
                        clsModelGeneral.ChCtrlGroupSubButtonNameList[index] = valueStr;
                    }
                    else
                    {
                        Regex regexPresetName = new Regex("^" + CH_CTRL_GROUP_DEFINED_NAME_PREFIX + "[0-9]+$");
                        if (regexPresetName.IsMatch(key))
                        {
                            int index = int.Parse(key.Substring(CH_CTRL_GROUP_DEFINED_NAME_PREFIX.Length)) - 1;
                            while (clsModelGeneral.ChCtrlGroupDefinedNameList.Count <= index)
                            {
                                clsModelGeneral.ChCtrlGroupDefinedNameList.Add(null);
                            }
                            clsModelGeneral.ChCtrlGroupDefinedNameList[index] = valueStr;
                        }
                        else
                        {
                            Regex regexChCtrlButton = new Regex("^" + CH_CTRL_BUTTON_PREFIX + "[0-9]+$");
                            if (regexChCtrlButton.IsMatch(key))
                            {
                                int index = int.Parse(key.Substring(CH_CTRL_BUTTON_PREFIX.Length)) - 1;
                                while (clsModelGeneral.ChCtrlButtonList.Count <= index)
                                {
                                    clsModelGeneral.ChCtrlButtonList.Add(null);
                                }
                                clsModelGeneral.ChCtrlButtonList[index] = valueStr;
                            }
                            else
                            {
                                Regex regexChVirtualInputButton = new Regex("^" + CH_VIRTUAL_INPUT_BUTTON_PREFIX + "[0-9]+$");
                                if (regexChVirtualInputButton.IsMatch(key))
                                {
                                    int index = int.Parse(key.Substring(CH_VIRTUAL_INPUT_BUTTON_PREFIX.Length)) - 1;
                                    while (clsModelGeneral.ChVirtualInputButtonList.Count <= index)
                                    {
                                        clsModelGeneral.ChVirtualInputButtonList.Add(null);
                                    }
                                    // Virtual input buttons store the parsed integer rather than
                                    // the raw text, so 07 is kept as 7 and non-numeric text as 0.
                                    clsModelGeneral.ChVirtualInputButtonList[index] = value.ToString();
                                }
                                else
                                {
                                    // The DL_BOX keys go through getIndexAtItemKey, which turns a
                                    // suffix of 0 into -1. Such a key fails every test here and is
                                    // ignored instead of throwing.
                                    var index = getIndexAtItemKey(key, DL_BOX_CTRL_BTN_PREFIX);
                                    if (0 <= index)
                                    {
                                        addListWithExpanding(clsModelGeneral.DigitalBoxControlButtonList, index, valueStr);
                                    }
                                    else
                                    {
                                        index = getIndexAtItemKey(key, DL_BOX_VL_IN_BTN_PREFIX);
                                        if (0 <= index)
                                        {
                                            // Stored as the parsed integer, like the CH virtual
                                            // input buttons, so non-numeric text becomes 0.
                                            addListWithExpanding(clsModelGeneral.DigitalBoxVirtualInputButtonList, index, value.ToString());
                                        }
                                        else
                                        {
                                            index = getIndexAtItemKey(key, DL_BOX_PRM_VL_IN_PREFIX);
                                            if (0 <= index)
                                            {
                                                addListWithExpanding(clsModelGeneral.DigitalBoxParamVirtualInputList, index, valueStr);
                                            }
                                            else
                                            {
                                                // Exact keys. Any other key returns without a
                                                // change.
                                                if (key == PJ_MODEL_INFO_VER)
                                                {
                                                    clsModelGeneral.PjModelInfoVer = valueStr;
                                                }
                                                else if (key == CH_CTRL_GROUP_BUTTON_NO)
                                                {
                                                    clsModelGeneral.ChCtrlGroupButtonNo = value;
                                                }
                                                else if (key == CH_CTRL_GROUP_DEFINED_NO)
                                                {
                                                    clsModelGeneral.ChCtrlGroupDefinedNo = value;
                                                }
                                                else if (key == CH_CTRL_BUTTON_NO)
                                                {
                                                    clsModelGeneral.ChCtrlButtonNo = value;
                                                }
                                                else if (key == DL_BOX_CTRL_BTN_NO)
                                                {
                                                    // Pads all three DL_BOX lists to the declared count
                                                    // with null: a count of 4 over a list of length 1
                                                    // adds three nulls. The lists never shrink, so item
                                                    // lines placed before or after this line still land
                                                    // in their own slots.
                                                    clsModelGeneral.DigitalBoxControlButtonNumber = value;
                                                    fillList(clsModelGeneral.DigitalBoxControlButtonList, value, null);
                                                    fillList(clsModelGeneral.DigitalBoxVirtualInputButtonList, value, null);
                                                    fillList(clsModelGeneral.DigitalBoxParamVirtualInputList, value, null);
                                                }
                                                else
                                                {
                                                    return;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void putModelItem(string line, ClsBRIRORENModelInfo clsModelInfo)
        {
            // Same split as putGeneralItem: the first '=' separates key and value, and non-integer
            // text gives value 0.
            string key = string.Empty;
            int value = 0;
            string valueStr = string.Empty;
            try
            {
                key = line.Substring(0, line.IndexOf("="));
                valueStr = line.Substring(line.IndexOf("=") + 1);
                int.TryParse(valueStr, out value);
            }
            catch
            {
                return;
            }

            // Example: CH_PARAM_VIRTUAL_INPUT2=1,2 on an empty list gives [null, "1,2"]. The list
            // is padded to the suffix and slot suffix-1 is set. The suffix is parsed without a
            // regex, so a non-numeric or 0 suffix throws out to the caller's catch.
            if (key.StartsWith(CH_PARAM_VIRTUAL_INPUT_PREFIX))
            {
                int index = int.Parse(key.Substring(CH_PARAM_VIRTUAL_INPUT_PREFIX.Length));
                while (clsModelInfo.ChParamVirtualInputList.Count < index)
                {
                    clsModelInfo.ChParamVirtualInputList.Add(null);
                }
                // A nonzero parse stores its canonical form, so 07 becomes 7. Text that parses to
                // 0 but is not exactly 0 is kept raw.
                if (value == 0 && valueStr != "0")
                {
                    /* Value=0x??不正時または空コンマ区切りデータ入りの場合 */
                    clsModelInfo.ChParamVirtualInputList[index - 1] = valueStr;
                }
                else
                {
                    clsModelInfo.ChParamVirtualInputList[index - 1] = value.ToString();
                }
            }
            // Keys with no case are ignored, including the prefixed parameter key handled above.
            // Non-numeric text reads as 0 for the integer fields. The enum casts accept any
            // integer without a range check.
            switch (key)
            {
                case INFO_VERSION:
                    clsModelInfo.InfoVersion = value;
                    break;
                case LAMP_SELECT:
                    clsModelInfo.LampSelect = value;
                    break;
                case LAMP_OUTPUT:
                    clsModelInfo.LampOutput = value;
                    break;
                case LAMP_OUTPUT_OPTION:
                    clsModelInfo.SetLampOutputOption(valueStr);
                    break;
                case INTAKE_TEMP:
                    clsModelInfo.IntakeTemp = value;
                    break;
                case INTAKE_TEMP_ERR:
                    clsModelInfo.IntaleTempErr = value;
                    break;
                case EXHAUST_TEMP:
                    clsModelInfo.ExhaustTemp = value;
                    break;
                case EXHAUST_TEMP_ERR:
                    clsModelInfo.ExhaustTempErr = value;
                    break;
                case OPT_TEMP:
                    clsModelInfo.OptTemp = value;
                    break;
                case OPT_TEMP_ERR:
                    clsModelInfo.OptTempErr = value;
                    break;
                case LAMP1_RUNTIME:
                    clsModelInfo.Lamp1RunTime = value;
                    break;
                case LAMP1_RUNTIME_ERR:
                    clsModelInfo.Lamp1RunTimeErr = value;
                    break;
                case LAMP1_LIFETIME:
                    clsModelInfo.Lamp1LifeTime = value;
                    break;
                case LAMP1_LIFETIME_ERR:
                    clsModelInfo.Lamp1LifeTimeErr = value;
                    break;
                case LAMP1_LIFETIME_WARN:
                    clsModelInfo.Lamp1LifeTimeWarning = value;
                    break;
                case LAMP2_RUNTIME:
                    clsModelInfo.Lamp2RunTime = value;
                    break;
                case LAMP2_RUNTIME_ERR:
                    clsModelInfo.Lamp2RunTimeErr = value;
                    break;
                case LAMP2_LIFETIME:
                    clsModelInfo.Lamp2LifeTime = value;
                    break;
                case LAMP2_LIFETIME_ERR:
                    clsModelInfo.Lamp2LifeTimeErr = value;
                    break;
                case LAMP2_LIFETIME_WARN:
                    clsModelInfo.Lamp2LifeTimeWarning = value;
                    break;
                case LAMP3_RUNTIME:
                    clsModelInfo.Lamp3RunTime = value;
                    break;
                case LAMP3_RUNTIME_ERR:
                    clsModelInfo.Lamp3RunTimeErr = value;
                    break;
                case LAMP3_LIFETIME:
                    clsModelInfo.Lamp3LifeTime = value;
                    break;
                case LAMP3_LIFETIME_ERR:
                    clsModelInfo.Lamp3LifeTimeErr = value;
                    break;
                case LAMP3_LIFETIME_WARN :
                    clsModelInfo.Lamp3LifeTimeWarning = value;
                    break;
                case LAMP4_RUNTIME:
                    clsModelInfo.Lamp4RunTime = value;
                    break;
                case LAMP4_RUNTIME_ERR:
                    clsModelInfo.Lamp4RunTimeErr = value;
                    break;
                case LAMP4_LIFETIME:
                    clsModelInfo.Lamp4LifeTime = value;
                    break;
                case LAMP4_LIFETIME_ERR :
                    clsModelInfo.Lamp4LifeTimeErr = value;
                    break;
                case LAMP4_LIFETIME_WARN:
                    clsModelInfo.Lamp4LifeTimeWarning = value;
                    break;
                case SET_RUNTIME:
                    clsModelInfo.SetRunTime = value;
                    break;
                case SELFDIAGNOSES:
                    clsModelInfo.SelfDiagnoses = value;
                    break;
                case SERIAL_NUMBER:
                    clsModelInfo.SerialNumber = value;
                    break;
                case INPUT_SIGNAL:
                    clsModelInfo.InputSignal = value;
                    break;
                case LAMP1_REMAIN:
                    clsModelInfo.Lamp1Remain = value;
                    break;
                case LAMP2_REMAIN:
                    clsModelInfo.Lamp2Remain = value;
                    break;
                case LAMP3_REMAIN:
                    clsModelInfo.Lamp3Remain = value;
                    break;
                case LAMP4_REMAIN:
                    clsModelInfo.Lamp4Remain = value;
                    break;
                case PASS_SUPPORT_LEVEL:
                    clsModelInfo.PassSupportLevel = value;
                    break;
                case PASS_SYS_LOG_SETTING:
                    clsModelInfo.PassSysLogSetting = value;
                    break;
                case PASS_SYS_LOG_START:
                    clsModelInfo.PassSysLogStart = value;
                    break;
                case PASS_SYS_LOG_END:
                    clsModelInfo.PassSysLogEnd = value;
                    break;
                case PASS_LAMP_LOG_SETTING:
                    clsModelInfo.PassLampLogSetting = value;
                    break;
                case PASS_LAMP_LOG_START:
                    clsModelInfo.PassLampLogStart = value;
                    break;
                case PASS_LAMP_LOG_END:
                    clsModelInfo.PassLampLogEnd = value;
                    break;
                case PASS_ACF_LOG_SETTING:
                    clsModelInfo.PassAcfLogSetting = value;
                    break;
                case PASS_ACF_LOG_START:
                    clsModelInfo.PassAcfLogStart = value;
                    break;
                case PASS_ACF_LOG_END:
                    clsModelInfo.PassAcfLogEnd = value;
                    break;
                case PASS_BRIGHT_LOG_SETTING:
                    clsModelInfo.PassBrightLogSetting = value;
                    break;
                case PASS_BRIGHT_LOG_START:
                    clsModelInfo.PassBrightLogStart = value;
                    break;
                case PASS_BRIGHT_LOG_END:
                    clsModelInfo.PassBrightLogEnd = value;
                    break;
                case MODEL_TYPE_NUMBER:
                    clsModelInfo.ModelTypeNumber = value;
                    break;
                case MODEL_TYPE1:
                    // convertZeroToEmpty maps a bare 0 to an empty string for these type, lamp and
                    // filter model strings.
                    clsModelInfo.ModelType1 = convertZeroToEmpty(valueStr);
                    break;
                case LAMP_MODEL1:
                    clsModelInfo.LampModel1 = convertZeroToEmpty(valueStr);
                    break;
                case FILTER_MODEL1:
                    clsModelInfo.FilterModel1 = convertZeroToEmpty(valueStr);
                    break;
                case MODEL_TYPE2:
                    clsModelInfo.ModelType2 = convertZeroToEmpty(valueStr);
                    break;
                case LAMP_MODEL2:
                    clsModelInfo.LampModel2 = convertZeroToEmpty(valueStr);
                    break;
                case FILTER_MODEL2:
                    clsModelInfo.FilterModel2 = convertZeroToEmpty(valueStr);
                    break;
                case MODEL_TYPE3:
                    clsModelInfo.ModelType3 = convertZeroToEmpty(valueStr);
                    break;
                case LAMP_MODEL3:
                    clsModelInfo.LampModel3 = convertZeroToEmpty(valueStr);
                    break;
                case FILTER_MODEL3:
                    clsModelInfo.FilterModel3 = convertZeroToEmpty(valueStr);
                    break;
                case MODEL_TYPE4:
                    clsModelInfo.ModelType4 = convertZeroToEmpty(valueStr);
                    break;
                case LAMP_MODEL4:
                    clsModelInfo.LampModel4 = convertZeroToEmpty(valueStr);
                    break;
                case FILTER_MODEL4:
                    clsModelInfo.FilterModel4 = convertZeroToEmpty(valueStr);
                    break;
                case MODEL_TYPE5:
                    clsModelInfo.ModelType5 = convertZeroToEmpty(valueStr);
                    break;
                case LAMP_MODEL5:
                    clsModelInfo.LampModel5 = convertZeroToEmpty(valueStr);
                    break;
                case FILTER_MODEL5:
                    clsModelInfo.FilterModel5 = convertZeroToEmpty(valueStr);
                    break;
                case SUB_SOFT_VER:
                    clsModelInfo.SubSoftVer = value;
                    break;
                case MUTE_CMD_BUTTON1:
                    clsModelInfo.MuteCmdButton1 = value;
                    break;
                case MUTE_CMD_BUTTON2:
                    clsModelInfo.MuteCmdButton2 = value;
                    break;
                case BRIGHTNESS_CONTROL:
                    clsModelInfo.BrightnessControl = value;
                    break;
                case CC_SETTING:
                    clsModelInfo.CcSetting = value;
                    break;
                case PASS_SENSOR_VALUE:
                    clsModelInfo.PassSensorValue = value;
                    break;
                case PASS_FACTORY_SENSOR_VALUE:
                    clsModelInfo.PassFactorySensorValue = value;
                    break;
                case PASS_COOLING_CONDITION:
                    clsModelInfo.PassCoolingCondition = value;
                    break;
                case PASS_LAMP_SERIAL_NUMBER:
                    clsModelInfo.PassLampSerialNumber = value;
                    break;
                case PASS_FILTER_SETTING:
                    clsModelInfo.PassFilterSetting = value;
                    break;
                case TIME_ZONE:
                    clsModelInfo.TimeZone = value;
                    break;
                case ECO_SUPPORT:
                    clsModelInfo.EcoSupport = (EnuEcoSupport)value;
                    break;
                case IMAGE_DIST_SUPPORT:
                    clsModelInfo.ImageDistSupport = (EnuImageDistSupport)value;
                    break;
                case DIGITAL_LINK:
                    clsModelInfo.DigitalLink = value;
                    break;
                case ELECTRIC_POWER_MONITOR:
                    clsModelInfo.ElectricPowerMonitor = value;
                    break;
                case WIRELESS_SETTING:
                    clsModelInfo.WirelessSetting = value;
                    break;
                case SIGNAGE_SUPPORT:
                    clsModelInfo.SignageSupport = value;
                    break;
                case CATEGORY_STATUS:
                    clsModelInfo.CategoryStatus = (EnuCategoryStatus)value;
                    break;
                case FAN_TARGET_NUM:
                    clsModelInfo.FanTargetNum = value;
                    break;
                case FAN_REGULAR_NUM:
                    clsModelInfo.FanRegularNum = value;
                    break;
                case FAN_WARNING_NUM:
                    clsModelInfo.FanWarningNum = value;
                    break;
                case POWER_SAVE_SETTING:
                    clsModelInfo.PowerSaveSetting = value;
                    break;
                case BOARD_TEMP_NUM:
                    clsModelInfo.BoardTempNum = value;
                    break;
                case BOARD_WARN_TEMP_NUM:
                    clsModelInfo.BoardTempWarningNum = value;
                    break;
                case EXHAUST_TEMP_NUM:
                    clsModelInfo.ExhaustTempNum = value;
                    break;
                case EXHAUST_WARN_TEMP_NUM:
                    clsModelInfo.ExhaustTempWarningNum = value;
                    break;
                case INTAKE_TEMP_NUM:
                    clsModelInfo.IntakeTempNum = value;
                    break;
                case INTAKE_WARN_TEMP_NUM:
                    clsModelInfo.IntakeTempWarningNum = value;
                    break;
                case PANEL_TEMP_NUM:
                    clsModelInfo.PanelTempNum = value;
                    break;
                case PANEL_WARN_TEMP_NUM:
                    clsModelInfo.PanelTempWarningNum = value;
                    break;
                case INPUT_CHANNEL:
                    clsModelInfo.InputChannelInfo = value;
                    break;
                case MIRRORING_SUPPORT:
                    clsModelInfo.MirroringSupport = value;
                    break;
                case CONTENTLIST_SUPPORT:
                    clsModelInfo.ContentListSupport = value;
                    break;
                case INPUT_CH_NUM_EXT:
                    clsModelInfo.InputChNumExt = value;
                    break;
                case WEBCONTROL_SUPPORT:
                    clsModelInfo.WebControlSupport = value;
                    break;
                case LIGHTID_SUPPORT:
                    clsModelInfo.LightIDSupport = value;
                    break;
                case DISPLAY_RECALL:
                    clsModelInfo.DisplayRecallCmdSupport = value;
                    break;
                case LOGTOOL_V2_SUPPORT:
                    clsModelInfo.LogtoolV2Support = value;
                    break;
                case TELOP_SUPPORT:
                    clsModelInfo.TelopSupport = (EnuTelopSupport)value;
                    break;
                case PREVIEW_SUPPORT:
                    clsModelInfo.PreviewSupport = value;
                    break;
                case VOLTAGE_2_SUPPORT:
                    clsModelInfo.Voltage2Support = value;
                    break;
                case SCREENTRANSFERSUPPORT:
                    clsModelInfo.ScreenTransferSupport = value;
                    break;
                case PJLINK2_SETTING:
                    clsModelInfo.PJLink2Setting = value;
                    break;
                case CLONING_SUPPORT:
                    clsModelInfo.CloningSupport = value;
                    break;
            }
        }

        private static int getIndexAtItemKey(string item, string keyPrefix)
        {
            // Returns the zero-based slot when item is keyPrefix followed only by digits,
            // otherwise -1. (DL_BOX_CTRL_BTN3, DL_BOX_CTRL_BTN) gives 2, DL_BOX_CTRL_BTN_NO gives
            // -1, and a suffix of 0 also gives -1. A suffix too long for int makes int.Parse
            // throw.
            int index = -1;
            Regex regexLampOption = new Regex("^" + keyPrefix + "[0-9]+$");
            if (regexLampOption.IsMatch(item))
            {
                index = int.Parse(item.Substring(keyPrefix.Length)) - 1;
            }

            return index;
        }

        private static void addListWithExpanding(List<string> target, int index, string item)
        {
            // Pads with null until index is valid, then overwrites: index 2 on an empty list
            // yields [null, null, item]. A later key for the same slot replaces the earlier value.
            while (target.Count <= index)
            {
                target.Add(null);
            }
            target[index] = item;
        }

        private static void fillList(List<string> target, int size, string item)
        {
            // Grows target with null up to size. A list that is already that long or longer is
            // left as it is.
            while (target.Count < size)
            {
                target.Add(null);
            }
        }

        private static string convertZeroToEmpty(string expression)
        {
            // Null and empty pass through unchanged. " 0 " becomes empty after trimming, while 10
            // or 00 are returned unchanged.
            if (string.IsNullOrEmpty(expression))
            {
                return expression;
            }

            return ("0" == expression.Trim()) ? string.Empty : expression;
        }

        private static void putErrCodeItem(string line, ClsPMTErrCode clsErrCode)
        {
            int bitNum = 0;
            // Only lines starting with BIT count. BIT012:abc gives bit 12 with text abc: the three
            // characters after BIT are parsed as the number, and everything after the last colon
            // becomes the text. Short lines or non-digit numbers throw inside the try and are
            // skipped.
            if (line.IndexOf(ERRCODE_BIT) != 0)
            {
                return;
            }
            string errStr = null;
            try
            {
                bitNum = int.Parse(line.Substring(ERRCODE_BIT.Length, BITNUM_LENGTH));
                errStr = line.Substring(line.LastIndexOf(":") + 1);
            }
            catch
            {
                return;
            }
            // Bits whose text is empty or exactly Undefined are not stored, so BitInfoList holds
            // only described bits, in file order.
            if (!string.IsNullOrEmpty(errStr) && !errStr.Equals(ERRCODE_UNDEFINED))
            {
                ClsPMTBitErrInfo bitErr = new ClsPMTBitErrInfo();
                bitErr.BitNum = bitNum;
                bitErr.ErrStr = errStr;
                clsErrCode.BitInfoList.Add(bitErr);
            }
        }

        private void loadGeneralFromDataSet(ModelInfoMasterDataSet ds)
        {
            // Reads the single General row. SaveXml always writes exactly one, with ID 1.
            var row = ds.General[0];
            var mid = row.ID;
            // Both strings must parse as Version, or this throws. When the text header is newer,
            // such as 1.2 against the master's 1.1, the text values stay. Equal or older text
            // gives way to the master.
            var thisVersion = Version.Parse(_generalInfo.PjModelInfoVer);
            var xmlVersion = Version.Parse(row.PjModelInfoVer);
            if (thisVersion.CompareTo(xmlVersion) > 0)
            {
                return;
            }

            // single props
            _generalInfo.ChCtrlButtonNo = row.ChCtrlButtonNo;
            // Only these fields and the five lists below come from the master. Fields not assigned
            // here, such as the group button lists and their counts, keep whatever the text header
            // put into _generalInfo.
            _generalInfo.PjModelInfoVer = row.PjModelInfoVer;
            _generalInfo.ApplicationVersion = row.ApplicationVersion;
            _generalInfo.AssemblyVersion = row.AssemblyVersion;
            _generalInfo.DigitalBoxControlButtonNumber = row.DlBoxCtrlBtnNo;

            // list props
            _generalInfo.ChCtrlButtonList.Clear();
            // Child rows are picked by GeneralID and sorted by the 1-based index SaveXml wrote,
            // which restores list order. The untyped indexer with as string yields null for a
            // DBNull cell instead of failing on it.
            foreach (var chCtrlButtonRow in (ModelInfoMasterDataSet.ChCtrlButtonRow[])ds.ChCtrlButton.Select(String.Format("GeneralID = {0}", mid), "ButtonIndex"))
            {
                _generalInfo.ChCtrlButtonList.Add(chCtrlButtonRow["Value"] as string);
            }
            _generalInfo.ChVirtualInputButtonList.Clear();
            foreach (var chVirtualInputButtonRow in (ModelInfoMasterDataSet.ChVirtualInputButtonRow[])ds.ChVirtualInputButton.Select(String.Format("GeneralID = {0}", mid), "ButtonIndex"))
            {
                _generalInfo.ChVirtualInputButtonList.Add(chVirtualInputButtonRow["Value"] as string);
            }
            _generalInfo.DigitalBoxControlButtonList.Clear();
            foreach (var digitalLinkControlButtonRow in (ModelInfoMasterDataSet.DigitalLinkBoxCtrlButtonRow[])ds.DigitalLinkBoxCtrlButton.Select(String.Format("GeneralID = {0}", mid), "ButtonIndex"))
            {
                _generalInfo.DigitalBoxControlButtonList.Add(digitalLinkControlButtonRow["Value"] as string);
            }
            _generalInfo.DigitalBoxVirtualInputButtonList.Clear();
            foreach (var digitalLinkVirtualInputButtonRow in (ModelInfoMasterDataSet.DigitalLinkBoxVirtualInputButtonRow[])ds.DigitalLinkBoxVirtualInputButton.Select(String.Format("GeneralID = {0}", mid), "ButtonIndex"))
            {
                _generalInfo.DigitalBoxVirtualInputButtonList.Add(digitalLinkVirtualInputButtonRow["Value"] as string);
            }
            _generalInfo.DigitalBoxParamVirtualInputList.Clear();
            foreach (var digitalLinkParamVirtualInputRow in (ModelInfoMasterDataSet.DigitalLinkParamVirtualInputRow[])ds.DigitalLinkParamVirtualInput.Select(String.Format("GeneralID = {0}", mid), "InputIndex"))
            {
                _generalInfo.DigitalBoxParamVirtualInputList.Add(digitalLinkParamVirtualInputRow["Value"] as string);
            }
        }

        private void loadErrCodeFromDataSet(ModelInfoMasterDataSet ds)
        {
            // Rebuilds from scratch. Each ErrCode row becomes one instance with its bits sorted by
            // Seq, and that instance is registered under every key in its ErrCodeType rows, so
            // keys that shared an instance when saved share one again. Add throws on a type key
            // listed twice.
            _errCodeDic.Clear();
            foreach (ModelInfoMasterDataSet.ErrCodeRow errCodeRow in ds.ErrCode.Rows)
            {
                var errCodeSeriesID = errCodeRow.ErrCodeSeriesID;

                var newInstance = new ClsPMTErrCode();
                // SeriesID is kept from the file so the next merge numbers new records above it.
                newInstance.SeriesID = errCodeSeriesID;
                newInstance.InfoVersion = errCodeRow.InfoVersion;

                foreach (var errCodeBitRow in (ModelInfoMasterDataSet.ErrCodeBitRow[])ds.ErrCodeBit.Select(String.Format("ErrCodeSeriesID = {0}", errCodeSeriesID), "Seq"))
                {
                    var newBit = new ClsPMTBitErrInfo();
                    newBit.BitNum = errCodeBitRow.BitNum;
                    newBit.ErrStr = errCodeBitRow.ErrStr;

                    newInstance.BitInfoList.Add(newBit);
                }

                foreach (var errCodeTypeRow in (ModelInfoMasterDataSet.ErrCodeTypeRow[])ds.ErrCodeType.Select(String.Format("ErrCodeSeriesID = {0}", errCodeSeriesID)))
                {
                    _errCodeDic.Add(errCodeTypeRow.PJType, newInstance);
                }
            }
        }

        private void loadModelsFromDataSet(ModelInfoMasterDataSet ds)
        {
            // Rebuilds from scratch, one instance per Model row, registered under each PJType of
            // its ModelType rows. Keys that shared a record when saved share one again, and a
            // duplicated key makes Add throw.
            _modelInfoDic.Clear();
            foreach (ModelInfoMasterDataSet.ModelRow modelRow in ds.Model.Rows)
            {
                var modelSeriesID = modelRow.ModelSeriesID;

                var newInstance = new ClsBRIRORENModelInfo();
                convertModelFromRowToInstance(modelRow, newInstance);
                // Lamps come back ordered by LampIndex, options by ModelTypeIndex and parameter
                // inputs by InputIndex. Lamp output options go into a dictionary, so their row
                // order does not matter.
                var lampRows = (ModelInfoMasterDataSet.ModelLampRow[])ds.ModelLamp.Select(String.Format("ModelSeriesID = {0}", modelSeriesID), "LampIndex");
                convertFromModelLampRowsToInstance(lampRows, newInstance);
                var optionRows = (ModelInfoMasterDataSet.ModelOptionRow[])ds.ModelOption.Select(String.Format("ModelSeriesID = {0}", modelSeriesID), "ModelTypeIndex");
                convertFromModelOptionRowsToInstance(optionRows, newInstance);
                var lampOutputRows = (ModelInfoMasterDataSet.ModelLampOutputOptionRow[])ds.ModelLampOutputOption.Select(String.Format("ModelSeriesID = {0}", modelSeriesID));
                convertFromModelLampOutputRowsToInstance(lampOutputRows, newInstance);
                var paramVirtualInputRows = (ModelInfoMasterDataSet.ChParamVirtualInputRow[])ds.ChParamVirtualInput.Select(String.Format("ModelSeriesID = {0}", modelSeriesID), "InputIndex");
                convertFromParamVirtualInputRowsToInstance(paramVirtualInputRows, newInstance);
                var typeRows = (ModelInfoMasterDataSet.ModelTypeRow[])ds.ModelType.Select(String.Format("ModelSeriesID = {0}", modelSeriesID));

                foreach (var typeRow in typeRows)
                {
                    _modelInfoDic.Add(typeRow.PJType, newInstance);
                }
            }
        }

        private void convertModelFromRowToInstance(ModelInfoMasterDataSet.ModelRow row, ClsBRIRORENModelInfo dist)
        {
            // Field-for-field inverse of fillModelBaseInfo. A field added to one must be added to
            // the other and to the DataSet's Model table, or its value is lost on the next load.
            dist.SeriesID = row.ModelSeriesID;
            dist.InfoVersion = row.InfoVersion;
            dist.LampSelect = row.LampSelect;
            dist.LampOutput = row.LampOutput;
            dist.IntakeTemp = row.IntakeTemp;
            dist.IntaleTempErr = row.IntakeTempErr;
            dist.ExhaustTemp = row.ExhaustTemp;
            dist.ExhaustTempErr = row.ExhaustTempErr;
            dist.OptTemp = row.OptTemp;
            dist.OptTempErr = row.OptTempErr;
            dist.SetRunTime = row.SetRunTime;
            dist.SelfDiagnoses = row.SelfDiagnoses;
            dist.SerialNumber = row.SerialNumber;
            dist.InputSignal = row.InputSignal;
            dist.PassSupportLevel = row.PassSupportLevel;
            dist.PassSysLogSetting = row.PassSysLogSetting;
            dist.PassSysLogStart = row.PassSysLogStart;
            dist.PassSysLogEnd = row.PassSysLogEnd;
            dist.PassLampLogSetting = row.PassLampLogSetting;
            dist.PassLampLogStart = row.PassLampLogStart;
            dist.PassLampLogEnd = row.PassLampLogEnd;
            dist.PassAcfLogSetting = row.PassAcfLogSetting;
            dist.PassAcfLogStart = row.PassAcfLogStart;
            dist.PassAcfLogEnd = row.PassAcfLogEnd;
            dist.PassBrightLogSetting = row.PassBrightLogSetting;
            dist.PassBrightLogStart = row.PassBrightLogStart;
            dist.PassBrightLogEnd = row.PassBrightLogEnd;
            dist.ModelTypeNumber = row.ModelTypeNumber;
            dist.SubSoftVer = row.SubSoftVer;
            dist.TimeZone = row.TimeZone;
            dist.MuteCmdButton1 = row.MuteCmdButton1;
            dist.MuteCmdButton2 = row.MuteCmdButton2;
            dist.BrightnessControl = row.BrightnessControl;
            dist.CcSetting = row.CCSetting;
            dist.PassSensorValue = row.PassSensorValue;
            dist.PassFactorySensorValue = row.PassFactorySensorValue;
            dist.PassCoolingCondition = row.PassCoolingCondition;
            dist.PassLampSerialNumber = row.PassLampSerialNumber;
            dist.PassFilterSetting = row.PassFilterSetting;
            // Enum fields are stored as int and cast back without a range check.
            dist.EcoSupport = (EnuEcoSupport)row.EcoSupport;
            dist.ImageDistSupport = (EnuImageDistSupport)row.ImageDistSupport;
            dist.DigitalLink = row.DigitalLink;
            dist.ElectricPowerMonitor = row.ElectricPowerMonitor;
            dist.WirelessSetting = row.WirelessSetting;
            dist.SignageSupport = row.SignageSupport;
            dist.CategoryStatus = (EnuCategoryStatus)row.CategoryStatus;
            dist.FanTargetNum = row.FanTargetNum;
            dist.FanRegularNum = row.FanRegularNum;
            dist.FanWarningNum = row.FanWarningNum;
            dist.PowerSaveSetting = row.PowerSaveSetting;
            dist.BoardTempNum = row.BoardTempNum;
            dist.BoardTempWarningNum = row.BoardTempWarningNum;
            dist.ExhaustTempNum = row.ExhaustTempNum;
            dist.ExhaustTempWarningNum = row.ExhaustTempWarningNum;
            dist.IntakeTempNum = row.IntakeTempNum;
            dist.IntakeTempWarningNum = row.IntakeTempWarningNum;
            dist.PanelTempNum = row.PanelTempNum;
            dist.PanelTempWarningNum = row.PanelTempWarningNum;
            dist.InputChannelInfo = row.InputChannel;
            dist.ContentListSupport = row.ContentListSupport;
            dist.WebControlSupport = row.WebControlSupport;
            dist.LightIDSupport = row.LightIDSupport;
            dist.DisplayRecallCmdSupport = row.DisplayRecallCmdSupport;
            dist.MirroringSupport = row.MirroringSupport;
            dist.InputChNumExt = row.InputChNumExt;
            dist.LogtoolV2Support = row.LogtoolV2Support;
            dist.TelopSupport = (EnuTelopSupport)row.TelopSupport;
            dist.PreviewSupport = row.PreviewSupport;
            dist.Voltage2Support = row.Voltage2Support;
            dist.ScreenTransferSupport = row.ScreenTransferSupport;
            dist.PJLink2Setting = row.PJLink2Setting;
            dist.CloningSupport = row.CloningSupport;
        }

        private void convertFromModelLampRowsToInstance(ModelInfoMasterDataSet.ModelLampRow[] rows, ClsBRIRORENModelInfo dist)
        {
            // Clears first, so calling this on a filled instance replaces its lamps instead of
            // appending to them.
            dist.Lamps.Clear();
            foreach (var lampRow in rows)
            {
                var newLamp = new ClsBRIRORENModelInfo.Lamp();
                newLamp.RunTime = lampRow.RunTime;
                newLamp.RunTimeErr = lampRow.RunTimeErr;
                newLamp.LifeTime = lampRow.LifeTime;
                newLamp.LifeTimeErr = lampRow.LifeTimeErr;
                newLamp.LifeTimeWarning = lampRow.LifeTimeWarning;
                newLamp.Remain = lampRow.Remain;

                dist.Lamps.Add(newLamp);
            }
        }

        private void convertFromModelOptionRowsToInstance(ModelInfoMasterDataSet.ModelOptionRow[] rows, ClsBRIRORENModelInfo dist)
        {
            // Clears first, then appends the options in the ModelTypeIndex order the caller sorted
            // by.
            dist.ModelOptions.Clear();
            foreach (var optionRow in rows)
            {
                var newOption = new ClsBRIRORENModelInfo.ModelOption();
                newOption.ModelTypes = optionRow.ModelType;
                newOption.LampModels = optionRow.LampModel;
                newOption.FilterModels = optionRow.FilterModel;

                dist.ModelOptions.Add(newOption);
            }
        }

        private void convertFromModelLampOutputRowsToInstance(ModelInfoMasterDataSet.ModelLampOutputOptionRow[] rows, ClsBRIRORENModelInfo dist)
        {
            // A new dictionary replaces the old one. A Name repeated in the rows throws
            // ArgumentException.
            var lampOutput = new Dictionary<string, string>();
            foreach (var row in rows)
            {
                lampOutput.Add(row.Name, row.Value);
            }
            dist.LampOutputOption = lampOutput;
        }

        private void convertFromParamVirtualInputRowsToInstance(ModelInfoMasterDataSet.ChParamVirtualInputRow[] rows, ClsBRIRORENModelInfo dist)
        {
            // Values are appended in InputIndex order, so a gap in the indices closes up rather
            // than leaving a null slot.
            dist.ChParamVirtualInputList.Clear();
            foreach (var row in rows)
            {
                dist.ChParamVirtualInputList.Add(row.Value);
            }
        }

        private bool loadTextFiles()
        {
            // Reads both files fully before any parsing. If either read fails, it returns false
            // with no state changed.
            bool isSucceeded = true;

            #region text:pctmodel...

            string filePath = Path.Combine(_sourceDirectoryPath, MODEL_INFO_BASE_FILE);

            string text = null;
            try
            {
                // The model text is read as UTF-8. The error-code text below uses StreamReader's
                // default, which detects a byte-order mark and otherwise also reads UTF-8.
                using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
                {
                    text = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                isSucceeded = false;
            }
            if (!isSucceeded)
            {
                return false;
            }

            #endregion

            #region text:errcode...

            filePath = Path.Combine(_sourceDirectoryPath, ERR_CODE_BASE_FILE);

            string errCodeText = null;
            try
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    errCodeText = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                isSucceeded = false;
            }
            if (!isSucceeded)
            {
                return false;
            }

            #endregion

            #region parsing...

            // _generalInfo is replaced here even if a later step fails. The same text is then
            // parsed a second time, for its sections.
            if (!ParseBRIRORENModelInfoTxtGeneral(text, out _generalInfo))
            {
                return false;
            }
            List<ClsBRIRORENModelInfo> models;
            if (!ParseBRIRORENModelInfoTxt(text, out models))
            {
                return false;
            }
            // Merges into the current dictionary rather than replacing it. Existing types keep
            // their record unless the new one has a higher InfoVersion.
            putModelInfoDict(models);

            List<ClsPMTErrCode> errCodes;
            if (!ParsePMTErrCodeTxt(errCodeText, out errCodes))
            {
                return false;
            }
            // Error codes are merged only after the model merge; a failed error-code parse leaves
            // the models already merged.
            putErrCodeInfoDict(errCodes);

            #endregion

            return true;
        }

        private bool loadTextFilesGeneral()
        {
            // Same read as loadTextFiles, but only the header is parsed, and the dictionaries are
            // not touched.
            bool isSucceeded = true;

            #region text:pctmodel...

            string filePath = Path.Combine(_sourceDirectoryPath, MODEL_INFO_BASE_FILE);

            string text = null;
            try
            {
                using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
                {
                    text = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                isSucceeded = false;
            }
            if (!isSucceeded)
            {
                return false;
            }

            #endregion

            #region parsing...

            if (!ParseBRIRORENModelInfoTxtGeneral(text, out _generalInfo))
            {
                return false;
            }

            #endregion

            return true;
        }

        private void putModelInfoDict(List<ClsBRIRORENModelInfo> models)
        {
            lock (_lockModelInfo)
            {
                // New SeriesIDs start above the highest one already stored. With records 1 and 2
                // present, two incoming records get 3 and 4, and an empty dictionary starts at 1.
                // Every incoming record takes an ID, even one that ends up under no key.
                var newModelNum = 0UL;
                foreach (var model in _modelInfoDic.CreateValuesList())
                {
                    newModelNum = Math.Max(newModelNum, model.SeriesID);
                }
                newModelNum++;

                foreach (var model in models)
                {
                    model.SeriesID = newModelNum;
                    newModelNum++;
                    if (model.PJType != null)
                    {
                        // PJType A,B registers the same instance under A and under B. Names are
                        // split on commas only and are not trimmed, so "A, B" yields the key " B".
                        foreach (var type in model.PJType.Split(','))
                        {
                            /* 同じプロジェクタ機種の情報が登録されている時 */
                            if (_modelInfoDic.ContainsKey(type) && _modelInfoDic[type].InfoVersion < model.InfoVersion)
                            {
                                /* 登録済みのデータより新しいInfoVersionのデータなら登録済みのデータを削除 */
                                _modelInfoDic.Remove(type);
                            }
                            // PutPassive adds only when the key is free. After the removal above,
                            // a higher InfoVersion wins, while an equal or lower one leaves the
                            // stored record in place and IsDirty unchanged.
                            if (_modelInfoDic.PutPassive(type, model))
                            {
                                _isDirty = true;
                            }
                        }
                    }
                }
            }
        }

        private void putErrCodeInfoDict(List<ClsPMTErrCode> codes)
        {
            lock (_lockErrCode)
            {
                // IDs are numbered as in putModelInfoDict, starting above the highest SeriesID
                // stored.
                ulong newID = 0UL;

                foreach (var errCode in _errCodeDic.CreateValuesList())
                {
                    newID = Math.Max(newID, errCode.SeriesID);
                }
                newID++;

                // The lazy match splits [A][B] into [A] and [B] instead of one match spanning
                // both. Text outside the brackets, such as commas, is ignored.
                Regex matchTypes = new Regex(@"\[.+?\]");

                foreach (var code in codes)
                {
                    code.SeriesID = newID;
                    newID++;
                    if (code.PJType != null)
                    {
                        foreach (Match m in matchTypes.Matches(code.PJType))
                        {
                            // Strips the brackets, so [A] becomes A.
                            var type = m.Value.Substring(1, m.Value.Length - 2);
                            /* 同じプロジェクタ機種のエラーコードが登録されている時 */
                            if (_errCodeDic.ContainsKey(type) && _errCodeDic[type].InfoVersion < code.InfoVersion)
                            {
                                /* 登録済みのデータより新しいInfoVersionのデータなら登録済みのデータを削除 */
                                _errCodeDic.Remove(type);
                            }
                            // Same rule as for models: a new table takes a key only if the key is
                            // free after the version check above.
                            if (_errCodeDic.PutPassive(type, code))
                            {
                                _isDirty = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region methods for saveXml()...

        private void fillGeneralInfo(ModelInfoMasterDataSet ds)
        {
            //--- header

            var header = ds.General.NewGeneralRow();
            // Writes one General row with ID 1. Every child row points at it through GeneralID,
            // which is what loadGeneralFromDataSet selects on.
            var headerId = 1UL;

            header.ID = headerId;
            header.ChCtrlButtonNo = _generalInfo.ChCtrlButtonNo;
            header.PjModelInfoVer = _generalInfo.PjModelInfoVer;
            // The versions come from the running assembly, not from _generalInfo, so LoadXml's
            // version check passes only for a master written by the same build.
            header.ApplicationVersion = ClsBRIRORENMisc.GetVersionString();
            header.AssemblyVersion = ClsBRIRORENMisc.GetVersion().ToString();
            header.DlBoxCtrlBtnNo = _generalInfo.DigitalBoxControlButtonNumber;

            ds.General.AddGeneralRow(header);

            //--- ch_ctrl_button

            var idxSeqChCtrlButton = 1;
            // Indices start at 1 and follow list order, counting null padding slots too, so
            // sorting by ButtonIndex on load restores the order.
            foreach (var chCtrlButtonStr in _generalInfo.ChCtrlButtonList)
            {
                var trib = ds.ChCtrlButton.NewChCtrlButtonRow();
                trib.GeneralID = headerId;
                trib.ButtonIndex = idxSeqChCtrlButton;
                trib.Value = chCtrlButtonStr;

                ds.ChCtrlButton.AddChCtrlButtonRow(trib);

                idxSeqChCtrlButton++;
            }

            //--- ch_virtual_input

            var idxSeqChVirtInButton = 1;
            foreach (var chVirtInButtonStr in _generalInfo.ChVirtualInputButtonList)
            {
                var trib = ds.ChVirtualInputButton.NewChVirtualInputButtonRow();
                trib.GeneralID = headerId;
                trib.ButtonIndex = idxSeqChVirtInButton;
                trib.Value = chVirtInButtonStr;

                ds.ChVirtualInputButton.AddChVirtualInputButtonRow(trib);

                idxSeqChVirtInButton++;
            }

            //--- dl_box_ctrl_btn

            var idxSeqDlCtrlButton = 1;
            foreach (var dlCtrlButtonStr in _generalInfo.DigitalBoxControlButtonList)
            {
                var trib = ds.DigitalLinkBoxCtrlButton.NewDigitalLinkBoxCtrlButtonRow();
                trib.GeneralID = headerId;
                trib.ButtonIndex = idxSeqDlCtrlButton;
                trib.Value = dlCtrlButtonStr;

                ds.DigitalLinkBoxCtrlButton.AddDigitalLinkBoxCtrlButtonRow(trib);

                idxSeqDlCtrlButton++;
            }

            //--- dl_box_vl_in_btn

            var idxSeqDlVirtInButton = 1;
            foreach (var dlVirtInButtonStr in _generalInfo.DigitalBoxVirtualInputButtonList)
            {
                var trib = ds.DigitalLinkBoxVirtualInputButton.NewDigitalLinkBoxVirtualInputButtonRow();
                trib.GeneralID = headerId;
                trib.ButtonIndex = idxSeqDlVirtInButton;
                trib.Value = dlVirtInButtonStr;

                ds.DigitalLinkBoxVirtualInputButton.AddDigitalLinkBoxVirtualInputButtonRow(trib);

                idxSeqDlVirtInButton++;
            }

            //--- dl_box_prm_vl_in

            var idxSeqDlParamVirtInButton = 1;
            foreach (var dlParamVirtInButtonStr in _generalInfo.DigitalBoxParamVirtualInputList)
            {
                var trib = ds.DigitalLinkParamVirtualInput.NewDigitalLinkParamVirtualInputRow();
                trib.GeneralID = headerId;
                trib.InputIndex = idxSeqDlParamVirtInButton;
                trib.Value = dlParamVirtInButtonStr;

                ds.DigitalLinkParamVirtualInput.AddDigitalLinkParamVirtualInputRow(trib);

                idxSeqDlParamVirtInButton++;
            }
        }

        private void fillErrCodeInfo(ModelInfoMasterDataSet ds)
        {
            // storedSeries records which SeriesIDs already have rows, so an instance shared by
            // several keys is written once. Keys A and B on an instance with SeriesID 3 give one
            // ErrCode row 3 with its bits, plus two ErrCodeType rows, (A, 3) and (B, 3).
            var storedSeries = new Dictionary<ulong, object>();
            foreach (var kvSet in _errCodeDic.CreateKeyValuePairList())
            {
                var errCode = kvSet.Value;
                var errCodeSeriesID = errCode.SeriesID;
                if (!storedSeries.ContainsKey(errCodeSeriesID))
                {
                    var newErrCode = ds.ErrCode.NewErrCodeRow();
                    newErrCode.ErrCodeSeriesID = errCodeSeriesID;
                    newErrCode.InfoVersion = errCode.InfoVersion;
                    ds.ErrCode.AddErrCodeRow(newErrCode);

                    var numBit = errCode.BitInfoList.Count;
                    for (int i = 0; i < numBit; i++)
                    {
                        var bit = errCode.BitInfoList[i];
                        var newErrCodeBit = ds.ErrCodeBit.NewErrCodeBitRow();
                        newErrCodeBit.ErrCodeSeriesID = errCodeSeriesID;
                        // Seq starts at 0 here, unlike the 1-based indices elsewhere. Loading only
                        // sorts by it.
                        newErrCodeBit.Seq = i;
                        newErrCodeBit.BitNum = bit.BitNum;
                        newErrCodeBit.ErrStr = bit.ErrStr;
                        ds.ErrCodeBit.AddErrCodeBitRow(newErrCodeBit);
                    }

                    storedSeries.Add(errCodeSeriesID, null);
                }
                var newErrCodeType = ds.ErrCodeType.NewErrCodeTypeRow();
                newErrCodeType.PJType = kvSet.Key;
                newErrCodeType.ErrCodeSeriesID = errCodeSeriesID;
                ds.ErrCodeType.AddErrCodeTypeRow(newErrCodeType);
            }
        }

        private void fillModelInfo(ModelInfoMasterDataSet ds)
        {
            // Same scheme as fillErrCodeInfo. The model, its lamps, options, lamp output options
            // and parameter inputs are written once per SeriesID, and each type key adds one
            // ModelType row.
            var storedSeries = new Dictionary<ulong, object>();
            foreach (var mapItem in _modelInfoDic.CreateKeyValuePairList())
            {
                var model = mapItem.Value;
                var modelSeriesID = model.SeriesID;

                if (!storedSeries.ContainsKey(modelSeriesID))
                {
                    fillModelBaseInfo(model, ds);
                    fillModelLampInfo(model, ds);
                    fillModelOptionInfo(model, ds);
                    fillModelLampOutputInfo(model, ds);
                    fillParamVirtualInputInfo(model, ds);
                    storedSeries.Add(modelSeriesID, null);
                }

                var newModelType = ds.ModelType.NewModelTypeRow();
                newModelType.PJType = mapItem.Key;
                newModelType.ModelSeriesID = modelSeriesID;
                ds.ModelType.AddModelTypeRow(newModelType);
            }
        }

        private void fillModelBaseInfo(ClsBRIRORENModelInfo src, ModelInfoMasterDataSet ds)
        {
            // Mirror of convertModelFromRowToInstance, and both lists of fields must stay in step.
            var newModel = ds.Model.NewModelRow();

            newModel.ModelSeriesID = src.SeriesID;
            newModel.InfoVersion = src.InfoVersion;
            newModel.LampSelect = src.LampSelect;
            newModel.LampOutput = src.LampOutput;
            newModel.IntakeTemp = src.IntakeTemp;
            newModel.IntakeTempErr = src.IntaleTempErr;
            newModel.ExhaustTemp = src.ExhaustTemp;
            newModel.ExhaustTempErr = src.ExhaustTempErr;
            newModel.OptTemp = src.OptTemp;
            newModel.OptTempErr = src.OptTempErr;
            newModel.SetRunTime = src.SetRunTime;
            newModel.SelfDiagnoses = src.SelfDiagnoses;
            newModel.SerialNumber = src.SerialNumber;
            newModel.InputSignal = src.InputSignal;
            newModel.PassSupportLevel = src.PassSupportLevel;
            newModel.PassSysLogSetting = src.PassSysLogSetting;
            newModel.PassSysLogStart = src.PassSysLogStart;
            newModel.PassSysLogEnd = src.PassSysLogEnd;
            newModel.PassLampLogSetting = src.PassLampLogSetting;
            newModel.PassLampLogStart = src.PassLampLogStart;
            newModel.PassLampLogEnd = src.PassLampLogEnd;
            newModel.PassAcfLogSetting = src.PassAcfLogSetting;
            newModel.PassAcfLogStart = src.PassAcfLogStart;
            newModel.PassAcfLogEnd = src.PassAcfLogEnd;
            newModel.PassBrightLogSetting = src.PassBrightLogSetting;
            newModel.PassBrightLogStart = src.PassBrightLogStart;
            newModel.PassBrightLogEnd = src.PassBrightLogEnd;
            newModel.ModelTypeNumber = src.ModelTypeNumber;
            newModel.SubSoftVer = src.SubSoftVer;
            newModel.TimeZone = src.TimeZone;
            newModel.MuteCmdButton1 = src.MuteCmdButton1;
            newModel.MuteCmdButton2 = src.MuteCmdButton2;
            newModel.BrightnessControl = src.BrightnessControl;
            newModel.CCSetting = src.CcSetting;
            newModel.PassSensorValue = src.PassSensorValue;
            newModel.PassFactorySensorValue = src.PassFactorySensorValue;
            newModel.PassCoolingCondition = src.PassCoolingCondition;
            newModel.PassLampSerialNumber = src.PassLampSerialNumber;
            newModel.PassFilterSetting = src.PassFilterSetting;
            newModel.EcoSupport = (int)src.EcoSupport;
            newModel.ImageDistSupport = (int)src.ImageDistSupport;
            newModel.DigitalLink = src.DigitalLink;
            newModel.ElectricPowerMonitor = src.ElectricPowerMonitor;
            newModel.WirelessSetting = src.WirelessSetting;
            newModel.SignageSupport = src.SignageSupport;
            newModel.CategoryStatus = (int)src.CategoryStatus;
            newModel.FanTargetNum = src.FanTargetNum;
            newModel.FanRegularNum = src.FanRegularNum;
            newModel.FanWarningNum = src.FanWarningNum;
            newModel.PowerSaveSetting = src.PowerSaveSetting;
            newModel.BoardTempNum = src.BoardTempNum;
            newModel.BoardTempWarningNum = src.BoardTempWarningNum;
            newModel.ExhaustTempNum = src.ExhaustTempNum;
            newModel.ExhaustTempWarningNum = src.ExhaustTempWarningNum;
            newModel.IntakeTempNum = src.IntakeTempNum;
            newModel.IntakeTempWarningNum = src.IntakeTempWarningNum;
            newModel.PanelTempNum = src.PanelTempNum;
            newModel.PanelTempWarningNum = src.PanelTempWarningNum;
            newModel.InputChannel = src.InputChannelInfo;
            newModel.ContentListSupport = src.ContentListSupport;
            newModel.WebControlSupport = src.WebControlSupport;
            newModel.LightIDSupport = src.LightIDSupport;
            newModel.DisplayRecallCmdSupport = src.DisplayRecallCmdSupport;
            newModel.MirroringSupport = src.MirroringSupport;
            newModel.InputChNumExt = src.InputChNumExt;
            newModel.LogtoolV2Support = src.LogtoolV2Support;
            newModel.TelopSupport = (int)src.TelopSupport;
            newModel.PreviewSupport = src.PreviewSupport;
            newModel.Voltage2Support = src.Voltage2Support;
            newModel.ScreenTransferSupport = src.ScreenTransferSupport;
            newModel.PJLink2Setting = src.PJLink2Setting;
            newModel.CloningSupport = src.CloningSupport;

            ds.Model.AddModelRow(newModel);
        }

        private void fillModelLampInfo(ClsBRIRORENModelInfo src, ModelInfoMasterDataSet ds)
        {
            // LampIndex counts from 1 in Lamps order, which loadModelsFromDataSet sorts by.
            int iLampNo = 1;
            foreach (ClsBRIRORENModelInfo.Lamp lamp in src.Lamps)
            {
                ModelInfoMasterDataSet.ModelLampRow newLamp = ds.ModelLamp.NewModelLampRow();
                newLamp.ModelSeriesID = src.SeriesID;
                newLamp.LampIndex = iLampNo;
                newLamp.RunTime = lamp.RunTime;
                newLamp.RunTimeErr = lamp.RunTimeErr;
                newLamp.LifeTime = lamp.LifeTime;
                newLamp.LifeTimeErr = lamp.LifeTimeErr;
                newLamp.LifeTimeWarning = lamp.LifeTimeWarning;
                newLamp.Remain = lamp.Remain;
                ds.ModelLamp.AddModelLampRow(newLamp);
                iLampNo += 1;
            }
        }

        private void fillModelOptionInfo(ClsBRIRORENModelInfo src, ModelInfoMasterDataSet ds)
        {
            // ModelTypeIndex counts from 1 in ModelOptions order.
            int typeIndex = 1;
            foreach (ClsBRIRORENModelInfo.ModelOption option in src.ModelOptions)
            {
                ModelInfoMasterDataSet.ModelOptionRow newOption = ds.ModelOption.NewModelOptionRow();
                newOption.ModelSeriesID = src.SeriesID;
                newOption.ModelTypeIndex = typeIndex;
                newOption.ModelType = option.ModelTypes;
                newOption.LampModel = option.LampModels;
                newOption.FilterModel = option.FilterModels;
                ds.ModelOption.AddModelOptionRow(newOption);
                typeIndex += 1;
            }
        }

        private void fillModelLampOutputInfo(ClsBRIRORENModelInfo src, ModelInfoMasterDataSet ds)
        {
            // One row per dictionary entry. The order carries no meaning, since loading rebuilds a
            // dictionary.
            foreach (var kvp in src.LampOutputOption)
            {
                var newOption = ds.ModelLampOutputOption.NewModelLampOutputOptionRow();
                newOption.ModelSeriesID = src.SeriesID;
                newOption.Name = kvp.Key;
                newOption.Value = kvp.Value;
                ds.ModelLampOutputOption.AddModelLampOutputOptionRow(newOption);
            }
        }

        private void fillParamVirtualInputInfo(ClsBRIRORENModelInfo src, ModelInfoMasterDataSet ds)
        {
            // Every slot gets a row with InputIndex = slot + 1, so the indices are contiguous and
            // the list order comes back on load.
            var numData = src.ChParamVirtualInputList.Count;
            for (int i = 0; i < numData; i++)
            {
                var newData = ds.ChParamVirtualInput.NewChParamVirtualInputRow();
                newData.ModelSeriesID = src.SeriesID;
                newData.InputIndex = i + 1;
                newData.Value = src.ChParamVirtualInputList[i];
                ds.ChParamVirtualInput.AddChParamVirtualInputRow(newData);
            }
        }

        /// <summary>
        /// Wraps a Dictionary and locks on it around each single operation. A sequence such as
        /// ContainsKey followed by the indexer is two separate locked steps, so callers needing one
        /// combined step, like the merge methods, also hold an outer lock.
        /// </summary>
        private class ThreadSafeDictionary<TKey, TValue>
        {
            private Dictionary<TKey, TValue> _dic = new Dictionary<TKey, TValue>();

            public TValue this[TKey key]
            {
                get
                {
                    // Throws KeyNotFoundException for a missing key, as Dictionary does.
                    TValue result;
                    lock (_dic)
                    {
                        result = _dic[key];
                    }
                    return result;
                }
                set
                {
                    lock (_dic)
                    {
                        _dic[key] = value;
                    }
                }
            }

            /// <summary>
            /// Throws ArgumentException when the key already exists. The load methods use it right
            /// after Clear.
            /// </summary>
            public void Add(TKey key, TValue value)
            {
                lock (_dic)
                {
                    _dic.Add(key, value);
                }
            }

            /// <summary>
            /// Adds only if the key is absent and reports whether it did. An existing value is
            /// never overwritten.
            /// </summary>
            public bool PutPassive(TKey key, TValue value)
            {
                var updated = false;
                lock (_dic)
                {
                    if (!_dic.ContainsKey(key))
                    {
                        _dic.Add(key, value);
                        updated = true;
                    }
                }
                return updated;
            }

            /// <summary>
            /// Returns false for a missing key instead of throwing.
            /// </summary>
            public bool Remove(TKey key)
            {
                var removed = false;
                lock (_dic)
                {
                    if (_dic.ContainsKey(key))
                    {
                        _dic.Remove(key);
                        removed = true;
                    }
                }
                return removed;
            }

            public void Clear()
            {
                lock (_dic)
                {
                    _dic.Clear();
                }
            }

            public bool ContainsKey(TKey key)
            {
                var result = false;
                lock (_dic)
                {
                    result = _dic.ContainsKey(key);
                }
                return result;
            }

            /// <summary>
            /// Copies the pairs while holding the lock, so callers can iterate the copy while
            /// others change the dictionary.
            /// </summary>
            public List<KeyValuePair<TKey, TValue>> CreateKeyValuePairList()
            {
                var keyValuePairList = new List<KeyValuePair<TKey, TValue>>();
                lock (_dic)
                {
                    keyValuePairList.AddRange(_dic);
                }
                return keyValuePairList;
            }

            /// <summary>
            /// Copies the values the same way. An instance stored under several keys appears once
            /// per key.
            /// </summary>
            public List<TValue> CreateValuesList()
            {
                var valuesList = new List<TValue>();
                lock (_dic)
                {
                    valuesList.AddRange(_dic.Values);
                }
                return valuesList;
            }
        }
        #endregion
    }
}
