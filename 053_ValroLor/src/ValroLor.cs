/*
 * Wraps ClsNTControl behind a handle-based API. Connect builds a ClsNTControl and, only on a zero
 * result, hands it back as an object handle that every later call casts back. Most public methods
 * are one-line wrappers that pick a fixed EnuNTControlCommand and an index and route through
 * GetNTControlInfo; the string, log and gain variants call their own ClsNTControl counterparts.
 * Results are int codes: exceptions raised inside each try become
 * ClsNTControlErrorCode.ERROR_EXCEPTION, and CommResult is used only as an int. Callers connect
 * first, pass the handle and the hashcode Connect returned to each call, then disconnect.
 * BytesToString is a standalone helper for hex text packed into every other byte of a buffer.
 */
using System;

namespace ValroLor
{
    /// <summary>
    /// 汎用FPコマンド一覧
    /// enuNTControlCommand
    /// </summary>
    public enum EnuNTControlCommand
    {
        /// <summary>UNKNOWN_STATUS</summary>
        UNKNOWN = 0,
        /// <summary>SELFDIAG128</summary>
        SELFDIAG128,
        /// <summary>SETRUNTIME</summary>
        SETRUNTIME,
        /// <summary>POWER_ON</summary>
        POWER_ON_COUNT,
        /// <summary>SERIAL_NUMBER</summary>
        SERIAL_NUMBER,
        /// <summary>FAN_TARGET_SPEED</summary>
        FAN_TARGET,
        /// <summary>FAN_REGULAR_SPEED</summary>
        FAN_REGULAR,
        /// <summary>FAN_WARNING_SPEED</summary>
        FAN_WARNING,
        /// <summary>INPUT</summary>
        INPUT_INFO,
        /// <summary>POWERSAVE</summary>
        POWER_SAVE_SETTING,
        /// <summary>BOARD_TEMPERATURE</summary>
        BOARD_TEMP,
        /// <summary>EXHAUST_AIR_TEMPERATURE</summary>
        EXHAUST_TEMP,
        /// <summary>INTAKE_AIR_TEMPERATURE</summary>
        INTAKE_TEMP,
        /// <summary>PANEL_TEMPERATURE</summary>
        PANEL_TEMP,
        /// <summary>BOARD_WARNING_TEMPERATURE</summary>
        BOARD_WARNING_TEMP,
        /// <summary>EXHAUST_AIR_WARNING_TEMPERATURE</summary>
        EXHAUST_WARNING_TEMP,
        /// <summary>INTAKE_AIR_WARNING_TEMPERATURE</summary>
        INTAKE_WARNING_TEMP,
        /// <summary>PANEL_WARNING_TEMPERATURE</summary>
        PANEL_WARNING_TEMP,
        /// <summary>IMAGE_DIST</summary>
        IMAGE_DIST,
        /// <summary>SUB_VERSION</summary>
        SUB_VERSION,
        /// <summary>SUB_VERSION_MIS</summary>
        SUB_VERSION_MIS,

        /// <summary>USB_MEMORY_TOTAL</summary>
        USB_MEMORY_TOTAL,
        /// <summary>USB_MEMORY_USED</summary>
        USB_MEMORY_USED,
        /// <summary>USB_MEMORY_NOTUSED</summary>
        USB_MEMORY_NOTUSED,
        /// <summary>USB_MEMORY_STATUS</summary>
        USB_MEMORY_STATUS,

        /// <summary>POWER_ON_COUNT_EXT</summary>
        POWER_ON_COUNT_EXT = 30,
        /// <summary>MODELID</summary>
        MODELID,
        /// <summary>GEOMETORY</summary>
        GEOMETORY,
        /// <summary>FP_CONTENTS_ST</summary>
        FP_CONTENTS_ST = 50,
        /// <summary>FP_CONTENTS_ED</summary>
        FP_CONTENTS_ED,
        /// <summary>FP_MEDIAPLAYER_INFO</summary>
        FP_MEDIAPLAYER_INFO,
        /// <summary>FP_MEDIAPLAYER_RST</summary>
        FP_MEDIAPLAYER_RST,
        /// <summary>FP_CONTENTSNAME_INFO</summary>
        FP_CONTENTSNAME_INFO,

