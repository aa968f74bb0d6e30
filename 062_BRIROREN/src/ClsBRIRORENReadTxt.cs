/*
 * Reads two settings text files from the executable's folder and turns them into model objects.
 * The model-info file starts with a general block of KEY=VALUE lines, followed by one section per
 * projector type, each opened by a "PJ_TYPE:" line. ReadBRIRORENModelInfoTxtGeneral fills one
 * general object from the lines before the first section. ReadBRIRORENModelInfoTxt reads the same
 * file again and builds one ClsBRIRORENModelInfo per section, handing each line to
 * GetModelInfoTxtData. The error-code file is split the same way by "Projector Type:" lines, and
 * GetErrCodeTxtData turns its "BIT" lines into bit/message pairs; failures inside each reader's
 * loop come back as a false result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BRIROREN
{
    /// <summary>
    /// PJMCで使用するTXTファイルを読み込むクラス
    /// </summary>
    internal class ClsBRIRORENReadTxt
    {
        #region 定数
        /// <summary>
        /// PJ情報Txt(restore-DB用)
        /// </summary>
        private const string PCTMODELINFO_TXT = "BRIRORENModelInfo.txt";

        /// <summary>
        /// ランプステータス情報Txt
        /// </summary>
        private const string PMTERRCODE_TXT = "PMTErrCode.txt";

        /// <summary>
        /// PROJECTOR_TYPE
        /// </summary>
        private const string PJ_TYPE = "PJ_TYPE:";

        // ランプステータス取得項目設定値 
        /// <summary>
        /// LAMP_SELECT
        /// </summary>
        private const string LAMP_SELECT = "LAMP_SELECT";

        /// <summary>
        /// LAMP_OUTPUT
        /// </summary>
        private const string LAMP_OUTPUT = "LAMP_OUTPUT";

        /// <summary>
        /// LAMP_OUTPUT_OPTION
        /// </summary>
        private const string LAMP_OUTPUT_OPTION = "LAMP_OUTPUT_OPTION";

        /// <summary>
        /// INTAKE_TEMP
        /// </summary>
        private const string INTAKE_TEMP = "INTAKE_TEMP";

        /// <summary>
        /// INTAKE_TEMP_ERR
        /// </summary>
        private const string INTAKE_TEMP_ERR = "INTAKE_TEMP_ERR";

        /// <summary>
        /// EXHAUST_TEMP
        /// </summary>
        private const string EXHAUST_TEMP = "EXHAUST_TEMP";

        /// <summary>
        /// EXHAUST_TEMP_ERR
        /// </summary>
        private const string EXHAUST_TEMP_ERR = "EXHAUST_TEMP_ERR";

        /// <summary>
        /// OPT_TEMP
        /// </summary>
        private const string OPT_TEMP = "OPT_TEMP";

        /// <summary>
        /// OPT_TEMP_ERR
        /// </summary>
        private const string OPT_TEMP_ERR = "OPT_TEMP_ERR";

        /// <summary>
        /// LAMP1_RUNTIME
        /// </summary>
        private const string LAMP1_RUNTIME = "LAMP1_RUNTIME";

        /// <summary>
        /// LAMP1_RUNTIME_ERR
        /// </summary>
        private const string LAMP1_RUNTIME_ERR = "LAMP1_RUNTIME_ERR";

        /// <summary>
        /// LAMP1_LIFETIME
        /// </summary>
        private const string LAMP1_LIFETIME = "LAMP1_LIFETIME";

        /// <summary>
        /// LAMP1_LIFETIME_ERR
        /// </summary>
        private const string LAMP1_LIFETIME_ERR = "LAMP1_LIFETIME_ERR";

        /// <summary>
        /// LAMP1_LIFETIME_WARN
        /// </summary>
        private const string LAMP1_LIFETIME_WARN = "LAMP1_LIFETIME_WARN";

        /// <summary>
        /// LAMP2_RUNTIME
        /// </summary>
        private const string LAMP2_RUNTIME = "LAMP2_RUNTIME";

        /// <summary>
        /// LAMP2_RUNTIME_ERR
        /// </summary>
        private const string LAMP2_RUNTIME_ERR = "LAMP2_RUNTIME_ERR";

        /// <summary>
        /// LAMP2_LIFETIME
        /// </summary>
        private const string LAMP2_LIFETIME = "LAMP2_LIFETIME";

        /// <summary>
        /// LAMP2_LIFETIME_ERR
        /// </summary>
        private const string LAMP2_LIFETIME_ERR = "LAMP2_LIFETIME_ERR";

        /// <summary>
        /// LAMP2_LIFETIME_WARN
        /// </summary>
        private const string LAMP2_LIFETIME_WARN = "LAMP2_LIFETIME_WARN";

        /// <summary>
        /// LAMP3_RUNTIME
        /// </summary>
        private const string LAMP3_RUNTIME = "LAMP3_RUNTIME";

        /// <summary>
        /// LAMP3_RUNTIME_ERR
        /// </summary>
        private const string LAMP3_RUNTIME_ERR = "LAMP3_RUNTIME_ERR";

        /// <summary>
        /// LAMP3_LIFETIME
        /// </summary>
        private const string LAMP3_LIFETIME = "LAMP3_LIFETIME";

        /// <summary>
        /// LAMP3_LIFETIME_ERR
        /// </summary>
        private const string LAMP3_LIFETIME_ERR = "LAMP3_LIFETIME_ERR";

        /// <summary>
        /// LAMP3_LIFETIME_WARN
        /// </summary>
        private const string LAMP3_LIFETIME_WARN = "LAMP3_LIFETIME_WARN";

        /// <summary>
        /// LAMP4_RUNTIME
        /// </summary>
        private const string LAMP4_RUNTIME = "LAMP4_RUNTIME";

        /// <summary>
        /// LAMP4_RUNTIME_ERR
        /// </summary>
        private const string LAMP4_RUNTIME_ERR = "LAMP4_RUNTIME_ERR";

        /// <summary>
        /// LAMP4_LIFETIME
        /// </summary>
        private const string LAMP4_LIFETIME = "LAMP4_LIFETIME";

        /// <summary>
        /// LAMP4_LIFETIME_ERR
        /// </summary>
        private const string LAMP4_LIFETIME_ERR = "LAMP4_LIFETIME_ERR";

        /// <summary>
        /// LAMP4_LIFETIME_WARN
        /// </summary>
        private const string LAMP4_LIFETIME_WARN = "LAMP4_LIFETIME_WARN";

        /// <summary>
        /// SET_RUNTIME
        /// </summary>
        private const string SET_RUNTIME = "SET_RUNTIME";

        /// <summary>
        /// SELFDIAGNOSES
        /// </summary>
        private const string SELFDIAGNOSES = "SELFDIAGNOSES";

        /// <summary>
        /// SERIAL_NUMBER
        /// </summary>
        private const string SERIAL_NUMBER = "SERIAL_NUMBER";

        /// <summary>
        /// INPUT_SIGNAL
        /// </summary>
        private const string INPUT_SIGNAL = "INPUT_SIGNAL";

        /// <summary>
        /// LAMP1_REMAIN
        /// </summary>
        private const string LAMP1_REMAIN = "LAMP1_REMAIN";

        /// <summary>
        /// LAMP2_REMAIN
        /// </summary>
        private const string LAMP2_REMAIN = "LAMP2_REMAIN";

        /// <summary>
        /// LAMP3_REMAIN
        /// </summary>
        private const string LAMP3_REMAIN = "LAMP3_REMAIN";

        /// <summary>
        /// LAMP4_REMAIN
        /// </summary>
        private const string LAMP4_REMAIN = "LAMP4_REMAIN";

        /// <summary>
        /// PJ_MODEL_INFO_VER
        /// </summary>
        private const string PJ_MODEL_INFO_VER = "PJ_MODEL_INFO_VER";

        /// <summary>
        /// CH_CTRL_BUTTON_NO
        /// </summary>
        private const string CH_CTRL_BUTTON_NO = "CH_CTRL_BUTTON_NO";

        /// <summary>
        /// CH_CTRL_BUTTON1
        /// </summary>
        private const string CH_CTRL_BUTTON1 = "CH_CTRL_BUTTON1";

        /// <summary>
        /// CH_CTRL_BUTTON2
        /// </summary>
        private const string CH_CTRL_BUTTON2 = "CH_CTRL_BUTTON2";

        /// <summary>
        /// CH_CTRL_BUTTON3
        /// </summary>
        private const string CH_CTRL_BUTTON3 = "CH_CTRL_BUTTON3";

        /// <summary>
        /// CH_CTRL_BUTTON4
        /// </summary>
        private const string CH_CTRL_BUTTON4 = "CH_CTRL_BUTTON4";

        /// <summary>
        /// CH_CTRL_BUTTON5
        /// </summary>
        private const string CH_CTRL_BUTTON5 = "CH_CTRL_BUTTON5";

        /// <summary>
        /// CH_CTRL_BUTTON6
        /// </summary>
        private const string CH_CTRL_BUTTON6 = "CH_CTRL_BUTTON6";

        /// <summary>
        /// CH_CTRL_BUTTON7
        /// </summary>
        private const string CH_CTRL_BUTTON7 = "CH_CTRL_BUTTON7";

        /// <summary>
        /// CH_CTRL_BUTTON8
        /// </summary>
        private const string CH_CTRL_BUTTON8 = "CH_CTRL_BUTTON8";

        /// <summary>
        /// CH_CTRL_BUTTON9
        /// </summary>
        private const string CH_CTRL_BUTTON9 = "CH_CTRL_BUTTON9";

        /// <summary>
        /// CH_CTRL_BUTTON10
        /// </summary>
        private const string CH_CTRL_BUTTON10 = "CH_CTRL_BUTTON10";

        /// <summary>
        /// CH_CTRL_BUTTON11
        /// </summary>
        private const string CH_CTRL_BUTTON11 = "CH_CTRL_BUTTON11";

        /// <summary>
        /// CH_CTRL_BUTTON12
        /// </summary>
        private const string CH_CTRL_BUTTON12 = "CH_CTRL_BUTTON12";

        /// <summary>
        /// MUTE_CTRL_BUTTON1
        /// </summary>
        private const string MUTE_CTRL_BUTTON1 = "MUTE_CTRL_BUTTON1";

        /// <summary>
        /// MUTE_CTRL_BUTTON2
        /// </summary>
        private const string MUTE_CTRL_BUTTON2 = "MUTE_CTRL_BUTTON2";

        /// <summary>
        /// プロジェクタ対応度
        /// </summary>
        private const string PASS_SUPPORT_LEVEL = "PASS_SUPPORT_LEVEL";

        /// <summary>
        /// システムログ設定
        /// </summary>
        private const string PASS_SYS_LOG_SETTING = "PASS_SYS_LOG_SETTING";

        /// <summary>
        /// システムログスタートアドレス
        /// </summary>
        private const string PASS_SYS_LOG_START = "PASS_SYS_LOG_START";

        /// <summary>
        /// システムログエンドアドレス
        /// </summary>
        private const string PASS_SYS_LOG_END = "PASS_SYS_LOG_END";

        /// <summary>
        /// ランプログ設定
        /// </summary>
        private const string PASS_LAMP_LOG_SETTING = "PASS_LAMP_LOG_SETTING";

        /// <summary>
        /// ランプログスタートアドレス
        /// </summary>
        private const string PASS_LAMP_LOG_START = "PASS_LAMP_LOG_START";

        /// <summary>
        /// ランプログエンドアドレス
        /// </summary>
        private const string PASS_LAMP_LOG_END = "PASS_LAMP_LOG_END";

        /// <summary>
        /// ACFログ設定
        /// </summary>
        private const string PASS_ACF_LOG_SETTING = "PASS_ACF_LOG_SETTING";

        /// <summary>
        /// ACFログスタートアドレス
        /// </summary>
        private const string PASS_ACF_LOG_START = "PASS_ACF_LOG_START";

        /// <summary>
        /// ACFログエンドアドレス
        /// </summary>
        private const string PASS_ACF_LOG_END = "PASS_ACF_LOG_END";

        /// <summary>
        /// 輝度ログ設定
        /// </summary>
        private const string PASS_BRIGHT_LOG_SETTING = "PASS_BRIGHT_LOG_SETTING";

        /// <summary>
        /// 輝度ログスタートアドレス
        /// </summary>
        private const string PASS_BRIGHT_LOG_START = "PASS_BRIGHT_LOG_START";

        /// <summary>
        /// 輝度ログエンドアドレス
        /// </summary>
        private const string PASS_BRIGHT_LOG_END = "PASS_BRIGHT_LOG_END";

        /// <summary>
        /// モデルタイプ数
        /// </summary>
        private const string MODEL_TYPE_NUMBER = "MODEL_TYPE_NUMBER";

        /// <summary>
        /// モデルタイプ1
        /// </summary>
        private const string MODEL_TYPE1 = "MODEL_TYPE1";

        /// <summary>
        /// ランプ型番1
        /// </summary>
        private const string LAMP_MODEL1 = "LAMP_MODEL1";

        /// <summary>
        /// フィルター型番1
        /// </summary>
        private const string FILTER_MODEL1 = "FILTER_MODEL1";

        /// <summary>
        /// モデルタイプ2
        /// </summary>
        private const string MODEL_TYPE2 = "MODEL_TYPE2";

        /// <summary>
        /// ランプ型番2
        /// </summary>
        private const string LAMP_MODEL2 = "LAMP_MODEL2";

        /// <summary>
        /// フィルター型番2
        /// </summary>
        private const string FILTER_MODEL2 = "FILTER_MODEL2";

        /// <summary>
        /// モデルタイプ3
        /// </summary>
        private const string MODEL_TYPE3 = "MODEL_TYPE3";

        /// <summary>
        /// ランプ型番3
        /// </summary>
        private const string LAMP_MODEL3 = "LAMP_MODEL3";

        /// <summary>
        /// フィルター型番3
        /// </summary>
        private const string FILTER_MODEL3 = "FILTER_MODEL3";

        /// <summary>
        /// モデルタイプ4
        /// </summary>
        private const string MODEL_TYPE4 = "MODEL_TYPE4";

        /// <summary>
        /// ランプ型番4
        /// </summary>
        private const string LAMP_MODEL4 = "LAMP_MODEL4";

        /// <summary>
        /// フィルター型番4
        /// </summary>
        private const string FILTER_MODEL4 = "FILTER_MODEL4";

        /// <summary>
        /// モデルタイプ5
        /// </summary>
        private const string MODEL_TYPE5 = "MODEL_TYPE5";

        /// <summary>
        /// ランプ型番5
        /// </summary>
        private const string LAMP_MODEL5 = "LAMP_MODEL5";

        /// <summary>
        /// フィルター型番5
        /// </summary>
        private const string FILTER_MODEL5 = "FILTER_MODEL5";

        /// <summary>
        /// SUB_SOFT_VER
        /// </summary>
        private const string SUB_SOFT_VER = "SUB_SOFT_VER";

        /// <summary>
        /// TIME_ZONE
        /// </summary>
        private const string TIME_ZONE = "TIME_ZONE";

        /// <summary>
        /// ECO_SUPPORT
        /// </summary>
        private const string ECO_SUPPORT = "ECO_SUPPORT";
        
        /// <summary>
        /// IMAGE_DIST_SUPPORT
        /// </summary>
        private const string IMAGE_DIST_SUPPORT = "IMAGE_DISTRIBUTE_SUPPORT";

        /// <summary>
        /// CH_CMD_BUTTON1
        /// </summary>
        private const string CH_CMD_BUTTON1 = "CH_CMD_BUTTON1";

        /// <summary>
        /// CH_CMD_BUTTON2
        /// </summary>
        private const string CH_CMD_BUTTON2 = "CH_CMD_BUTTON2";

        /// <summary>
        /// CH_CMD_BUTTON3
        /// </summary>
        private const string CH_CMD_BUTTON3 = "CH_CMD_BUTTON3";

        /// <summary>
        /// CH_CMD_BUTTON4
        /// </summary>
        private const string CH_CMD_BUTTON4 = "CH_CMD_BUTTON4";

        /// <summary>
        /// CH_CMD_BUTTON5
        /// </summary>
        private const string CH_CMD_BUTTON5 = "CH_CMD_BUTTON5";

        /// <summary>
        /// CH_CMD_BUTTON6
        /// </summary>
        private const string CH_CMD_BUTTON6 = "CH_CMD_BUTTON6";

        /// <summary>
        /// CH_CMD_BUTTON7
        /// </summary>
        private const string CH_CMD_BUTTON7 = "CH_CMD_BUTTON7";

        /// <summary>
        /// CH_CMD_BUTTON8
        /// </summary>
        private const string CH_CMD_BUTTON8 = "CH_CMD_BUTTON8";

        /// <summary>
        /// CH_CMD_BUTTON9
        /// </summary>
        private const string CH_CMD_BUTTON9 = "CH_CMD_BUTTON9";

        /// <summary>
        /// CH_CMD_BUTTON10
        /// </summary>
        private const string CH_CMD_BUTTON10 = "CH_CMD_BUTTON10";

        /// <summary>
        /// CH_CMD_BUTTON11
        /// </summary>
        private const string CH_CMD_BUTTON11 = "CH_CMD_BUTTON11";

        /// <summary>
        /// CH_CMD_BUTTON12
        /// </summary>
        private const string CH_CMD_BUTTON12 = "CH_CMD_BUTTON12";

        /// <summary>
        /// MUTE_CMD_BUTTON1
        /// </summary>
        private const string MUTE_CMD_BUTTON1 = "MUTE_CMD_BUTTON1";

        /// <summary>
        /// MUTE_CMD_BUTTON2
        /// </summary>
        private const string MUTE_CMD_BUTTON2 = "MUTE_CMD_BUTTON2";

        /// <summary>
        /// BRIGHTNESS_CONTROL
        /// </summary>
        private const string BRIGHTNESS_CONTROL = "BRIGHTNESS_CONTROL";

        /// <summary>
        /// CC_SETTING
        /// </summary>
        private const string CC_SETTING = "CC_SETTING";

        // PJ環境変数取得項目
        /// <summary>
        /// 投写センサー値
        /// </summary>
        private const string PASS_SENSOR_VALUE = "PASS_SENSOR_VALUE";

        /// <summary>
        /// 投写工場センサー値
        /// </summary>
        private const string PASS_FACTORY_SENSOR_VALUE = "PASS_FACTORY_SENSOR_VALUE";

        /// <summary>
        /// 冷却状態
        /// </summary>
        private const string PASS_COOLING_CONDITION = "PASS_COOLING_CONDITION";

        /// <summary>
        /// ランプシリアル番号
        /// </summary>
        private const string PASS_LAMP_SERIAL_NUMBER = "PASS_LAMP_SERIAL_NUMBER";

        /// <summary>
        /// フィルター設定
        /// </summary>
        private const string PASS_FILTER_SETTING = "PASS_FILTER_SETTING";

        // エラーコードTxtデータ取得項目設定値 
        /// <summary>
        /// Projector Type:
        /// </summary>
        private const string PROJECTOR_TYPE = "Projector Type:";

        /// <summary>
        /// BIT
        /// </summary>
        private const string ERRCODE_BIT = "BIT";

        /// <summary>
        /// Undefined
        /// </summary>
        private const string ERRCODE_UNDEFINED = "Undefined";

        /// <summary>
        /// BitNum BITNUM_LENGTH
        /// </summary>
        private const int BITNUM_LENGTH = 3;
        #endregion


        #region PCTモデル情報TXT読込み
        /// <summary>
        /// BRIRORENModeInfo.TXT情報取得
        /// </summary>
        /// <param name="clsModelInfo">BRIRORENModelInfo情報クラス</param>
        /// <param name="line">取得文字列</param>
        private static void GetModelInfoTxtData(ClsBRIRORENModelInfo clsModelInfo, string line)
        {
            // Each line is turned into both a numeric and a text form of its value, because the
            // switch below picks whichever form the target property takes; computing both up front
            // keeps every case a single assignment.
            string strItemName = string.Empty;  // 取得項目名
            int intItemVal = 0;                 // 取得項目値(数値)
            string strItemVal = string.Empty;   // 取得項目値(文字列)

            // Only the first "=" splits the line, so "MODEL_TYPE1=A=B" gives the name
            // "MODEL_TYPE1" and the text value "A=B". A line with no "=" makes IndexOf return -1,
            // Substring(0, -1) throws, and the catch drops the line. Nothing is trimmed:
            // "LAMP_SELECT = 2" yields the name "LAMP_SELECT " (with a trailing space), which no
            // case matches. int.TryParse accepts surrounding blanks in the value, and text such as
            // "abc" leaves intItemVal at 0 without raising an error.
            try
            {
                // 取得文字列の"="区切りで判断
                // 1.取得項目名(文字列)
                strItemName = line.Substring(0, line.IndexOf("="));
                // 2.取得項目値(数値)
                int.TryParse(line.Substring(line.IndexOf("=") + 1), out intItemVal);
                // 文字列時の値
                strItemVal = line.Substring(line.IndexOf("=") + 1);
            }
            catch
            {
                // Returning here skips the line silently; the model object keeps its earlier
                // values and the caller goes on to the next line.
                return;
            }

            // 該当アイテムに設定値をセットする
            switch (strItemName)
            {
                // LAMP_SELECT
                case LAMP_SELECT:
                    // Numeric keys take the TryParse result, so "LAMP_SELECT=2" stores 2, while
                    // "LAMP_SELECT=" or "LAMP_SELECT=x" stores 0, which cannot be told apart from
                    // an explicit zero. If a key appears twice in one section, the later line
                    // overwrites the earlier value.
                    clsModelInfo.LampSelect = intItemVal;
                    break;
                // LAMP_OUTPUT
                case LAMP_OUTPUT:
                    clsModelInfo.LampOutput = intItemVal;
                    break;
                // LAMP_OUTPUT_OPTION
                case LAMP_OUTPUT_OPTION:
                    // This key alone hands the raw text after "=" to the model, not the parsed
                    // number, so how the option string is interpreted is decided by
                    // SetLampOutputOption.
                    clsModelInfo.SetLampOutputOption(strItemVal);
                    break;
                // INTAKE_TEMP
                case INTAKE_TEMP:
                    clsModelInfo.IntakeTemp = intItemVal;
                    break;
                // INTAKE_TEMP_ERR
                case INTAKE_TEMP_ERR:
                    clsModelInfo.IntaleTempErr = intItemVal;
                    break;
                // EXHAUST_TEMP
                case EXHAUST_TEMP:
                    clsModelInfo.ExhaustTemp = intItemVal;
                    break;
                // EXHAUST_TEMP_ERR
                case EXHAUST_TEMP_ERR:
                    clsModelInfo.ExhaustTempErr = intItemVal;
                    break;
                // OPT_TEMP
                case OPT_TEMP:
                    clsModelInfo.OptTemp = intItemVal;
                    break;
                // OPT_TEMP_ERR
                case OPT_TEMP_ERR:
                    clsModelInfo.OptTempErr = intItemVal;
                    break;
                // LAMP1_RUNTIME
                case LAMP1_RUNTIME:
                    // The four lamps follow one pattern of run time, error, life time, error and
                    // warning keys. Each lamp number maps only to its own properties, so a lamp
                    // missing from the file keeps the properties' initial values.
                    clsModelInfo.Lamp1RunTime = intItemVal;
                    break;
                // LAMP1_RUNTIME_ERR
                case LAMP1_RUNTIME_ERR:
                    clsModelInfo.Lamp1RunTimeErr = intItemVal;
                    break;
                // LAMP1_LIFETIME
                case LAMP1_LIFETIME:
                    clsModelInfo.Lamp1LifeTime = intItemVal;
                    break;
                // LAMP1_LIFETIME_ERR
                case LAMP1_LIFETIME_ERR:
                    clsModelInfo.Lamp1LifeTimeErr = intItemVal;
                    break;
                // LAMP1_LIFETIME_WARN
                case LAMP1_LIFETIME_WARN:
                    clsModelInfo.Lamp1LifeTimeWarning = intItemVal;
                    break;
                // LAMP2_RUNTIME
                case LAMP2_RUNTIME:
                    clsModelInfo.Lamp2RunTime = intItemVal;
                    break;
                // LAMP2_RUNTIME_ERR
                case LAMP2_RUNTIME_ERR:
                    clsModelInfo.Lamp2RunTimeErr = intItemVal;
                    break;
                // LAMP2_LIFETIME
                case LAMP2_LIFETIME:
                    clsModelInfo.Lamp2LifeTime = intItemVal;
                    break;
                // LAMP2_LIFETIME_ERR
                case LAMP2_LIFETIME_ERR:
                    clsModelInfo.Lamp2LifeTimeErr = intItemVal;
                    break;
                // LAMP2_LIFETIME_WARN
                case LAMP2_LIFETIME_WARN:
                    clsModelInfo.Lamp2LifeTimeWarning = intItemVal;
                    break;
                // LAMP3_RUNTIME
                case LAMP3_RUNTIME:
                    clsModelInfo.Lamp3RunTime = intItemVal;
                    break;
                // LAMP3_RUNTIME_ERR
                case LAMP3_RUNTIME_ERR:
                    clsModelInfo.Lamp3RunTimeErr = intItemVal;
                    break;
                // LAMP3_LIFETIME
                case LAMP3_LIFETIME:
                    clsModelInfo.Lamp3LifeTime = intItemVal;
                    break;
                // LAMP3_LIFETIME_ERR
                case LAMP3_LIFETIME_ERR:
                    clsModelInfo.Lamp3LifeTimeErr = intItemVal;
                    break;
                // LAMP3_LIFETIME_WARN
                case LAMP3_LIFETIME_WARN:
                    clsModelInfo.Lamp3LifeTimeWarning = intItemVal;
                    break;
                // LAMP4_RUNTIME
                case LAMP4_RUNTIME:
                    clsModelInfo.Lamp4RunTime = intItemVal;
                    break;
                // LAMP4_RUNTIME_ERR
                case LAMP4_RUNTIME_ERR:
                    clsModelInfo.Lamp4RunTimeErr = intItemVal;
                    break;
                // LAMP4_LIFETIME
                case LAMP4_LIFETIME:
                    clsModelInfo.Lamp4LifeTime = intItemVal;
                    break;
                // LAMP4_LIFETIME_ERR
                case LAMP4_LIFETIME_ERR:
                    clsModelInfo.Lamp4LifeTimeErr = intItemVal;
                    break;
                // LAMP4_LIFETIME_WARN
                case LAMP4_LIFETIME_WARN:
                    clsModelInfo.Lamp4LifeTimeWarning = intItemVal;
                    break;
                // SET_RUNTIME
                case SET_RUNTIME:
                    clsModelInfo.SetRunTime = intItemVal;
                    break;
                // SELFDIAGNOSES
                case SELFDIAGNOSES:
                    clsModelInfo.SelfDiagnoses = intItemVal;
                    break;
                // SERIAL_NUMBER
                case SERIAL_NUMBER:
                    // Stored as the parsed integer, so any non-numeric text on this line becomes
                    // 0.
                    clsModelInfo.SerialNumber = intItemVal;
                    break;
                // INPUT_SIGNAL
                case INPUT_SIGNAL:
                    clsModelInfo.InputSignal = intItemVal;
                    break;
                // LAMP1_REMAIN
                case LAMP1_REMAIN:
                    clsModelInfo.Lamp1Remain = intItemVal;
                    break;
                // LAMP2_REMAIN
                case LAMP2_REMAIN:
                    clsModelInfo.Lamp2Remain = intItemVal;
                    break;
                // LAMP3_REMAIN
                case LAMP3_REMAIN:
                    clsModelInfo.Lamp3Remain = intItemVal;
                    break;
                // LAMP4_REMAIN
                case LAMP4_REMAIN:
                    clsModelInfo.Lamp4Remain = intItemVal;
                    break;
                // プロジェクタ対応度
                case PASS_SUPPORT_LEVEL:
                    clsModelInfo.PassSupportLevel = intItemVal;
                    break;
                // システムログ設定
                case PASS_SYS_LOG_SETTING:
                    clsModelInfo.PassSysLogSetting = intItemVal;
                    break;
                // システムログスタートアドレス
                case PASS_SYS_LOG_START:
                    // int.TryParse with its default style reads decimal digits only. Log start and
                    // end values written in hexadecimal, such as "1A0" or "0x100", therefore fail
                    // to parse and are stored as 0.
                    clsModelInfo.PassSysLogStart = intItemVal;
                    break;
                // システムログエンドアドレス
                case PASS_SYS_LOG_END:
                    clsModelInfo.PassSysLogEnd = intItemVal;
                    break;
                // ランプログ設定
                case PASS_LAMP_LOG_SETTING:
                    clsModelInfo.PassLampLogSetting = intItemVal;
                    break;
                // ランプログスタートアドレス
                case PASS_LAMP_LOG_START:
                    clsModelInfo.PassLampLogStart = intItemVal;
                    break;
                // ランプログエンドアドレス
                case PASS_LAMP_LOG_END:
                    clsModelInfo.PassLampLogEnd = intItemVal;
                    break;
                // ACFログ設定
                case PASS_ACF_LOG_SETTING:
                    clsModelInfo.PassAcfLogSetting = intItemVal;
                    break;
                // ACFログスタートアドレス
                case PASS_ACF_LOG_START:
                    clsModelInfo.PassAcfLogStart = intItemVal;
                    break;
                // ACFログエンドアドレス
                case PASS_ACF_LOG_END:
                    clsModelInfo.PassAcfLogEnd = intItemVal;
                    break;
                // 輝度ログ設定
                case PASS_BRIGHT_LOG_SETTING:
                    clsModelInfo.PassBrightLogSetting = intItemVal;
                    break;
                // 輝度ログスタートアドレス
                case PASS_BRIGHT_LOG_START:
                    clsModelInfo.PassBrightLogStart = intItemVal;
                    break;
                // 輝度ログエンドアドレス
                case PASS_BRIGHT_LOG_END:
                    clsModelInfo.PassBrightLogEnd = intItemVal;
                    break;
                // モデルタイプ数
                case MODEL_TYPE_NUMBER:
                    // The count is stored exactly as read. It is not checked against how many
                    // MODEL_TYPEn lines actually follow, and this switch has slots for five of
                    // them.
                    clsModelInfo.ModelTypeNumber = intItemVal;
                    break;
                // モデルタイプ1
                case MODEL_TYPE1:
                    // Text-valued keys keep everything after the first "=" unchanged, including
                    // trailing spaces and any further "=" characters; their numeric form is
                    // computed but not used.
                    clsModelInfo.ModelType1 = strItemVal;
                    break;
                // ランプ型番1
                case LAMP_MODEL1:
                    clsModelInfo.LampModel1 = strItemVal;
                    break;
                // フィルター型番1
                case FILTER_MODEL1:
                    clsModelInfo.FilterModel1 = strItemVal;
                    break;
                // モデルタイプ2
                case MODEL_TYPE2:
                    clsModelInfo.ModelType2 = strItemVal;
                    break;
                // ランプ型番2
                case LAMP_MODEL2:
                    clsModelInfo.LampModel2 = strItemVal;
                    break;
                // フィルター型番2
                case FILTER_MODEL2:
                    clsModelInfo.FilterModel2 = strItemVal;
                    break;
                // モデルタイプ3
                case MODEL_TYPE3:
                    clsModelInfo.ModelType3 = strItemVal;
                    break;
                // ランプ型番3
                case LAMP_MODEL3:
                    clsModelInfo.LampModel3 = strItemVal;
                    break;
                // フィルター型番3
                case FILTER_MODEL3:
                    clsModelInfo.FilterModel3 = strItemVal;
                    break;
                // モデルタイプ4
                case MODEL_TYPE4:
                    clsModelInfo.ModelType4 = strItemVal;
                    break;
                // ランプ型番4
                case LAMP_MODEL4:
                    clsModelInfo.LampModel4 = strItemVal;
                    break;
                // フィルター型番4
                case FILTER_MODEL4:
                    clsModelInfo.FilterModel4 = strItemVal;
                    break;
                // モデルタイプ5
                case MODEL_TYPE5:
                    clsModelInfo.ModelType5 = strItemVal;
                    break;
                // ランプ型番5
                case LAMP_MODEL5:
                    clsModelInfo.LampModel5 = strItemVal;
                    break;
                // フィルター型番5
                case FILTER_MODEL5:
                    clsModelInfo.FilterModel5 = strItemVal;
                    break;
                // SUB_SOFT_VER
                case SUB_SOFT_VER:
                    // Kept as an integer, so a dotted value such as "1.2" fails TryParse and is
                    // stored as 0.
                    clsModelInfo.SubSoftVer = intItemVal;
                    break;
                // CH_CMD_BUTTON1
                case CH_CMD_BUTTON1:
                    clsModelInfo.ChCmdButton1 = intItemVal;
                    break;
                // CH_CMD_BUTTON2
                case CH_CMD_BUTTON2:
                    clsModelInfo.ChCmdButton2 = intItemVal;
                    break;
                // CH_CMD_BUTTON3
                case CH_CMD_BUTTON3:
                    clsModelInfo.ChCmdButton3 = intItemVal;
                    break;
                // CH_CMD_BUTTON4
                case CH_CMD_BUTTON4:
                    clsModelInfo.ChCmdButton4 = intItemVal;
                    break;
                // CH_CMD_BUTTON5
                case CH_CMD_BUTTON5:
                    clsModelInfo.ChCmdButton5 = intItemVal;
                    break;
                // CH_CMD_BUTTON6
                case CH_CMD_BUTTON6:
                    clsModelInfo.ChCmdButton6 = intItemVal;
                    break;
                // CH_CMD_BUTTON7
                case CH_CMD_BUTTON7:
                    clsModelInfo.ChCmdButton7 = intItemVal;
                    break;
                // CH_CMD_BUTTON8
                case CH_CMD_BUTTON8:
                    clsModelInfo.ChCmdButton8 = intItemVal;
                    break;
                // CH_CMD_BUTTON9
                case CH_CMD_BUTTON9:
                    clsModelInfo.ChCmdButton9 = intItemVal;
                    break;
                // CH_CMD_BUTTON10
                case CH_CMD_BUTTON10:
                    clsModelInfo.ChCmdButton10 = intItemVal;
                    break;
                // CH_CMD_BUTTON11
                case CH_CMD_BUTTON11:
                    clsModelInfo.ChCmdButton11 = intItemVal;
                    break;
                // CH_CMD_BUTTON12
                case CH_CMD_BUTTON12:
                    clsModelInfo.ChCmdButton12 = intItemVal;
                    break;
                // MUTE_CMD_BUTTON1
                case MUTE_CMD_BUTTON1:
                    clsModelInfo.MuteCmdButton1 = intItemVal;
                    break;
                // MUTE_CMD_BUTTON2
                case MUTE_CMD_BUTTON2:
                    clsModelInfo.MuteCmdButton2 = intItemVal;
                    break;
                // BRIGHTNESS_CONTROL
                case BRIGHTNESS_CONTROL:
                    clsModelInfo.BrightnessControl = intItemVal;
                    break;
                // CC_SETTING
                case CC_SETTING:
                    // Stored as the parsed integer with no range check; any value that
                    // int.TryParse accepts is kept as written.
                    clsModelInfo.CcSetting = intItemVal;
                    break;
                // 投写センサー値
                case PASS_SENSOR_VALUE:
                    clsModelInfo.PassSensorValue = intItemVal;
                    break;
                // 投写工場センサー値
                case PASS_FACTORY_SENSOR_VALUE:
                    clsModelInfo.PassFactorySensorValue = intItemVal;
                    break;
                // 冷却状態
                case PASS_COOLING_CONDITION:
                    clsModelInfo.PassCoolingCondition = intItemVal;
                    break;
                // ランプシリアル番号
                case PASS_LAMP_SERIAL_NUMBER:
                    clsModelInfo.PassLampSerialNumber = intItemVal;
                    break;
                // フィルター設定
                case PASS_FILTER_SETTING:
                    clsModelInfo.PassFilterSetting = intItemVal;
                    break;
                // TIME_ZONE
                case TIME_ZONE:
                    clsModelInfo.TimeZone = intItemVal;
                    break;
                // ECO_SUPPORT
                case ECO_SUPPORT:
                    // The cast accepts any integer. A number with no matching EnuEcoSupport member
                    // is stored as that raw value without error, and an unparsable value becomes
                    // the enum's zero value.
                    clsModelInfo.EcoSupport = (EnuEcoSupport)intItemVal;
                    break;
                // IMAGE_DIST_SUPPORT
                case IMAGE_DIST_SUPPORT:
                    // The key text matched here is "IMAGE_DISTRIBUTE_SUPPORT", not the constant's
                    // name. As with ECO_SUPPORT, any integer is cast into EnuImageDistSupport
                    // without checking that a matching member exists.
                    clsModelInfo.ImageDistSupport = (EnuImageDistSupport)intItemVal;
                    break;
                // Unknown names fall through without effect. This is how general-block keys such
                // as PJ_MODEL_INFO_VER pass through when ReadBRIRORENModelInfoTxt hands them in
                // before the first section, while clsModelInfo is still null.
                default:
                    break;
            }
        }
        #endregion

        #region 汎用機PCTモデル情報TXT読込み
        /// <summary>
        /// BRIRORENModeInfo.TXT情報取得
        /// </summary>
        /// <param name="clsModelGeneral">BRIRORENModelInfo情報クラス</param>
        /// <param name="line">取得文字列</param>
        private static void GetModelInfoTxtGeneral(ClsBRIRORENModelInfoGeneral clsModelGeneral, string line)
        {
            // Uses the same parsing scheme as GetModelInfoTxtData, but the general block stores
            // most values as text; only the button count uses the numeric form.
            string strItemName = string.Empty;  // 取得項目名
            int intItemVal = 0;                 // 取得項目値(数値)
            string strItemVal = string.Empty;   // 取得項目値(文字列)

            if (clsModelGeneral == null)
            {
                clsModelGeneral = new ClsBRIRORENModelInfoGeneral();
            }
    
            // The same split rule applies here: only the first "=" counts, and a line without "="
            // throws inside the try and is dropped by the catch.
            try
            {
                // 取得文字列の"="区切りで判断
                // 1.取得項目名(文字列)
                strItemName = line.Substring(0, line.IndexOf("="));

                // 2.取得項目値(数値)
                int.TryParse(line.Substring(line.IndexOf("=") + 1), out intItemVal);
                // 文字列時の値
                strItemVal = line.Substring(line.IndexOf("=") + 1);
            }
            catch
            {
                return;
            }

            // 該当アイテムに設定値をセットする
            switch (strItemName)
            {
                // PJ_MODEL_INFO_VER
                case PJ_MODEL_INFO_VER:
                    // The version is kept as text, so a value such as "1.10" is stored exactly as
                    // written instead of being reduced to a number.
                    clsModelGeneral.PjModelInfoVer = strItemVal;
                    break;
                // CH_CTRL_BUTTON_NO
                case CH_CTRL_BUTTON_NO:
                    // This is the only numeric key in the general block. The count is not compared
                    // with how many CH_CTRL_BUTTONn lines are present, and twelve button slots
                    // exist.
                    clsModelGeneral.ChCtrlButtonNo = intItemVal;
                    break;
                // CH_CTRL_BUTTON1
                case CH_CTRL_BUTTON1:
                    // Button entries keep the raw text after "=", so "CH_CTRL_BUTTON1=" stores an
                    // empty string rather than leaving the property untouched.
                    clsModelGeneral.ChCtrlButton1 = strItemVal;
                    break;
                // CH_CTRL_BUTTON2
                case CH_CTRL_BUTTON2:
                    clsModelGeneral.ChCtrlButton2 = strItemVal;
                    break;
                // CH_CTRL_BUTTON3
                case CH_CTRL_BUTTON3:
                    clsModelGeneral.ChCtrlButton3 = strItemVal;
                    break;
                // CH_CTRL_BUTTON4
                case CH_CTRL_BUTTON4:
                    clsModelGeneral.ChCtrlButton4 = strItemVal;
                    break;
                // CH_CTRL_BUTTON5
                case CH_CTRL_BUTTON5:
                    clsModelGeneral.ChCtrlButton5 = strItemVal;
                    break;
                // CH_CTRL_BUTTON6
                case CH_CTRL_BUTTON6:
                    clsModelGeneral.ChCtrlButton6 = strItemVal;
                    break;
                // CH_CTRL_BUTTON7
                case CH_CTRL_BUTTON7:
                    clsModelGeneral.ChCtrlButton7 = strItemVal;
                    break;
                // CH_CTRL_BUTTON8
                case CH_CTRL_BUTTON8:
                    clsModelGeneral.ChCtrlButton8 = strItemVal;
                    break;
                // CH_CTRL_BUTTON9
                case CH_CTRL_BUTTON9:
                    clsModelGeneral.ChCtrlButton9 = strItemVal;
                    break;
                // CH_CTRL_BUTTON10
                case CH_CTRL_BUTTON10:
                    clsModelGeneral.ChCtrlButton10 = strItemVal;
                    break;
                // CH_CTRL_BUTTON11
                case CH_CTRL_BUTTON11:
                    clsModelGeneral.ChCtrlButton11 = strItemVal;
                    break;
                // CH_CTRL_BUTTON12
                case CH_CTRL_BUTTON12:
                    clsModelGeneral.ChCtrlButton12 = strItemVal;
                    break;
                // MUTE_CTRL_BUTTON1
                case MUTE_CTRL_BUTTON1:
                    // The two mute buttons follow the same rule as the channel buttons: the raw
                    // text after "=" is stored unchanged.
                    clsModelGeneral.MuteCtrlButton1 = strItemVal;
                    break;
                // MUTE_CTRL_BUTTON2
                case MUTE_CTRL_BUTTON2:
                    clsModelGeneral.MuteCtrlButton2 = strItemVal;
                    break;
                // Per-model keys and any other unknown names are ignored here, which lets the
                // general parser and the per-model parser share one file without interfering.
                default:
                    break;
            }
        }
        #endregion

        #region PJ環境変数設定情報読み込み
        /// <summary>
        /// PJ環境変数設定情報読込（汎用機用）
        /// </summary>
        /// <param name="executePath">PJMC実行ファイル格納パス</param>
        /// <returns>読込み成否</returns>
        public static bool ReadBRIRORENModelInfoTxtGeneral(string executePath, ClsBRIRORENModelInfoGeneral clsModelGeneral)
        {
            // The result starts as true and only the catch clears it. A file that exists but holds
            // no usable lines therefore still reports success.
            bool result = true;
            // The reader is declared outside the using statement, but the using block still
            // disposes it when the block exits, whether by reaching the end, by the break below,
            // or by an exception.
            StreamReader srTxtFile = null;
            string strLineText = string.Empty;

            // Everything below is covered by the catch, so a missing file, a missing folder or a
            // read error all end as a false result instead of an exception reaching the caller.
            try
            {
                // The path is built by plain concatenation with a backslash, so executePath should
                // name the folder itself without a trailing separator, for example dir giving
                // dir\BRIRORENModelInfo.txt.
                using (srTxtFile = new StreamReader(executePath + "\\" + PCTMODELINFO_TXT))
                {
                    // 1行単位で情報取得
                    while ((strLineText = srTxtFile.ReadLine()) != null)
                    {
                        // 空文字、"#"始まりの場合は処理しない
                        if (!string.IsNullOrEmpty(strLineText) && strLineText.IndexOf("#") != 0)
                        {
                            // 先頭が"PROJECTOR_TYPE"
                            if (strLineText.IndexOf(PJ_TYPE) == 0)
                            {
                                // The first model section ends the general settings, so the lines
                                // after it are left to ReadBRIRORENModelInfoTxt.
                                break;
                            }
                            // 何か取得項目場合
                            else
                            {
                                // Each general line is applied straight to the caller's object,
                                // and nothing is reset first. Values already in clsModelGeneral
                                // survive unless the file names their key, and a later duplicate
                                // key overwrites an earlier one.
                                GetModelInfoTxtGeneral(clsModelGeneral, strLineText);
                            }
                        }
                    }

                }
            }
            catch
            {
                // Lines applied before the failure stay in clsModelGeneral, so after a false
                // result the object may be partly filled.
                result = false;
            }

            // True means the file was opened and read up to its first "PJ_TYPE:" header or to its
            // end.
            return result;
        }
        #endregion

        #region PJ環境変数設定情報読み込み
        /// <summary>
        /// PJ環境変数設定情報読込
        /// </summary>
        /// <param name="executePath">PJMC実行ファイル格納パス</param>
        /// <returns>読込み成否</returns>
        public static bool ReadBRIRORENModelInfoTxt(string executePath, List<ClsBRIRORENModelInfo> brirorenModelList)
        {
            // The result starts as true and only the outer catch sets it to false, so an empty
            // file or a file without any "PJ_TYPE:" header returns true with an empty list.
            bool result = true;
            StreamReader srTxtFile = null;
            string strLineText = string.Empty;

            // 初期化
            brirorenModelList.Clear();

            // The list was cleared before this try, so after a failure it holds only the sections
            // completed before the error, and a missing file leaves it empty.
            try
            {
                // This reads the same file as the general reader, starting again from the
                // beginning; the general lines before the first header are parsed and then ignored
                // by the default case.
                using (srTxtFile = new StreamReader(executePath + "\\" + PCTMODELINFO_TXT))
                {
                    // Holds the section being filled. It stays null until the first "PJ_TYPE:"
                    // line, so lines before that header are passed on with a null target.
                    ClsBRIRORENModelInfo clsModelInfo = null;

                    // 1行単位で情報取得
                    while ((strLineText = srTxtFile.ReadLine()) != null)
                    {
                        // 空文字、"#"始まりの場合は処理しない
                        if (!string.IsNullOrEmpty(strLineText) && strLineText.IndexOf("#") != 0)
                        {
                            // 先頭が"PROJECTOR_TYPE"
                            if (strLineText.IndexOf(PJ_TYPE) == 0)
                            {
                                // 初回以外は保持情報リストに設定する
                                if (clsModelInfo != null)
                                {
                                    // A section is stored only when the next header arrives, so
                                    // every header produces one entry, even a section with no
                                    // setting lines. For example, headers A and B followed by the
                                    // end of the file give a list of A then B after the final add.
                                    brirorenModelList.Add(clsModelInfo);
                                }

                                // PJ情報クラス生成
                                clsModelInfo = new ClsBRIRORENModelInfo();
                                // PJ_TYPE情報設定
                                try
                                {
                                    // PJType is the text after the first ":". Since the line
                                    // starts with "PJ_TYPE:", that is everything after the prefix,
                                    // so "PJ_TYPE:XYZ" gives "XYZ", with any spaces kept and no
                                    // trimming.
                                    clsModelInfo.PJType = strLineText.Substring(strLineText.IndexOf(":") + 1);
                                }
                                catch
                                {
                                    // Skipping here still leaves the freshly created object as the
                                    // current section, so its setting lines are applied to it and
                                    // it is added to the list later.
                                    continue;
                                }
                            }
                            // 何か取得項目場合
                            else
                            {
                                // A per-model key placed before the first header would reach
                                // GetModelInfoTxtData with a null object. The assignment there
                                // would throw, and the outer catch would make the whole read
                                // return false.
                                GetModelInfoTxtData(clsModelInfo, strLineText);
                            }
                        }
                    }

                    // 最終分も保持情報リストに設定する
                    if (clsModelInfo != null)
                    {
                        // The last section has no following header, so it is added once the loop
                        // ends; without this step the final projector type in the file would be
                        // missing from the list.
                        brirorenModelList.Add(clsModelInfo);
                    }
                }
            }
            catch
            {
                // Sections already added stay in the list, while the section under construction at
                // the moment of failure is discarded.
                result = false;
            }

            // Callers see true only when the whole file was read, and the list then holds one
            // entry per "PJ_TYPE:" header, in file order.
            return result;
        }
        #endregion

        #region エラーコード情報読み込み

        /// <summary>
        /// エラーコード情報Txt情報取得
        /// </summary>
        /// <param name="clsErrCode">エラーコード情報クラス</param>
        /// <param name="line">取得文字列</param>
        private static void GetErrCodeTxtData(ClsPMTErrCode clsErrCode, string line)
        {
            // These locals are filled only if the whole line passes the checks below; otherwise
            // the method returns before either value is used.
            int intBitVal = 0;              // 取得項目値(数値)
            string strErr = string.Empty;   // 取得項目値(文字列)

            // BITでない場合は処理しない
            if (line.IndexOf(ERRCODE_BIT) != 0)
            {
                // Only lines beginning exactly with upper-case "BIT" at the first column are used.
                // Headings, comment lines, indented lines and anything else end here.
                return;
            }

            // リーダー文字列の基数以下の桁デーそ取得(データがない場合は範囲式外エラー)
            // (桁文字数が足りない場合はエラー)
            try
            {
                // The bit number is exactly the three characters after "BIT": "BIT012:Fan" gives
                // Substring(3, 3) = "012", which parses as 12. int.Parse allows leading blanks, so
                // "BIT 12:..." also gives 12. A line shorter than six characters throws, and a
                // field such as "1a2" fails to parse; both cases are caught and the line is
                // dropped.
                intBitVal = int.Parse(line.Substring(ERRCODE_BIT.Length, BITNUM_LENGTH));
                // The message is whatever follows the last ":", so "BIT012:Fan:Stop" gives "Stop".
                // With no ":" at all, LastIndexOf returns -1, the start becomes 0, and the whole
                // line becomes the message.
                strErr = line.Substring(line.LastIndexOf(":") + 1);
            }
            catch
            {
                // A malformed BIT line is skipped without affecting the current section or the
                // lines after it.
                return;
            }

            // エラー内容がUndefinedはためない
            if (!string.IsNullOrEmpty(strErr) && !strErr.Equals(ERRCODE_UNDEFINED))
            {
                // BIT毎で同じ場合は複数設定する
                ClsPMTBitErrInfo clsBitErrInfo = new ClsPMTBitErrInfo();
                // Entries are not merged by bit: two lines for bit 12 produce two entries in file
                // order, and BitNum is not checked against any range.
                clsBitErrInfo.BitNum = intBitVal;
                clsBitErrInfo.ErrStr = strErr;
                // The entry is appended to the current section. If no "Projector Type:" line has
                // been read yet, clsErrCode is null, this throws, and ReadPMTErrCodeTxt returns
                // false.
                clsErrCode.BitInfoList.Add(clsBitErrInfo);
            }
        }
        #endregion

        #region エラーコード情報読み込み

        /// <summary>
        /// エラーコード情報Txt読込
        /// </summary>
        /// <param name="executePath">PJMC実行ファイル格納パス</param>
        /// <param name="pmtErrList">判定内容の設定リスト</param>
        /// <returns>読込結果</returns>
        public static bool ReadPMTErrCodeTxt(string executePath, List<ClsPMTErrCode> pmtErrList)
        {
            // The result starts as true and only the outer catch sets it to false, so a file with
            // headers but no valid BIT lines still succeeds.
            bool result = true;
            StreamReader srTxtFile = null;
            string strLineText = string.Empty;

            // The list is emptied before the file is opened and outside the try, so a missing file
            // leaves it empty and a null list throws straight to the caller.
            pmtErrList.Clear();

            try
            {
                // Holds the section being filled. It stays null until the first "Projector Type:"
                // line, and it is declared inside the try so the catch never sees a half-built
                // section.
                ClsPMTErrCode clsPmtErrCode = null;

                // Unlike the model-info reader, only empty lines are skipped here. A line starting
                // with "#" is not treated specially; it is simply not a BIT line, so
                // GetErrCodeTxtData ignores it.
                using (srTxtFile = new StreamReader(executePath + "\\" + PMTERRCODE_TXT))
                {
                    // 1行単位で情報取得
                    while ((strLineText = srTxtFile.ReadLine()) != null)
                    {
                        // 空文字の場合は処理しない
                        if (!string.IsNullOrEmpty(strLineText))
                        {
                            // 先頭が"Projector Type:"
                            if (strLineText.IndexOf(PROJECTOR_TYPE) == 0)
                            {
                                // 初回以外は保持情報リストに設定する
                                if (clsPmtErrCode != null)
                                {
                                    // The previous section is stored each time a new header
                                    // starts, so sections reach the list in file order.
                                    pmtErrList.Add(clsPmtErrCode);
                                }

                                clsPmtErrCode = new ClsPMTErrCode();
                                // Projector Type:情報設定
                                try
                                {
                                    // The split is at the first ":", which ends the "Projector
                                    // Type:" prefix. Any blank after it is kept, so "Projector
                                    // Type: X" gives " X" with a leading space.
                                    clsPmtErrCode.PJType = strLineText.Substring(strLineText.IndexOf(":") + 1);
                                }
                                catch
                                {
                                    // The new object remains the current section even if this step
                                    // is skipped, so later BIT lines still attach to it.
                                    continue;
                                }
                            }
                            // 何か取得項目場合
                            else
                            {
                                // 判定内容取得
                                GetErrCodeTxtData(clsPmtErrCode, strLineText);
                            }
                        }
                    }

                    // 最終分も保持情報リストに設定する
                    if (clsPmtErrCode != null)
                    {
                        // The last section has no following header, so it is added once the loop
                        // ends.
                        pmtErrList.Add(clsPmtErrCode);
                    }
                }
            }
            catch
            {
                // Sections added before the failure stay in pmtErrList, and the one being built at
                // that moment is discarded.
                result = false;
            }

            // True means the whole file was read, and the list then holds one entry per "Projector
            // Type:" line.
            return result;
        }
        #endregion
    }
}
