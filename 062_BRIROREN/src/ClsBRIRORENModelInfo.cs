/*
 * Stores the values for one projector model: identity keys, lamp-output labels, temperature and
 * log flags, capability flags, up to four lamps and five model-type slots. Most values are plain
 * int, string or enum fields behind get/set pairs with no checks. Lamp data lives in a List<Lamp>
 * and model-type data in a List<ModelOption>. The numbered properties such as Lamp2RunTime or
 * FilterModel4 reach those lists through helper methods, which grow a list on write and return a
 * default on read when the slot is missing. SetLampOutputOption parses a "key:label" string into a
 * dictionary, and GetLampOutputDisplay looks labels up in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIROREN
{
    /// <summary>
    /// プロジェクタ機種別情報クラス
    /// 機種毎に定義の内容が変わるような情報を管理する（機種毎の定義ファイルから読み込んだ内容を格納）
    /// </summary>
    public class ClsBRIRORENModelInfo
    {
        /// <summary>
        /// SeriesID, PJType and InfoVersion match the three identity fields that ClsPMTErrCode also
        /// carries; none of them gets a default here beyond the language's 0 or null.
        /// </summary>
        private ulong _seriesID;
        private string _PJType;
        private int _infoVersion;

        private int _LampSelect;
        private int _LampOutput;
        /// <summary>
        /// Created with the object. SetLampOutputOption clears and refills this same instance. The
        /// LampOutputOption setter can put a different dictionary in its place, after which this
        /// class and the caller share that object.
        /// </summary>
        private Dictionary<string, string> _lampOutputDic = new Dictionary<string, string>();

        private int _IntakeTemp;
        private int _IntaleTempErr;
        private int _ExhaustTemp;
        private int _ExhaustTempErr;
        private int _OptTemp;
        private int _OptTempErr;
        /// <summary>
        /// Index 0 holds Lamp1 and index 3 holds Lamp4. The list grows only as far as the highest
        /// lamp index written through a LampN setter, plus whatever callers add through Lamps.
        /// </summary>
        private List<Lamp> _lamps = new List<Lamp>();
        private int _SetRunTime;
        private int _SelfDiagnoses;
        private int _SerialNumber;
        private int _InputSignal;

        private int _PassSupportLevel;

        private int _PassSysLogSetting;
        private int _PassSysLogStart;
        private int _PassSysLogEnd;
        private int _PassLampLogSetting;
        private int _PassLampLogStart;
        private int _PassLampLogEnd;
        private int _PassAcfLogSetting;
        private int _PassAcfLogStart;
        private int _PassAcfLogEnd;
        private int _PassBrightLogSetting;
        private int _PassBrightLogStart;
        private int _PassBrightLogEnd;

        private int _ModelTypeNumber;

        /// <summary>
        /// Index 0 backs ModelType1, LampModel1 and FilterModel1, and index 4 backs the fifth set.
        /// The list grows only when one of those setters writes past the current end, or when
        /// callers add through ModelOptions.
        /// </summary>
        private List<ModelOption> _modelOptions = new List<ModelOption>();

        private int _SubSoftVer;

        private int _TimeZone;

        /// <summary>
        /// Exposed get-only, so callers fill this list in place rather than replacing it.
        /// </summary>
        private List<string> _ChParamVirtualInputList = new List<string>(); // チャンネル選択用入力一覧

        private int _MuteCmdButton1;
        private int _MuteCmdButton2;
        private int _BrightnessControl;
        private int _CcSetting;

        private int _PassSensorValue;
        private int _PassFactorySensorValue;

        private int _PassCoolingCondition;
        private int _PassLampSerialNumber;

        private int _PassFilterSetting;
        private EnuEcoSupport _ecoSupport;
        private EnuImageDistSupport _imageDistSupport;

        private int _digitalLink;
        private int _electricPowerMonitor;
        private int _wirelessSetting;
        private int _signageSupport;
        private int _contentListSupport;
        /// <summary>
        /// Starts at 1, unlike every other int field in this class, which starts at 0, so
        /// WebControlSupport reads 1 on a fresh object.
        /// </summary>
        private int _webControlSupport = 1;

        private EnuCategoryStatus _categoryStatus;

        private int _fanTargetNum;
        private int _fanRegularNum;
        private int _fanWarningNum;
        private int _powerSaveSetting;
        private int _boardTempNum;
        private int _boardTempWarningNum;
        private int _exhaustTempNum;
        private int _exhaustTempWarningNum;
        private int _intakeTempNum;
        private int _intakeTempWarningNum;
        private int _panelTempNum;
        private int _panelTempWarningNum;
        //v2.9.5対応 StandboxMode
        private int _inputChannelInfo;
        //v2.9.5対応 Lightia
        private int _lightIDSupport;

        //v2.9.5対応 WebApllication
        private int _displayRecallCmdSupport;

        //v2.9.5対応 Miroring
        private int _mirroringSupport;

        //v2.9.5対応 入力切替拡張
        private int _inputChNumExt;

        //v2.9.5対応 LogTool
        private int _logtoolV2Support;

        //v2.10対応 電子透かし対応
        private EnuTelopSupport _telopSupport;

        //v2.10対応 リアルタイムプレビュー対応
        private int _previewSupport;

        //v2.11.5対応 電源電圧情報２対応
        private int _voltage2Support;

        //v2.11.6対応 PJWatch画面転送
        private int _screenTransferSupport;

        //v2.12.1対応 PJLINK、ネットワーク2情報対応
        private int _pjlink2Setting;

        //v2.13.0対応 クローニング対応
        private int _cloningSupport;

        /// <summary>
        /// モデルシリーズID
        /// </summary>
        public ulong SeriesID
        {
            get { return _seriesID; }
            set { _seriesID = value; }
        }

        /// <summary>
        /// モデルタイプ
        /// </summary>
        public string PJType
        {
            get { return _PJType; }
            set { _PJType = value; }
        }

        /// <summary>
        /// Infoバージョン
        /// </summary>
        public int InfoVersion
        {
            get { return _infoVersion; }
            set { _infoVersion = value; }
        }

        /// <summary>
        /// LAMP準拠機種選択
        /// </summary>
        public int LampSelect
        {
            // Stored as given; nothing in this class reads LampSelect.
            get { return _LampSelect; }
            set { _LampSelect = value; }
        }

        /// <summary>
        /// LAMP選択機能
        /// </summary>
        public int LampOutput
        {
            // GetLampOutputDisplay returns labels only when this holds 2; this class checks no
            // other value.
            get { return _LampOutput; }
            set { _LampOutput = value; }
        }

        /// <summary>
        /// LAMP選択機能の内容
        /// </summary>
        public Dictionary<string, string> LampOutputOption
        {
            // Returns the live dictionary, so edits made through it change what
            // GetLampOutputDisplay finds.
            get { return _lampOutputDic; }
            // Replaces the dictionary reference outright; if null is assigned, the next
            // SetLampOutputOption call throws at Clear.
            set { _lampOutputDic = value; }
        }
        /// <summary>
        /// Rebuilds the label dictionary from a comma-separated list of key:label pairs. Example:
        /// "A:Low,B:High,A:Eco,C,D:x:y" ends as {A→Eco, B→High}. "C" splits into one part and
        /// "D:x:y" into three, so both are skipped, and the later A entry overwrites the earlier
        /// one.
        /// </summary>
        public void SetLampOutputOption(string value)
        {
            // Parts are not trimmed, so " B:High" stores the key " B". A null value throws here,
            // before Clear runs, so the old entries stay in place.
            string[] split = value.Split(',');

            // Clearing first makes the new string replace earlier entries rather than merge with
            // them. An empty string splits into one empty piece, which is skipped, so the
            // dictionary ends up empty.
            _lampOutputDic.Clear();

            foreach (var item in split)
            {
                string[] itemSplit = item.Split(':');
                // Pieces without exactly one colon are dropped, including the empty pieces
                // produced by ",," or a trailing comma.
                if (itemSplit.Length != 2) { continue; }     // 念のためチェック

                // 既に存在してたら上書き
                if (_lampOutputDic.ContainsKey(itemSplit[0]))
                {
                    _lampOutputDic[itemSplit[0]] = itemSplit[1];
                }
                else
                {
                    _lampOutputDic.Add(itemSplit[0], itemSplit[1]);
                }
            }
        }

        /// <summary>
        /// Returns the label for key only when LampOutput is 2. For any other LampOutput, a null or
        /// empty key, or a key not in the dictionary, it returns null, so callers must handle null.
        /// Example: after SetLampOutputOption("A:Low") with LampOutput 2, "A" gives "Low" and "B"
        /// gives null; with LampOutput 1, both give null.
        /// </summary>
        public string GetLampOutputDisplay(string key)
        {
            string display = null;
            // The conditions short-circuit left to right, so the dictionary is touched only when
            // LampOutput is 2 and key is non-empty.
            if (_LampOutput == 2 && !String.IsNullOrEmpty(key) && _lampOutputDic.ContainsKey(key))
            {
                display = _lampOutputDic[key];
            }

            return display;
        }

        /// <summary>
        /// 吸気温度
        /// </summary>
        public int IntakeTemp
        {
            get { return _IntakeTemp; }
            set { _IntakeTemp = value; }
        }

        /// <summary>
        /// 吸気温度エラー有無
        /// </summary>
        public int IntaleTempErr
        {
            get { return _IntaleTempErr; }
            set { _IntaleTempErr = value; }
        }

        /// <summary>
        /// 排気温度
        /// </summary>
        public int ExhaustTemp
        {
            get { return _ExhaustTemp; }
            set { _ExhaustTemp = value; }
        }

        /// <summary>
        /// 排気温度エラー有無
        /// </summary>
        public int ExhaustTempErr
        {
            get { return _ExhaustTempErr; }
            set { _ExhaustTempErr = value; }
        }

        /// <summary>
        /// 光学部温度
        /// </summary>
        public int OptTemp
        {
            get { return _OptTemp; }
            set { _OptTemp = value; }
        }

        /// <summary>
        /// 光学部温度エラー有無
        /// </summary>
        public int OptTempErr
        {
            get { return _OptTempErr; }
            set { _OptTempErr = value; }
        }

        /// <summary>
        /// Get-only and live. The LampN properties index this list by position, so adding,
        /// inserting or removing entries here changes which Lamp object each of them reads and
        /// writes.
        /// </summary>
        public List<Lamp> Lamps
        {
            get { return _lamps; }
        }

        /// <summary>
        /// Lamp1使用時間
        /// </summary>
        public int Lamp1RunTime
        {
            // Goes through getLampRuntimeSafety, which returns 0 without growing the list when
            // Lamp1 does not exist yet. An absent lamp and a stored 0 therefore look the same.
            get { return getLampRuntimeSafety(0); }
            // fillLamps(0) must run before the index. Otherwise a first write on an empty list
            // would throw ArgumentOutOfRangeException instead of creating the entry.
            set { fillLamps(0); _lamps[0].RunTime = value; }
        }

        /// <summary>
        /// Lamp1使用時間エラー有無
        /// </summary>
        public int Lamp1RunTimeErr
        {
            // Same read-default and grow-on-write pattern as Lamp1RunTime, applied to the
            // RunTimeErr field of the same Lamp object.
            get { return getLampRuntimeErrSafety(0); }
            set { fillLamps(0); _lamps[0].RunTimeErr = value; }
        }

        /// <summary>
        /// Lamp1寿命
        /// </summary>
        public int Lamp1LifeTime
        {
            get { return getLampLifetimeSafety(0); }
            set { fillLamps(0); _lamps[0].LifeTime = value; }
        }

        /// <summary>
        /// Lamp1寿命エラー有無
        /// </summary>
        public int Lamp1LifeTimeErr
        {
            get { return getLampLifetimeErrSafety(0); }
            set { fillLamps(0); _lamps[0].LifeTimeErr = value; }
        }

        /// <summary>
        /// Lamp1寿命警告判定有無
        /// </summary>
        public int Lamp1LifeTimeWarning
        {
            get { return getLampLifetimeWarningSafety(0); }
            set { fillLamps(0); _lamps[0].LifeTimeWarning = value; }
        }

        /// <summary>
        /// Lamp2使用時間
        /// </summary>
        public int Lamp2RunTime
        {
            get { return getLampRuntimeSafety(1); }
            // A first write to any Lamp2 property creates two default lamps. Lamp1's values then
            // come from a real entry holding zeros rather than from the missing-slot default.
            set { fillLamps(1); _lamps[1].RunTime = value; }
        }

        /// <summary>
        /// Lamp2使用時間エラー有無
        /// </summary>
        public int Lamp2RunTimeErr
        {
            get { return getLampRuntimeErrSafety(1); }
            set { fillLamps(1); _lamps[1].RunTimeErr = value; }
        }

        /// <summary>
        /// Lamp2寿命
        /// </summary>
        public int Lamp2LifeTime
        {
            get { return getLampLifetimeSafety(1); }
            set { fillLamps(1); _lamps[1].LifeTime = value; }
        }

        /// <summary>
        /// Lamp2寿命エラー有無
        /// </summary>
        public int Lamp2LifeTimeErr
        {
            get { return getLampLifetimeErrSafety(1); }
            set { fillLamps(1); _lamps[1].LifeTimeErr = value; }
        }

        /// <summary>
        /// Lamp2寿命警告判定有無
        /// </summary>
        public int Lamp2LifeTimeWarning
        {
            get { return getLampLifetimeWarningSafety(1); }
            set { fillLamps(1); _lamps[1].LifeTimeWarning = value; }
        }

        /// <summary>
        /// Lamp3使用時間
        /// </summary>
        public int Lamp3RunTime
        {
            get { return getLampRuntimeSafety(2); }
            // Example: on an empty list, setting Lamp3RunTime = 500 adds three lamps. Lamp3RunTime
            // then reads 500, Lamp1RunTime and Lamp2RunTime read 0, and Lamps.Count becomes 3.
            set { fillLamps(2); _lamps[2].RunTime = value; }
        }

        /// <summary>
        /// Lamp3使用時間エラー有無
        /// </summary>
        public int Lamp3RunTimeErr
        {
            get { return getLampRuntimeErrSafety(2); }
            set { fillLamps(2); _lamps[2].RunTimeErr = value; }
        }

        /// <summary>
        /// Lamp3寿命
        /// </summary>
        public int Lamp3LifeTime
        {
            get { return getLampLifetimeSafety(2); }
            set { fillLamps(2); _lamps[2].LifeTime = value; }
        }

        /// <summary>
        /// Lamp3寿命エラー有無
        /// </summary>
        public int Lamp3LifeTimeErr
        {
            get { return getLampLifetimeErrSafety(2); }
            set { fillLamps(2); _lamps[2].LifeTimeErr = value; }
        }

        /// <summary>
        /// Lamp3寿命警告判定有無
        /// </summary>
        public int Lamp3LifeTimeWarning
        {
            get { return getLampLifetimeWarningSafety(2); }
            set { fillLamps(2); _lamps[2].LifeTimeWarning = value; }
        }

        /// <summary>
        /// Lamp4使用時間
        /// </summary>
        public int Lamp4RunTime
        {
            get { return getLampRuntimeSafety(3); }
            // Index 3 is the last lamp these properties reach; further lamps exist only if they
            // are added through Lamps.
            set { fillLamps(3); _lamps[3].RunTime = value; }
        }

        /// <summary>
        /// Lamp4使用時間エラー有無
        /// </summary>
        public int Lamp4RunTimeErr
        {
            get { return getLampRuntimeErrSafety(3); }
            set { fillLamps(3); _lamps[3].RunTimeErr = value; }
        }

        /// <summary>
        /// Lamp4寿命
        /// </summary>
        public int Lamp4LifeTime
        {
            get { return getLampLifetimeSafety(3); }
            set { fillLamps(3); _lamps[3].LifeTime = value; }
        }

        /// <summary>
        /// Lamp4寿命エラー有無
        /// </summary>
        public int Lamp4LifeTimeErr
        {
            get { return getLampLifetimeErrSafety(3); }
            set { fillLamps(3); _lamps[3].LifeTimeErr = value; }
        }

        /// <summary>
        /// Lamp4寿命警告判定有無
        /// </summary>
        public int Lamp4LifeTimeWarning
        {
            get { return getLampLifetimeWarningSafety(3); }
            set { fillLamps(3); _lamps[3].LifeTimeWarning = value; }
        }

        /// <summary>
        /// 積算使用時間
        /// </summary>
        public int SetRunTime
        {
            get { return _SetRunTime; }
            set { _SetRunTime = value; }
        }

        /// <summary>
        /// 自己診断結果
        /// </summary>
        public int SelfDiagnoses
        {
            get { return _SelfDiagnoses; }
            set { _SelfDiagnoses = value; }
        }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public int SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        /// <summary>
        /// 入力信号
        /// </summary>
        public int InputSignal
        {
            get { return _InputSignal; }
            set { _InputSignal = value; }
        }

        /// <summary>
        /// Lamp1残量
        /// </summary>
        public int Lamp1Remain
        {
            // Remain is stored on the same Lamp objects as the run-time and life-time values, so
            // writing Lamp1Remain also creates the entry that Lamp1RunTime reads.
            get { return getLampRemainSafety(0); }
            set { fillLamps(0); _lamps[0].Remain = value; }
        }

        /// <summary>
        /// Lamp2残量
        /// </summary>
        public int Lamp2Remain
        {
            get { return getLampRemainSafety(1); }
            set { fillLamps(1); _lamps[1].Remain = value; }
        }

        /// <summary>
        /// Lamp3残量
        /// </summary>
        public int Lamp3Remain
        {
            get { return getLampRemainSafety(2); }
            set { fillLamps(2); _lamps[2].Remain = value; }
        }

        /// <summary>
        /// Lamp4残量
        /// </summary>
        public int Lamp4Remain
        {
            get { return getLampRemainSafety(3); }
            set { fillLamps(3); _lamps[3].Remain = value; }
        }


        /// <summary>
        /// 支援サポート判定（20150217時点ではExtraのみ）
        /// </summary>
        public int PassSupportLevel
        {
            get { return _PassSupportLevel; }
            set { _PassSupportLevel = value; }
        }

        /// <summary>
        /// システムログ取得設定
        /// </summary>
        public int PassSysLogSetting
        {
            // Each Setting/Start/End group for the system, lamp, ACF and brightness logs is made
            // of independent ints; nothing here enforces an order or relation among them.
            get { return _PassSysLogSetting; }
            set { _PassSysLogSetting = value; }
        }

        /// <summary>
        /// システムログ取得開始
        /// </summary>
        public int PassSysLogStart
        {
            get { return _PassSysLogStart; }
            set { _PassSysLogStart = value; }
        }

        /// <summary>
        /// システムログ取得結果
        /// </summary>
        public int PassSysLogEnd
        {
            get { return _PassSysLogEnd; }
            set { _PassSysLogEnd = value; }
        }

        /// <summary>
        /// ランプログ取得設定
        /// </summary>
        public int PassLampLogSetting
        {
            get { return _PassLampLogSetting; }
            set { _PassLampLogSetting = value; }
        }

        /// <summary>
        /// ランプログ取得開始
        /// </summary>
        public int PassLampLogStart
        {
            get { return _PassLampLogStart; }
            set { _PassLampLogStart = value; }
        }

        /// <summary>
        /// ランプログ取得結果
        /// </summary>
        public int PassLampLogEnd
        {
            get { return _PassLampLogEnd; }
            set { _PassLampLogEnd = value; }
        }

        /// <summary>
        /// ACF使用時間取得設定
        /// </summary>
        public int PassAcfLogSetting
        {
            get { return _PassAcfLogSetting; }
            set { _PassAcfLogSetting = value; }
        }

        /// <summary>
        /// ACF使用時間取得開始
        /// </summary>
        public int PassAcfLogStart
        {
            get { return _PassAcfLogStart; }
            set { _PassAcfLogStart = value; }
        }

        /// <summary>
        /// ACF使用時間取得結果
        /// </summary>
        public int PassAcfLogEnd
        {
            get { return _PassAcfLogEnd; }
            set { _PassAcfLogEnd = value; }
        }

        /// <summary>
        /// 輝度・色再現性取得設定
        /// </summary>
        public int PassBrightLogSetting
        {
            get { return _PassBrightLogSetting; }
            set { _PassBrightLogSetting = value; }
        }

        /// <summary>
        /// 輝度・色再現性取得開始
        /// </summary>
        public int PassBrightLogStart
        {
            get { return _PassBrightLogStart; }
            set { _PassBrightLogStart = value; }
        }

        /// <summary>
        /// 輝度・色再現性取得結果
        /// </summary>
        public int PassBrightLogEnd
        {
            get { return _PassBrightLogEnd; }
            set { _PassBrightLogEnd = value; }
        }

        /// <summary>
        /// モデルタイプ数
        /// </summary>
        public int ModelTypeNumber
        {
            // Stored independently; nothing in this class compares it with ModelOptions.Count or
            // limits it to five.
            get { return _ModelTypeNumber; }
            set { _ModelTypeNumber = value; }
        }

        /// <summary>
        /// モデルタイプ1
        /// </summary>
        public string ModelType1
        {
            // Returns string.Empty when slot 0 does not exist. It returns null when the slot
            // exists but ModelTypes was never set, because ModelOption fields start as null.
            get { return getModelTypesSafety(0); }
            // fillModelOptions(0) creates the slot first so that the index cannot go out of range
            // on an empty list.
            set { fillModelOptions(0); _modelOptions[0].ModelTypes = value; }
        }

        /// <summary>
        /// モデルタイプ1ランプ情報
        /// </summary>
        public string LampModel1
        {
            // Example: setting only LampModel1 creates slot 0. Afterwards ModelType1 and
            // FilterModel1 read null, while ModelType2 still reads string.Empty because slot 1
            // does not exist.
            get { return getLampModelsSafety(0); }
            set { fillModelOptions(0); _modelOptions[0].LampModels = value; }
        }

        /// <summary>
        /// モデルタイプ1フィルタ情報
        /// </summary>
        public string FilterModel1
        {
            get { return getFilterModelsSafety(0); }
            set { fillModelOptions(0); _modelOptions[0].FilterModels = value; }
        }

        /// <summary>
        /// モデルタイプ2
        /// </summary>
        public string ModelType2
        {
            get { return getModelTypesSafety(1); }
            set { fillModelOptions(1); _modelOptions[1].ModelTypes = value; }
        }

        /// <summary>
        /// モデルタイプ2ランプ情報
        /// </summary>
        public string LampModel2
        {
            get { return getLampModelsSafety(1); }
            // Writing any slot-1 value on an empty list also creates slot 0, whose three strings
            // then read null instead of string.Empty.
            set { fillModelOptions(1); _modelOptions[1].LampModels = value; }
        }

        /// <summary>
        /// モデルタイプ2フィルタ情報
        /// </summary>
        public string FilterModel2
        {
            get { return getFilterModelsSafety(1); }
            set { fillModelOptions(1); _modelOptions[1].FilterModels = value; }
        }

        /// <summary>
        /// モデルタイプ3
        /// </summary>
        public string ModelType3
        {
            get { return getModelTypesSafety(2); }
            set { fillModelOptions(2); _modelOptions[2].ModelTypes = value; }
        }

        /// <summary>
        /// モデルタイプ3ランプ情報
        /// </summary>
        public string LampModel3
        {
            get { return getLampModelsSafety(2); }
            set { fillModelOptions(2); _modelOptions[2].LampModels = value; }
        }

        /// <summary>
        /// モデルタイプ3フィルタ情報
        /// </summary>
        public string FilterModel3
        {
            get { return getFilterModelsSafety(2); }
            set { fillModelOptions(2); _modelOptions[2].FilterModels = value; }
        }

        /// <summary>
        /// モデルタイプ4
        /// </summary>
        public string ModelType4
        {
            get { return getModelTypesSafety(3); }
            set { fillModelOptions(3); _modelOptions[3].ModelTypes = value; }
        }

        /// <summary>
        /// モデルタイプ4ランプ情報
        /// </summary>
        public string LampModel4
        {
            get { return getLampModelsSafety(3); }
            set { fillModelOptions(3); _modelOptions[3].LampModels = value; }
        }

        /// <summary>
        /// モデルタイプ4フィルタ情報
        /// </summary>
        public string FilterModel4
        {
            get { return getFilterModelsSafety(3); }
            set { fillModelOptions(3); _modelOptions[3].FilterModels = value; }
        }

        /// <summary>
        /// モデルタイプ5
        /// </summary>
        public string ModelType5
        {
            // Slot 4 is the last one the numbered properties reach. Setting any of the three
            // fifth-slot values grows the list to five entries.
            get { return getModelTypesSafety(4); }
            set { fillModelOptions(4); _modelOptions[4].ModelTypes = value; }
        }

        /// <summary>
        /// モデルタイプ5ランプ情報
        /// </summary>
        public string LampModel5
        {
            get { return getLampModelsSafety(4); }
            set { fillModelOptions(4); _modelOptions[4].LampModels = value; }
        }

        /// <summary>
        /// モデルタイプ5フィルタ情報
        /// </summary>
        public string FilterModel5
        {
            get { return getFilterModelsSafety(4); }
            set { fillModelOptions(4); _modelOptions[4].FilterModels = value; }
        }

        /// <summary>
        /// モデル情報
        /// </summary>
        public List<ModelOption> ModelOptions
        {
            // Get-only and live. The numbered model-type properties index it by position, so
            // entries added or removed here shift what they return.
            get { return _modelOptions; }
        }

        /// <summary>
        /// サブロム搭載機能
        /// </summary>
        public int SubSoftVer
        {
            get { return _SubSoftVer; }
            set { _SubSoftVer = value; }
        }

        /// <summary>
        /// タイムゾーン
        /// </summary>
        public int TimeZone
        {
            get { return _TimeZone; }
            set { _TimeZone = value; }
        }

        /// <summary>
        /// チャンネル選択用入力一覧
        /// </summary>
        public List<string> ChParamVirtualInputList
        {
            get { return _ChParamVirtualInputList; }
        }

        /// <summary>
        /// ミュート制御設定情報
        /// </summary>
        public int MuteCmdButton1
        {
            get { return _MuteCmdButton1; }
            set { _MuteCmdButton1 = value; }
        }

        /// <summary>
        /// ミュート制御設定情報
        /// </summary>
        public int MuteCmdButton2
        {
            get { return _MuteCmdButton2; }
            set { _MuteCmdButton2 = value; }
        }

        /// <summary>
        /// 輝度制御設定情報
        /// </summary>
        public int BrightnessControl
        {
            get { return _BrightnessControl; }
            set { _BrightnessControl = value; }
        }

        /// <summary>
        /// CC制御設定情報
        /// </summary>
        public int CcSetting
        {
            get { return _CcSetting; }
            set { _CcSetting = value; }
        }

        /// <summary>
        /// センサー値・及びセンサー値の単位取得可否(見栄え判定用)
        /// </summary>
        public int PassSensorValue
        {
            get { return _PassSensorValue; }
            set { _PassSensorValue = value; }
        }

        /// <summary>
        /// 工場センサー値取得可否
        /// </summary>
        public int PassFactorySensorValue
        {
            get { return _PassFactorySensorValue; }
            set { _PassFactorySensorValue = value; }
        }

        /// <summary>
        /// 吸排気状態値・及び吸排気状態値の単位取得可否(見栄え判定用)
        /// </summary>
        public int PassCoolingCondition
        {
            get { return _PassCoolingCondition; }
            set { _PassCoolingCondition = value; }
        }

        /// <summary>
        /// ランプシリアル番号
        /// </summary>
        public int PassLampSerialNumber
        {
            get { return _PassLampSerialNumber; }
            set { _PassLampSerialNumber = value; }
        }

        /// <summary>
        /// フィルタ設定時間
        /// </summary>
        public int PassFilterSetting
        {
            get { return _PassFilterSetting; }
            set { _PassFilterSetting = value; }
        }

        /// <summary>
        /// ECOサポート
        /// </summary>
        public EnuEcoSupport EcoSupport
        {
            // EcoSupport, ImageDistSupport, CategoryStatus and TelopSupport start at their enum's
            // zero value until assigned.
            get { return _ecoSupport; }
            set { _ecoSupport = value; }
        }

        /// <summary>
        /// 画像配信サポート
        /// </summary>
        public EnuImageDistSupport ImageDistSupport
        {
            get { return _imageDistSupport; }
            set { _imageDistSupport = value; }
        }

        /// <summary>
        /// デジタルリンク基本仕様(Ex+)
        /// </summary>
        public int DigitalLink
        {
            get { return _digitalLink; }
            set { _digitalLink = value; }
        }

        /// <summary>
        /// 電力モニター(Ex+)
        /// </summary>
        public int ElectricPowerMonitor
        {
            get { return _electricPowerMonitor; }
            set { _electricPowerMonitor = value; }
        }

        /// <summary>
        /// 無線状態変更可否(Ex+)
        /// </summary>
        public int WirelessSetting
        {
            get { return _wirelessSetting; }
            set { _wirelessSetting = value; }
        }

        /// <summary>
        /// サイネージサポート(Ex+)
        /// </summary>
        public int SignageSupport
        {
            get { return _signageSupport; }
            set { _signageSupport = value; }
        }

        /// <summary>
        /// モデルカテゴリステータス(Ex+)
        /// </summary>
        public EnuCategoryStatus CategoryStatus
        {
            get { return _categoryStatus; }
            set { _categoryStatus = value; }
        }

        /// <summary>
        /// FAN回転数目標値(Ex+)
        /// </summary>
        public int FanTargetNum
        {
            // Fan and temperature values are stored as given. Nothing here checks that a target,
            // regular and warning value relate to each other, or that a temperature relates to its
            // warning value.
            get { return _fanTargetNum; }
            set { _fanTargetNum = value; }
        }

        /// <summary>
        /// FAN回転通常値(Ex+)
        /// </summary>
        public int FanRegularNum
        {
            get { return _fanRegularNum; }
            set { _fanRegularNum = value; }
        }

        /// <summary>
        /// FAN回転数警告値(Ex+)
        /// </summary>
        public int FanWarningNum
        {
            get { return _fanWarningNum; }
            set { _fanWarningNum = value; }
        }

        /// <summary>
        /// パワーセーブ設定時間(Ex+)
        /// </summary>
        public int PowerSaveSetting
        {
            get { return _powerSaveSetting; }
            set { _powerSaveSetting = value; }
        }

        /// <summary>
        /// 基板温度(Ex+)
        /// </summary>
        public int BoardTempNum
        {
            get { return _boardTempNum; }
            set { _boardTempNum = value; }
        }

        /// <summary>
        /// 基板温度警告値(Ex+)
        /// </summary>
        public int BoardTempWarningNum
        {
            get { return _boardTempWarningNum; }
            set { _boardTempWarningNum = value; }
        }

        /// <summary>
        /// 排気温度(Ex+)
        /// </summary>
        public int ExhaustTempNum
        {
            get { return _exhaustTempNum; }
            set { _exhaustTempNum = value; }
        }

        /// <summary>
        /// 排気温度警告値(Ex+)
        /// </summary>
        public int ExhaustTempWarningNum
        {
            get { return _exhaustTempWarningNum; }
            set { _exhaustTempWarningNum = value; }
        }

        /// <summary>
        /// 吸気温度(Ex+)
        /// </summary>
        public int IntakeTempNum
        {
            get { return _intakeTempNum; }
            set { _intakeTempNum = value; }
        }

        /// <summary>
        /// 吸気温度警告値(Ex+)
        /// </summary>
        public int IntakeTempWarningNum
        {
            get { return _intakeTempWarningNum; }
            set { _intakeTempWarningNum = value; }
        }

        /// <summary>
        /// パネル温度(Ex+)
        /// </summary>
        public int PanelTempNum
        {
            get { return _panelTempNum; }
            set { _panelTempNum = value; }
        }

        /// <summary>
        /// パネル温度警告値(Ex+)
        /// </summary>
        public int PanelTempWarningNum
        {
            get { return _panelTempWarningNum; }
            set { _panelTempWarningNum = value; }
        }

        /// <summary>
        /// 仕様情報(Ex+)
        /// </summary>
        public int InputChannelInfo
        {
            get { return _inputChannelInfo; }
            set { _inputChannelInfo = value; }
        }

        /// <summary>
        /// ミラーリング対応(Ex+)
        /// </summary>
        public int MirroringSupport
        {
            get { return _mirroringSupport; }
            set { _mirroringSupport = value; }
        }

        /// <summary>
        /// 入力切替拡張(Ex+)
        /// </summary>
        public int InputChNumExt
        {
            get { return _inputChNumExt; }
            set { _inputChNumExt = value; }
        }

        /// <summary>
        /// コンテンツリスト対応
        /// </summary>
        public int ContentListSupport
        {
            get { return _contentListSupport; }
            set { _contentListSupport = value; }
        }

        /// <summary>
        /// WEBアプリケーション中継対応
        /// </summary>
        public int WebControlSupport
        {
            get { return _webControlSupport; }
            set { _webControlSupport = value; }
        }

        /// <summary>
        /// LightIDサポート(Ex+)
        /// </summary>
        public int LightIDSupport
        {
            get { return _lightIDSupport; }
            set { _lightIDSupport = value; }
        }

        /// <summary>
        /// 表示器復帰コマンドサポート(Ex+)
        /// </summary>
        public int DisplayRecallCmdSupport
        {
            get { return _displayRecallCmdSupport; }
            set { _displayRecallCmdSupport = value; }
        }

        /// <summary>
        /// Checks only the upper bound: an index at or past Count yields 0, and the list is never
        /// grown on read. Every caller passes a constant from 0 to 3.
        /// </summary>
        private int getLampRuntimeSafety(int index)
        {
            int retVal = 0;
            if (index < _lamps.Count)
            {
                retVal = _lamps[index].RunTime;
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern as getLampRuntimeSafety, returning the RunTimeErr field or 0.
        /// </summary>
        private int getLampRuntimeErrSafety(int index)
        {
            int retVal = 0;
            if (index < _lamps.Count)
            {
                retVal = _lamps[index].RunTimeErr;
            }

            return retVal;
        }

        private int getLampLifetimeSafety(int index)
        {
            int retVal = 0;
            if (index < _lamps.Count)
            {
                retVal = _lamps[index].LifeTime;
            }

            return retVal;
        }

        private int getLampLifetimeErrSafety(int index)
        {
            int retVal = 0;
            if (index < _lamps.Count)
            {
                retVal = _lamps[index].LifeTimeErr;
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, returning the LifeTimeWarning field or 0 for a lamp that has not been
        /// created.
        /// </summary>
        private int getLampLifetimeWarningSafety(int index)
        {
            int retVal = 0;
            if (index < _lamps.Count)
            {
                retVal = _lamps[index].LifeTimeWarning;
            }

            return retVal;
        }

        /// <summary>
        /// Same pattern, returning the Remain field or 0; shared by Lamp1Remain through
        /// Lamp4Remain.
        /// </summary>
        private int getLampRemainSafety(int index)
        {
            int retVal = 0;
            if (index < _lamps.Count)
            {
                retVal = _lamps[index].Remain;
            }

            return retVal;
        }

        /// <summary>
        /// Appends default Lamp objects until index lastIndex exists. Existing entries are kept,
        /// and nothing happens if the list is already long enough. Example: with Count 1 and
        /// lastIndex 3, three lamps are added and Count becomes 4.
        /// </summary>
        private void fillLamps(int lastIndex)
        {
            // The +1 turns an index into a required length, so the loop stops once Count exceeds
            // lastIndex.
            while (_lamps.Count < lastIndex + 1)
            {
                _lamps.Add(new Lamp());
            }
        }

        /// <summary>
        /// Returns string.Empty for a missing slot. For a present slot it returns the stored value
        /// unchanged, which is null until it is set.
        /// </summary>
        private string getModelTypesSafety(int index)
        {
            string retVal = string.Empty;
            if (index < _modelOptions.Count)
            {
                retVal = _modelOptions[index].ModelTypes;
            }

            return retVal;
        }

        /// <summary>
        /// Same missing-slot rule as getModelTypesSafety, returning the FilterModels string.
        /// </summary>
        private string getFilterModelsSafety(int index)
        {
            string retVal = string.Empty;
            if (index < _modelOptions.Count)
            {
                retVal = _modelOptions[index].FilterModels;
            }

            return retVal;
        }

        /// <summary>
        /// Same missing-slot rule as getModelTypesSafety, returning the LampModels string.
        /// </summary>
        private string getLampModelsSafety(int index)
        {
            string retVal = string.Empty;
            if (index < _modelOptions.Count)
            {
                retVal = _modelOptions[index].LampModels;
            }

            return retVal;
        }

        /// <summary>
        /// Appends empty ModelOption objects until index lastIndex exists, keeping existing slots.
        /// Example: with Count 0 and lastIndex 2, three slots are added.
        /// </summary>
        private void fillModelOptions(int lastIndex)
        {
            while (_modelOptions.Count < lastIndex + 1)
            {
                _modelOptions.Add(new ModelOption());
            }
        }

        /// <summary>
        /// Holds the strings for one model-type slot: the type itself, its lamp information and its
        /// filter information. ClsBRIRORENModelInfo creates these on demand.
        /// </summary>
        public class ModelOption
        {
            /// <summary>
            /// モデルタイプ
            /// </summary>
            private string _modelTypes;

            /// <summary>
            /// フィルタ情報
            /// </summary>
            private string _filterModels;

            /// <summary>
            /// ランプ情報
            /// </summary>
            private string _lampModels;

            /// <summary>
            /// モデルタイプ
            /// </summary>
            public string ModelTypes
            {
                get { return _modelTypes; }
                set { _modelTypes = value; }
            }

            /// <summary>
            /// フィルタ情報
            /// </summary>
            public string FilterModels
            {
                get { return _filterModels; }
                set { _filterModels = value ; }
            }

            /// <summary>
            /// ランプ情報
            /// </summary>
            public string LampModels
            {
                get { return _lampModels; }
                set { _lampModels = value; }
            }
        }

        /// <summary>
        /// Holds one lamp's six counters, all starting at 0. The LampN getters also return 0 for
        /// lamps that do not exist, so a missing lamp and a fresh one read alike.
        /// </summary>
        public class Lamp
        {
            /// <summary>
            /// Lamp使用時間
            /// </summary>
            private int _runTime;

            /// <summary>
            /// Lamp使用時間エラー有無
            /// </summary>
            private int _runTimeErr;

            /// <summary>
            /// Lamp寿命
            /// </summary>
            private int _lifeTime;

            /// <summary>
            /// Lamp寿命エラー有無
            /// </summary>
            private int _lifeTimeErr;

            /// <summary>
            /// Lamp寿命警告判定有無
            /// </summary>
            private int _lifeTimeWarning;

            /// <summary>
            /// Lamp残量
            /// </summary>
            private int _remain;

            /// <summary>
            /// Lamp使用時間
            /// </summary>
            public int RunTime
            {
                get { return _runTime; }
                set { _runTime = value; }
            }

            /// <summary>
            /// Lamp使用時間エラー有無
            /// </summary>
            public int RunTimeErr
            {
                get { return _runTimeErr; }
                set { _runTimeErr = value; }
            }

            /// <summary>
            /// Lamp寿命
            /// </summary>
            public int LifeTime
            {
                get { return _lifeTime; }
                set { _lifeTime = value; }
            }

            /// <summary>
            /// Lamp寿命エラー有無
            /// </summary>
            public int LifeTimeErr
            {
                get { return _lifeTimeErr; }
                set { _lifeTimeErr = value; }
            }

            /// <summary>
            /// Lamp寿命警告判定有無
            /// </summary>
            public int LifeTimeWarning
            {
                get { return _lifeTimeWarning; }
                set { _lifeTimeWarning = value; }
            }

            /// <summary>
            /// Lamp残量
            /// </summary>
            public int Remain
            {
                get { return _remain; }
                set { _remain = value; }
            }
        }
        //v2.9.5対応 LogToolV2
        /// <summary>
        /// LOGTOOL2支援
        /// </summary>
        public int LogtoolV2Support
        {
            // This and the later capability flags are plain stored values; no method in this class
            // reads them.
            get { return _logtoolV2Support; }
            set { _logtoolV2Support = value; }
        }

        /// <summary>
        /// 電子透かしサポート(2.10～)
        /// </summary>
        public EnuTelopSupport TelopSupport
        {
            get { return _telopSupport; }
            set { _telopSupport = value; }
        }

        /// <summary>
        /// リアルタイムプレビューサポート(2.10～)
        /// </summary>
        public int PreviewSupport
        {
            get { return _previewSupport; }
            set { _previewSupport = value; }
        }

        /// <summary>
        /// 電源電圧情報 v2対応(2.11.5～)
        /// </summary>
        public int Voltage2Support
        {
            get { return _voltage2Support; }
            set { _voltage2Support = value; }
        }
        /// <summary>
        /// 画面転送コマンド対応(2.11.6～)
        /// </summary>
        public int ScreenTransferSupport
        {
            get { return _screenTransferSupport; }
            set { _screenTransferSupport = value; }
        }

        /// <summary>
        /// PJLINK、ネットワーク2情報(2.12.1～)
        /// </summary>
        public int PJLink2Setting
        {
            get { return _pjlink2Setting; }
            set { _pjlink2Setting = value; }
        }

        /// <summary>
        /// クローニング対応(2.13.0～)
        /// </summary>
        public int CloningSupport
        {
            // A plain int with default 0 and no range check, like the other support flags.
            get { return _cloningSupport; }
            set { _cloningSupport = value; }
        }
    }
}