        /// <summary>TELOPSTART</summary>
        TELOP_START = 60,
        /// <summary>TELOPSTOP</summary>
        TELOP_STOP,
        /// <summary>TELOPPAUSE</summary>
        TELOP_PAUSE,
        /// <summary>TELOPRESUME</summary>
        TELOP_RESUME,
        /// <summary>TELOPSTATUS</summary>
        TELOP_STATUS,

        /// <summary>BRIGHTNESS_ADJMODE</summary>
        BRIGHTNESS_ADJMODE = 70,
        /// <summary>高輝度モード取得</summary>
        BRIGHTNESS_TARGETGAIN,
        /// <summary>高輝度モード設定</summary>
        BRIGHTNESS_MAXGAIN,

        /// <summary>デバイス名取得</summary>
        DEVICE_NAME = 80,

        /// <summary>DEVICE_POWER_ON</summary>
        POWER_ON = 90,
        /// <summary>DEVICE_POWER_OFF</summary>
        POWER_OFF,
        /// <summary>AVMUTE_ON</summary>
        AVMUTE_ON,
        /// <summary>AVMUTE_OFF</summary>
        AVMUTE_OFF,

        // Names the GUI (062) uses for the same commands.
        /// <summary>UNKNOWN</summary>
        NONE = UNKNOWN,
        /// <summary>AVMUTE_ON</summary>
        MUTE_ON = AVMUTE_ON,
        /// <summary>TELOP_START</summary>
        NT_TELOP_START = TELOP_START,
        /// <summary>TELOP_STOP</summary>
        NT_TELOP_STOP = TELOP_STOP,
        /// <summary>TELOP_PAUSE</summary>
        NT_TELOP_PAUSE = TELOP_PAUSE,
        /// <summary>TELOP_RESUME</summary>
        NT_TELOP_RESUME = TELOP_RESUME,
        /// <summary>Telop display off (= TELOP_STOP)</summary>
        DISPLAY_OFF = TELOP_STOP,
        /// <summary>Function key (no NTCONTROL command known: refused as an argument error)</summary>
        FUCETION_KEY = 100,
        /// <summary>Telop status set after a transfer (no NTCONTROL command known)</summary>
        TELOPSTATUSSET,
    }

    /// <summary>
    /// コマンド実行結果
    /// </summary>
    public enum CommResult
    {
        /// <summary>コマンドの実行に成功</summary>
        Success = 0,
        /// <summary>通信エラーが発生</summary>
        NetworkError = 1,
        /// <summary>パスワードエラー</summary>
        PasswordError,
        /// <summary>エラーが発生</summary>
        Error
    }

    /// <summary>
    /// The class has no fields, so one instance can serve any number of connections. All
    /// per-connection state lives in the ClsNTControl object the caller holds as an object handle.
    /// The command methods report failures as int codes, apart from the casts and constructor that
    /// sit outside a try and the whole of Disconnect, where exceptions reach the caller.
    /// </summary>
    public class ValroLor
    {
        /// <summary>
        /// コネクト
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="fpInfo"></param>
        /// <param name="checkModel"></param>
        /// <param name="hashcode"></param>
        /// <param name="errcount"></param>
        /// <returns></returns>
        public int Connect(ref object hNTControl, ClsNTControlFPInfo fpInfo, bool checkModel, out string hashcode, out string errcount)
        {
            // A new ClsNTControl is built on each call, outside the try, so a throw from its
            // constructor reaches the caller rather than becoming ERROR_EXCEPTION. If the connect
            // fails, this object is dropped and the caller's handle is left as it was.
            ClsNTControl ntControl = new ClsNTControl();
            int result = 0;

            // Both out parameters are assigned before the try so they are defined on the catch
            // path too. Because they are passed straight to the inner Connect, they hold empty
            // strings there unless that call had already written them before throwing.
            hashcode = string.Empty;
            errcount = string.Empty;

            try
            {
                // Connect
                result = ntControl.Connect(fpInfo, checkModel, out hashcode, out errcount);

                // Zero is the only value treated as success, and only then is the handle
                // published. A nonzero code from ClsNTControl.Connect leaves hNTControl untouched,
                // so a handle from an earlier successful connect would stay in place.
                if (result == 0)
                {
                    // The handle is typed as object, so callers never see ClsNTControl directly.
                    // Every other method casts it back, and handing them anything else later fails
                    // at that cast.
                    hNTControl = ntControl;
                }
            }
            catch
            {
                // Any exception from the inner Connect is mapped to ERROR_EXCEPTION. hNTControl is
                // not touched on this path, because it is assigned only after a zero result.
                result = ClsNTControlErrorCode.ERROR_EXCEPTION;
            }


            // On a normal return the inner code is passed through unchanged, so callers compare it
            // with 0 for success or with the ClsNTControlErrorCode values.
            return result;
        }

        /// <summary>
        /// 情報取得(COMMAND指定)
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="commandInfo"></param>
        /// <param name="recvInfo"></param>
        /// <param name="index"></param>
        /// <returns>CommResult</returns>      
        public int GetNTControlInfo(object hNTControl,
                                string hashcode,
                                EnuNTControlCommand commandInfo,
                                ref string recvInfo,
                                int index)
        {
            // The cast is outside the try. A null handle casts to null and is caught by the check
            // below, but a handle of any other type throws InvalidCastException to the caller. The
            // fixed-command wrappers below, SetBrightMaxTargetGain aside, all route here and share
            // both rules.
            ClsNTControl ntControl = (ClsNTControl)hNTControl;

            try
            {
                // A null handle, for example one never set by a successful Connect, is reported as
                // ERROR_EXCEPTION without calling into ClsNTControl.
                if (ntControl != null)
                {
                    // recvInfo is passed by reference, so whatever ClsNTControl writes is what the
                    // caller sees. index is forwarded as given: 0 from most wrappers, the caller's
                    // value from the fan and temperature ones.
                    return ntControl.GetNTControlInfo(commandInfo, hashcode, ref recvInfo, index);
                }
                else
                {
                    // This is the same code the catch returns, so the return value alone does not
                    // tell a missing handle apart from a thrown exception.
                    return ClsNTControlErrorCode.ERROR_EXCEPTION;
                }
            }
            catch
            {
                // Exceptions from the inner call become ERROR_EXCEPTION. recvInfo keeps whatever
                // had been written to it before the throw.
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }

        }


        /// <summary>
        /// Sends a raw command string rather than an enum value, with binType and index forwarded
        /// unchanged. There is no explicit null check: a null handle reaches the call, and the
        /// resulting NullReferenceException is caught and returned as ERROR_EXCEPTION, the same
        /// code GetNTControlInfo gives.
        /// </summary>
        public int SetNTControlInfo(object hNTControl,
                            string hashcode,
                            string commandInfo,
                            bool binType, 
                            int index)
        {
            ClsNTControl ntControl = (ClsNTControl)hNTControl;

            try
            {
                return ntControl.SetNTControlInfo(commandInfo, hashcode, binType, index);
            }
            catch
            {
                // Any exception here, including the one from a null handle, becomes
                // ERROR_EXCEPTION. A wrong handle type still throws from the cast above.
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }
        }

        /// <summary>
        /// Same shape as SetNTControlInfo, but it takes an enum command plus a gain. Within this
        /// class it is reached only from SetBrightMaxTargetGain, with BRIGHTNESS_MAXGAIN, binType
        /// true and index 0. Null handles follow the caught-exception route described for
        /// SetNTControlInfo.
        /// </summary>
        public int SetNTControlMaxTargetGainInfo(object hNTControl,
                    string hashcode,
                    EnuNTControlCommand commandInfo,
                    bool binType,
                    int gain,
                    int index)
        {
            ClsNTControl ntControl = (ClsNTControl)hNTControl;

            try
            {
                return ntControl.SetNTControlMaxTargetGainInfo(commandInfo, hashcode, binType, gain, index);
            }
            catch
            {
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }
        }

        /// <summary>
        /// 情報取得(コマンド文字列指定)
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="commandInfo"></param>
        /// <param name="recvInfo"></param>
        /// <returns>CommResult</returns>
        public int GetNTControlInfoString(object hNTControl,
                        string hashcode,
                        string commandInfo,
                        ref string recvInfo,
                        int index)
        {
            ClsNTControl ntControl = (ClsNTControl)hNTControl;

            try
            {
                // String-command read: it has the same null and cast behaviour as
                // SetNTControlInfo, and the reply comes back through recvInfo by reference.
                return ntControl.GetNTControlInfoString(commandInfo, hashcode, ref recvInfo, index);
            }
            catch
            {
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }
        }

        /// <summary>
        /// 情報取得(コマンド文字列指定)
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="commandInfo"></param>
        /// <param name="recvInfo"></param>
        /// <returns>CommResult</returns>
        public int GetNTControlLogInfoString(object hNTControl,
                        string hashcode,
                        string commandInfo,
                        ref string recvInfo,
                        int index)
        {
            ClsNTControl ntControl = (ClsNTControl)hNTControl;

            try
            {
                // Identical in shape to GetNTControlInfoString; the only difference is the
                // ClsNTControl method it calls.
                return ntControl.GetNTControlLogInfoString(commandInfo, hashcode, ref recvInfo, index);
            }
            catch
            {
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }
        }

        /// <summary>
        /// 液晶ディスプレイの使用時間（単位：時間）、液晶ディスプレイの動作温度範囲、液晶ディスプレイの動作環境の限界温度以上の累積使用時間を取得する。（ユーザジャンルに限る）11H 
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns>CommResult</returns> 
        public int GetImageDistInfo(object hNTControl,
                                                string hashcode,
                                                ref string recvInfo)
        {
            // Uses IMAGE_DIST with index 0. This and the other zero-index wrappers add nothing of
            // their own, so their return code and recvInfo contents are exactly those of
            // GetNTControlInfo.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.IMAGE_DIST, ref recvInfo, 0);
        }

        /// <summary>
        /// パネルの自己診断
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetSelfDiagInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Sends SELFDIAG128, value 1 in EnuNTControlCommand, with index 0.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.SELFDIAG128, ref recvInfo, 0);
        }

        /// <summary>
        /// 液晶ディスプレイの使用時間を4バイト設定
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetSelfRunTimeInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Goes through the read path with SETRUNTIME (2) even though the command name says
            // set, so any reply is returned in recvInfo.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.SETRUNTIME, ref recvInfo, 0);
        }

        /// <summary>
        /// Power ON回数の取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetPowerOnCountInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // POWER_ON_COUNT (3) is the short form; GetPowerOnCountExtInfo further down uses
            // POWER_ON_COUNT_EXT (30) instead.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.POWER_ON_COUNT, ref recvInfo, 0);
        }

        /// <summary>
        /// シリアルナンバー取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetSerialNumberInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.SERIAL_NUMBER, ref recvInfo, 0);
        }


        /// <summary>
        /// FANの目標回転数の取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetFanTargetInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            // FAN_TARGET, FAN_REGULAR and FAN_WARNING forward the caller's index instead of 0.
            // What a given index selects is decided inside ClsNTControl, not here.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FAN_TARGET, ref recvInfo, index);
        }

        /// <summary>
        /// FANの実回転数の取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetFanRegularInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FAN_REGULAR, ref recvInfo, index);
        }

        /// <summary>
        /// FAN警告発生回転数取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetFanWarningInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FAN_WARNING, ref recvInfo, index);
        }

        /// <summary>
        /// インプット情報取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetInputInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Fetches INPUT_INFO (8) with index 0. The InputInfo property of ClsNTControlFPInfo is
            // not read or written by this method.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.INPUT_INFO, ref recvInfo, 0);
        }

        /// <summary>
        /// パワーセーブセッティングの確認
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetPowerSaveSettingInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.POWER_SAVE_SETTING, ref recvInfo, 0);
        }

        /// <summary>
        /// パネルの温度取得：基板
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetBoardTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            // The four temperature readings and their warning counterparts also forward index.
            // Each warning value sits four above its reading in the enum: BOARD_TEMP 10 with
            // BOARD_WARNING_TEMP 14, EXHAUST 11 with 15, INTAKE 12 with 16, PANEL 13 with 17.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.BOARD_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// パネルの警告温度取得：基板
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetBoardWarningTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.BOARD_WARNING_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// パネルの温度取得：排気
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetExhaustTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.EXHAUST_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// パネルの警告温度取得：排気
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetExhaustWarningTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.EXHAUST_WARNING_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// パネルの温度取得：吸気
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetIntakeTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.INTAKE_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// パネルの警告温度取得：吸気
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetIntakeWarningTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.INTAKE_WARNING_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// パネルの温度取得：パネル
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetPanelTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.PANEL_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// パネルの警告温度取得：パネル
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetPanelWarningTempInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo,
                                        int index)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.PANEL_WARNING_TEMP, ref recvInfo, index);
        }

        /// <summary>
        /// サブマイコンバージョンの取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetSubMiconVerInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.SUB_VERSION, ref recvInfo, 0);
        }

        /// <summary>
        /// サブマイコンバージョンの取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetSubMiconVerMISInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Same as GetSubMiconVerInfo except for the command: SUB_VERSION_MIS (20) instead of
            // SUB_VERSION (19).
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.SUB_VERSION_MIS, ref recvInfo, 0);
        }


        /// <summary>
        /// Flash-ROM内蔵機能コンテンツ送信開始
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetFPContentsSendStartInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Start and end of a contents transfer are separate calls, FP_CONTENTS_ST (50) and
            // FP_CONTENTS_ED (51). Nothing in this class tracks whether they are paired or in
            // order.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FP_CONTENTS_ST, ref recvInfo, 0);
        }

        /// <summary>
        /// Flash-ROM内蔵機能コンテンツ送信終了
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetFPContentsSendEndInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FP_CONTENTS_ED, ref recvInfo, 0);
        }

        /// <summary>
        /// 操作履歴情報取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetFPMediaPlayerInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FP_MEDIAPLAYER_INFO, ref recvInfo, 0);
        }

        /// <summary>
        /// 操作履歴情報リセット(0x0001)
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetFPMediaPlayerReset(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Despite the Get prefix, this sends FP_MEDIAPLAYER_RST (53) through the read path, so
            // any reply is returned in recvInfo.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FP_MEDIAPLAYER_RST, ref recvInfo, 0);
        }

        /// <summary>
        /// USBメモリ合計サイズ取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetUSBMemoryTotalInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // The USB wrappers map total, not-used, used and status to 21, 23, 22 and 24. They are
            // listed in a different order from the enum, so match them by name, not by position.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.USB_MEMORY_TOTAL, ref recvInfo, 0);
        }

        /// <summary>
        /// USBメモリ未使用サイズ取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetUSBMemoryNotUsedInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.USB_MEMORY_NOTUSED, ref recvInfo, 0);
        }

        /// <summary>
        /// USBメモリ使用サイズ取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetUSBMemoryUsedInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.USB_MEMORY_USED, ref recvInfo, 0);
        }

        /// <summary>
        /// USBメモリ認識状態
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetUSBMemoryStatusInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.USB_MEMORY_STATUS, ref recvInfo, 0);
        }



        /// <summary>
        /// Power ON回数の取得：ロングサイズ
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetPowerOnCountExtInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.POWER_ON_COUNT_EXT, ref recvInfo, 0);
        }

        /// <summary>
        /// MODELIDの取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetModelIDInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // MODELID (31) and GEOMETORY (32) follow POWER_ON_COUNT_EXT in the block that starts
            // at 30.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.MODELID, ref recvInfo, 0);
        }

        /// <summary>
        /// GEOMETORYの取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetGeometoryInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.GEOMETORY, ref recvInfo, 0);
        }

        /// <summary>
        /// テロップ表示開始
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int SetTelopControlStartInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Telop controls go through GetNTControlInfo, not SetNTControlInfo, so they take an
            // enum value and return any reply in recvInfo like the readers do.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.TELOP_START, ref recvInfo, 0);
        }

        /// <summary>
        /// テロップ表示停止
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int SetTelopControlStopInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // TELOP_STOP (61) is also the value of DISPLAY_OFF and NT_TELOP_STOP, so
            // SetNTControlCommand with either alias sends the same value as this wrapper.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.TELOP_STOP, ref recvInfo, 0);
        }

        /// <summary>
        /// テロップ表示一時停止
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int SetTelopControlPauseInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.TELOP_PAUSE, ref recvInfo, 0);
        }

        /// <summary>
        /// テロップ表示再開
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int SetTelopControlResumeInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.TELOP_RESUME, ref recvInfo, 0);
        }

        /// <summary>
        /// テロップ表示状況
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetTelopStatusInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // TELOP_STATUS (64) is a read. It is a separate value from TELOPSTATUSSET (101), which
            // has no wrapper here.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.TELOP_STATUS, ref recvInfo, 0);
        }

        /// <summary>
        /// ファイル名取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetContentsNameInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // FP_CONTENTSNAME_INFO (54) sits in the contents block beside FP_CONTENTS_ST through
            // FP_MEDIAPLAYER_RST (50 to 53).
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.FP_CONTENTSNAME_INFO, ref recvInfo, 0);
        }

        /// <summary>
        /// 高輝度モード取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetBrightAdjstmentModeInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // BRIGHTNESS_ADJMODE (70) and BRIGHTNESS_TARGETGAIN (71) are reads. Writing the gain
            // goes through SetBrightMaxTargetGain with BRIGHTNESS_MAXGAIN (72).
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.BRIGHTNESS_ADJMODE, ref recvInfo, 0);
        }

        /// <summary>
        /// 高輝度モード取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetBrightTargetGainInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.BRIGHTNESS_TARGETGAIN, ref recvInfo, 0);
        }

        /// <summary>
        /// 高輝度モード設定
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="gain"></param>
        /// <returns></returns>
        public int SetBrightMaxTargetGain(object hNTControl,
                                        string hashcode,
                                        int gain)
        {
            // Because this goes through SetNTControlMaxTargetGainInfo rather than
            // GetNTControlInfo, a null handle is reported via the caught exception instead of the
            // explicit null check. The result is ERROR_EXCEPTION either way.
            return SetNTControlMaxTargetGainInfo(hNTControl, hashcode, EnuNTControlCommand.BRIGHTNESS_MAXGAIN, true, gain, 0);
        }

        /// <summary>
        /// デバイス名取得
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <param name="hashcode"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetDeviceNameInfo(object hNTControl,
                                        string hashcode,
                                        ref string recvInfo)
        {
            // Sends DEVICE_NAME (80) with index 0; the name comes back in recvInfo.
            return GetNTControlInfo(hNTControl, hashcode, EnuNTControlCommand.DEVICE_NAME, ref recvInfo, 0);
        }


        /// <summary>
        /// Generic entry for any command value, with index fixed at 0. Aliases share values with
        /// their targets: MUTE_ON equals AVMUTE_ON (92) and DISPLAY_OFF equals TELOP_STOP (61), so
        /// either name sends the identical value. FUCETION_KEY (100) and TELOPSTATUSSET (101) are
        /// not filtered here and are passed on like the rest.
        /// </summary>
        public int SetNTControlCommand(object hNTControl,
                                        string hashcode,
                                        EnuNTControlCommand ntCtrlCommand,
                                        ref string recvInfo)
        {
            return GetNTControlInfo(hNTControl, hashcode, ntCtrlCommand, ref recvInfo, 0);
        }


        /// <summary>
        /// バイト型配列を文字列型に変換（4バイト分解したものをつなげる）
        /// </summary>
        /// <param name="recvData"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public string BytesToString(byte[] recvData,int start, int count)
        {
            string resultString = string.Empty;

            // Every exception in either pass becomes an empty string in the catch. That includes
            // an index past the end of recvData, a null array when count is positive, and a
            // non-hex pair in Convert.ToInt32.
            try
            {
                // First pass: reads count characters from every other byte, starting at byte
                // start*2, so start and count are in two-byte units. For example, start 1 and
                // count 3 read bytes 2, 4 and 6. A count of 0 or less skips the loop and the
                // method returns an empty string.
                for (int i = 0; i < count; i++)
                {
                    // Only the even byte of each pair is read; the odd bytes are never looked at.
                    // Each byte becomes a char with code 0 to 255.
                    char tmp = (char)recvData[(start * 2) + (i * 2)];
                    // A zero byte ends the first pass early, so bytes after it are ignored even if
                    // count reaches past them.
                    if (tmp == 0) break;
                    resultString += tmp.ToString();                    

                }

                // Second pass: treats the collected text as two-digit hex codes and turns each
                // pair into one char. For example, bytes 0x34,0,0x31,0,0x34,0,0x32,0 with start 0
                // and count 4 give "4142" in the first pass, then 0x41 and 0x42, which is "AB".
                string ConvStr = string.Empty;
                // Counts the pairs attempted, including the "00" pair that stops the loop. It
                // stays 0 only when the first pass produced fewer than two characters.
                int convCounter = 0;

                // Integer division drops a trailing odd character, so "414" is read as the single
                // pair "41".
                for (int i = 0; i < (resultString.Length)/2; i++)
                {
                    char tmp = resultString[(i * 2)];
                    string s = tmp.ToString();
                    tmp = resultString[(i * 2) + 1];
                    s += tmp.ToString();
                    // A pair that is not hex, such as "4G", throws FormatException, and the catch
                    // then discards the whole result.
                    int vs = Convert.ToInt32(s, 16);
                    char final = (char)vs;

                    // Incremented before the zero test, so a leading "00" still counts; the result
                    // then becomes an empty string instead of the first-pass text "00".
                    convCounter++;

                    if (vs == 0) break;
                    ConvStr += final.ToString();
                }

                // When no pair was processed because the first pass gave 0 or 1 characters, the
                // first-pass text is returned as is, so a single "7" stays "7".
                if (convCounter != 0)
                {
                    resultString = ConvStr;
                }

            }
            catch
            {
                resultString = string.Empty;
            }
            return resultString;
        }

        /// <summary>
        /// 切断
        /// </summary>
        /// <param name="hNTControl"></param>
        /// <returns></returns>
        public int Disconnect(ref object hNTControl)
        {
            // Disconnect has no try. An InvalidCastException from a handle of another type, or any
            // exception from ClsNTControl.Disconnect, reaches the caller.
            ClsNTControl ntControl = (ClsNTControl)hNTControl;

            // A null handle skips the inner call entirely and the method still reports Success, so
            // calling it after a failed Connect does nothing.
            if (ntControl != null)
            {
                ntControl.Disconnect();
                ntControl = null;
            }

            // Success is returned on every path that does not throw, whatever the inner Disconnect
            // did.
            return (int)CommResult.Success;
        }
    }
}
