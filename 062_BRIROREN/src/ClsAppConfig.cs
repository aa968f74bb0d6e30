/*
 * Wraps the application's Properties.Settings.Default store in static, typed properties, each
 * bound to one setting name held in a private constant. Most getters read through
 * GetValueAppConfig, which returns the setting as a string, or an empty string when it cannot be
 * read. Boolean and integer getters then parse that text and fall back to a hard-coded default
 * when parsing fails, while string getters return the text unchanged. Setters turn their value
 * into a string and pass it to SetValueAppConfig, which changes only the in-memory settings and
 * drops any error. Changes reach disk only when SaveConfig is called.
 */
namespace BRIROREN
{
    /// <summary>
    /// アプリケーションの設定情報
    /// </summary>
    internal class ClsAppConfig
    {
        /// <summary>ProjectorInfo:CheckProjInfoInterval</summary>
        private const string APPCONFIG_CHECK_PROJ_INFO_INTERVAL = "CheckProjInfoInterval";
        /// <summary>ProjectorInfo:設定値保持用</summary>
        private const string APPCONFIG_CHECK_PROJ_INFO_INTERVAL_TIME = "CheckProjInfoIntervalTime";
        /// <summary>ProjectorInfo:CheckProjInfoStartUp</summary>
        private const string APPCONFIG_CHECK_PROJ_INFO_START_UP = "CheckProjInfoStartUp";
        /// <summary>ProjectorInfo:TimeStoredErrorLog</summary>
        private const string APPCONFIG_TIME_STORED_ERROR_LOG = "TimeStoredErrorLog";
        /// <summary>ProjectorInfo:ProjectorControlThreadCount</summary>
        private const string APPCONFIG_PROJECTOR_CONTROL_THREAD_COUNT = "ProjectorControlThreadCount";
        /// <summary>ProjectorInfo:SettingLampRemainTime</summary>
        private const string APPCONFIG_SETTING_LAMP_REMAIN_TIME = "SettingLampRemainTime";
        /// <summary>ProjectorInfo:ランプタイム設定値(警告)保持用</summary>
        private const string APPCONFIG_LAMP_REMAIN_TIME_WARNING = "LampRemainTimeWarning";
        /// <summary>ProjectorInfo:ランプタイム設定値(エラー)保持用</summary>
        private const string APPCONFIG_LAMP_REMAIN_TIME_ERROR = "LampRemainTimeError";

        /// <summary>ProjectorInfo:RegisteredIPAddress</summary>
        private const string APPCONFIG_REGISTERED_IPADDRESS = "RegisteredIPAddress";

        /// <summary>WindowInfo:WindowInfoMaximized</summary>
        private const string APPCONFIG_WINDOW_INFO_MAXIMIZED = "WindowInfo_Maximized";
        /// <summary>WindowInfo:WindowInfoStatusBarEnable</summary>
        private const string APPCONFIG_WINDOW_INFO_STATUSBAR_ENABLE = "WindowInfo_StatusBar_Enable";
        /// <summary>WindowInfo:SplitterDistanceTreeView</summary>
        private const string APPCONFIG_WINDOW_INFO_SPLITTER_DISTANCE_TREEVIEW = "WindowInfo_SplitterDistance_TreeView";
        /// <summary>WindowInfo:SplitterDistanceProjInfo</summary>
        private const string APPCONFIG_WINDOW_INFO_SPLITTER_DISTANCE_PROJINFO = "WindowInfo_SplitterDistance_ProjInfo";
        /// <summary>WindowInfo:WindowInfoEWSStatusEnable</summary>
        private const string APPCONFIG_WINDOW_INFO_EWSSTATUS_ENABLE = "WindowInfo_EWSStatus_Enabled";
        /// <summary>WindowInfo:FormWidth</summary>
        private const string APPCONFIG_WINDOW_INFO_FORM_WIDTH = "WindowInfo_FormWidth";
        /// <summary>WindowInfo:FormHeight</summary>
        private const string APPCONFIG_WINDOW_INFO_FORM_HEIGHT = "WindowInfo_FormHeight";
        /// <summary>WindowInfo:FormLocationX</summary>
        private const string APPCONFIG_WINDOW_INFO_FORM_LOCATION_X = "WindowInfo_Form_Location_X";
        /// <summary>WindowInfo:FormLocationY</summary>
        private const string APPCONFIG_WINDOW_INFO_FORM_LOCATION_Y = "WindowInfo_Form_Location_Y";

        /// <summary>SettingForm:SettingAutomaticAcquirementMaintenance</summary>
        private const string APPCONFIG_SETTING_AUTOMATIC_ACQUIREMENT_MAINTENANCE = "SettingAutomaticAcquirementMaintenance";
        /// <summary>SettingForm:PassCreatePeriod</summary>
        private const string APPCONFIG_SETTING_PASS_CREATE_PERIOD = "Pass_CreatePeriod";
        /// <summary>SettingForm:PassCreateTime</summary>
        private const string APPCONFIG_SETTING_PASS_CREATE_TIME = "Pass_CreateTime";
        /// <summary>SettingForm:PassCreateDay</summary>
        private const string APPCONFIG_SETTING_PASS_CREATE_DAY = "Pass_CreateDay";
        /// <summary>SettingForm:PassCreateWeek</summary>
        private const string APPCONFIG_SETTING_PASS_CREATE_WEEK = "Pass_CreateWeek";
        /// <summary>SettingForm:Pass_SavePlace</summary>
        private const string APPCONFIG_SETTING_PASS_SAVE_PLACE = "Pass_SavePlace";
        /// <summary>SettingForm:SettingProjectorConnection</summary>
        private const string APPCONFIG_SETTING_PROJECTOR_CONNECTION = "SettingProjectorConnection";
        /// <summary>SettingForm:警告が続く回数</summary>
        private const string APPCONFIG_UNTIL_WARNING_TIMES = "UntilWarningTimes";
        /// <summary> ApplicationName </summary>
        private const string APPCONFIG_APPLICATION_NAME = "Application_Name";

        /// <summary>
        /// These keys have no summary; each one is used only by its matching property near the end
        /// of the class, which reads and writes it the same way as the properties above.
        /// </summary>
        private const string APPCONFIG_EWS_SERVER_SET = "EWSServer_Setting";
        private const string APPCONFIG_COMMAND_PORT = "CommandControl_Port";
        private const string APPCONFIG_LIMIT_STORED_ERROR_LOG = "LimitStoredErrorLog";
        private const string APPCONFIG_STATUSNOTIFICATION_PORT = "StatusNotification_Port";
        private const string APPCONFIG_USE_STATUSNOTIFICATION = "UseStatusNotification";

        #region ProjectorInfo
        /// <summary> プロジェクター情報：CheckProjInfoInterval </summary>
        public static bool CheckProjInfoInterval
        {
            get
            {
                try
                {
                    // bool.Parse accepts "True" or "False" in any letter case, with surrounding
                    // spaces. The setter writes value.ToString(), which gives "True" or "False",
                    // so written values read back unchanged.
                    return bool.Parse(GetValueAppConfig(APPCONFIG_CHECK_PROJ_INFO_INTERVAL));
                }
                catch
                {
                    // Reached when the key is missing, or when the stored text is empty or not a
                    // boolean. GetValueAppConfig turns a missing key into an empty string, which
                    // bool.Parse rejects, so all of these cases read as true.
                    return true;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_CHECK_PROJ_INFO_INTERVAL, value.ToString());
            }
        }

        /// <summary> プロジェクター情報：CheckProjInfoIntervalTime </summary>
        public static int CheckProjInfoIntervalTime
        {
            get
            {
                try
                {
                    // int.Parse rejects empty text, non-digits and values outside the Int32 range.
                    // For example, a stored "15" yields 15, while "" or "99999999999" falls
                    // through to the default of 10.
                    return int.Parse(GetValueAppConfig(APPCONFIG_CHECK_PROJ_INFO_INTERVAL_TIME));
                }
                catch
                {
                    return 10;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_CHECK_PROJ_INFO_INTERVAL_TIME, value.ToString());
            }
        }

        /// <summary> プロジェクター情報：CheckProjInfoStartUp </summary>
        public static bool CheckProjInfoStartUp
        {
            get
            {
                try
                {
                    // Follows the same pattern as CheckProjInfoInterval: a missing or non-boolean
                    // value reads as true.
                    return bool.Parse(GetValueAppConfig(APPCONFIG_CHECK_PROJ_INFO_START_UP));
                }
                catch
                {
                    return true;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_CHECK_PROJ_INFO_START_UP, value.ToString());
            }
        }

        /// <summary> プロジェクター情報：TimeStoredErrorLog </summary>
        public static string TimeStoredErrorLog
        {
            get
            {
                // Returns the stored text with no parsing. A missing key gives an empty string, so
                // callers must handle empty text and do any conversion themselves.
                return GetValueAppConfig(APPCONFIG_TIME_STORED_ERROR_LOG);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_TIME_STORED_ERROR_LOG, value);
            }
        }

        /// <summary> プロジェクター情報：ProjectorControlThreadCount </summary>
        public static string ProjectorControlThreadCount
        {
            get
            {
                // The getter returns the fixed text "128" and never reads the stored key. A value
                // written by the setter changes the settings store but not what this property
                // reports.
                return "128";
            }
            set
            {
                SetValueAppConfig(APPCONFIG_PROJECTOR_CONTROL_THREAD_COUNT, value);
            }
        }

        /// <summary> プロジェクター情報：SettingLampRemainTime </summary>
        public static bool SettingLampRemainTime
        {
            get
            {
                try
                {
                    return bool.Parse(GetValueAppConfig(APPCONFIG_SETTING_LAMP_REMAIN_TIME));
                }
                catch
                {
                    // Defaults to true when the stored value is absent or not a boolean.
                    return true;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_LAMP_REMAIN_TIME, value.ToString());
            }
        }

        /// <summary> プロジェクター情報：LampRemainTimeWarning </summary>
        public static string LampRemainTimeWarning
        {
            get
            {
                // Kept as raw text, so any numeric conversion is left to the caller, which gets an
                // empty string when nothing is stored.
                return GetValueAppConfig(APPCONFIG_LAMP_REMAIN_TIME_WARNING);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_LAMP_REMAIN_TIME_WARNING, value);
            }
        }

        /// <summary> プロジェクター情報：LampRemainTimeError </summary>
        public static string LampRemainTimeError
        {
            get
            {
                return GetValueAppConfig(APPCONFIG_LAMP_REMAIN_TIME_ERROR);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_LAMP_REMAIN_TIME_ERROR, value);
            }
        }
        
        /// <summary> プロジェクター情報：RegisteredIPAddress </summary>
        public static string RegisteredIPAddress
        {
            get
            {
                // Stored as a single string; any format or separators inside it are decided by
                // callers, not here.
                return GetValueAppConfig(APPCONFIG_REGISTERED_IPADDRESS);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_REGISTERED_IPADDRESS, value);
            }
        }        
        #endregion


        #region WindowInfo
        /// <summary> ウィンドウ情報：WindowInfoMaximized </summary>
        public static bool WindowInfoMaximized
        {
            get
            {
                try
                {
                    return bool.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_MAXIMIZED));
                }
                catch
                {
                    // Unlike most booleans in this class, this one falls back to false when the
                    // value is missing or unreadable.
                    return false;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_MAXIMIZED, value.ToString());
            }
        }

        /// <summary> ウィンドウ情報：WindowInfoStatusBarEnable </summary>
        public static bool WindowInfoStatusBarEnable
        {
            get
            {
                try
                {
                    return bool.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_STATUSBAR_ENABLE));
                }
                catch
                {
                    // Defaults to true when the value is missing or not a boolean.
                    return true;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_STATUSBAR_ENABLE, value.ToString());
            }
        }
        /// <summary> ウィンドウ情報：WindowInfoEWSStatusEnable </summary>
        public static bool WindowInfoEWSStatusEnable
        {
            get
            {
                try
                {
                    return bool.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_EWSSTATUS_ENABLE));
                }
                catch
                {
                    // Defaults to true when the value is missing or not a boolean.
                    return true;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_EWSSTATUS_ENABLE, value.ToString());
            }
        }
    
        /// <summary> ウィンドウ情報：SplitterDistanceTreeView </summary>
        public static int SplitterDistanceTreeView
        {
            get
            {
                try
                {
                    return int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_SPLITTER_DISTANCE_TREEVIEW));
                }
                catch
                {
                    // The fallback splitter positions, 132 here and 250 in
                    // SplitterDistanceProjInfo, are used whenever the stored text is missing or
                    // not an integer.
                    return 132;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_SPLITTER_DISTANCE_TREEVIEW, value.ToString());
            }
        }

        /// <summary> ウィンドウ情報：SplitterDistanceProjInfo </summary>
        public static int SplitterDistanceProjInfo
        {
            get
            {
                try
                {
                    return int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_SPLITTER_DISTANCE_PROJINFO));
                }
                catch
                {
                    return 250;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_SPLITTER_DISTANCE_PROJINFO, value.ToString());
            }
        }

        /// <summary> ウィンドウ情報：FormWidth </summary>
        public static int FormWidth
        {
            get
            {
                try
                {
                    return int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_WIDTH));
                }
                catch
                {
                    // The fallback size is 1366 by 768, together with FormHeight. Each dimension
                    // falls back on its own, so a valid stored width can be paired with the
                    // default height.
                    return 1366;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_WIDTH, value.ToString());
            }
        }

        /// <summary> ウィンドウ情報：FormHeight </summary>
        public static int FormHeight
        {
            get
            {
                try
                {
                    return int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_HEIGHT));
                }
                catch
                {
                    return 768;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_HEIGHT, value.ToString());
            }
        }

        /// <summary> ウィンドウ情報：LocationX </summary>
        public static int LocationX
        {
            get
            {
                int startLocationX;

                try
                {
                    // A parse failure here (missing key, or empty or non-numeric text) jumps
                    // straight to the catch and yields 280.
                    int tmpStartLocationX = int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_LOCATION_X));
                    // Only the primary screen's width is checked, using a strict less-than. On a
                    // 1920-wide screen a stored 2500 becomes 280 and a stored 1920 is kept;
                    // negative values pass through unchanged.
                    if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width < tmpStartLocationX)
                    {
                        startLocationX = 280;
                    }
                    else
                    {
                        // Reads and parses the same key again, which gives the same number as
                        // tmpStartLocationX.
                        startLocationX = int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_LOCATION_X));
                    }
                }
                catch
                {
                    startLocationX = 280;
                }

                return startLocationX;
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_LOCATION_X, value.ToString());
            }
        }

        /// <summary> ウィンドウ情報：LocationY </summary>
        public static int LocationY
        {
            get
            {
                int startLocationY;

                try
                {
                    int tmpStartLocationY = int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_LOCATION_Y));
                    // Applies the same bound to the vertical position, using the primary screen's
                    // height. For example, with a height of 1080, a stored 1200 becomes 257 and a
                    // stored 1080 is kept.
                    if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height < tmpStartLocationY)
                    {
                        startLocationY = 257;
                    }
                    else
                    {
                        startLocationY = int.Parse(GetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_LOCATION_Y));
                    }
                }
                catch
                {
                    // Missing or non-integer text also falls back to 257.
                    startLocationY = 257;
                }

                return startLocationY;
            }
            set
            {
                SetValueAppConfig(APPCONFIG_WINDOW_INFO_FORM_LOCATION_Y, value.ToString());
            }
        }
        #endregion

        #region 設定フォーム保持用情報

        /// <summary> 設定フォーム保持用情報：SettingAutomaticAcquirementMaintenance </summary>
        public static bool SettingAutomaticAcquirementMaintenance
        {
            get
            {
                try
                {
                    return bool.Parse(GetValueAppConfig(APPCONFIG_SETTING_AUTOMATIC_ACQUIREMENT_MAINTENANCE));
                }
                catch
                {
                    // Defaults to false when the value is unset or unreadable.
                    return false;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_AUTOMATIC_ACQUIREMENT_MAINTENANCE, value.ToString());
            }
        }
        /// <summary> 設定フォーム保持用情報：PassCreatePeriod </summary>
        public static string PassCreatePeriod
        {
            get
            {
                // The Pass_* values are kept as raw strings and an unset key reads as empty text.
                // No check is made here that the period, time, day and week values agree with each
                // other.
                return GetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_PERIOD);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_PERIOD, value);
            }
        }

        /// <summary> 設定フォーム保持用情報：PassCreateTime </summary>
        public static string PassCreateTime
        {
            get
            {
                return GetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_TIME);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_TIME, value);
            }
        }
        /// <summary> 設定フォーム保持用情報：PassCreateDay </summary>
        public static string PassCreateDay
        {
            get
            {
                return GetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_DAY);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_DAY, value);
            }
        }

        /// <summary> 設定フォーム保持用情報：PassCreateWeek </summary>
        public static string PassCreateWeek
        {
            get
            {
                return GetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_WEEK);
            }

            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_PASS_CREATE_WEEK, value);
            }
        }

        /// <summary> 設定フォーム保持用情報：PassSavePlace </summary>
        public static string PassSavePlace
        {
            get
            {
                return GetValueAppConfig(APPCONFIG_SETTING_PASS_SAVE_PLACE);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_PASS_SAVE_PLACE, value);
            }
        }

        /// <summary> 設定フォーム保持用情報：SettingProjectorConnection </summary>
        public static bool SettingProjectorConnection
        {
            get
            {
                try
                {
                    return bool.Parse(GetValueAppConfig(APPCONFIG_SETTING_PROJECTOR_CONNECTION));
                }
                catch
                {
                    // Defaults to false when the value is unset or unreadable.
                    return false;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_SETTING_PROJECTOR_CONNECTION, value.ToString());
            }
        }

        /// <summary> メンテナンス情報：UntilWarningTimes </summary>
        public static int UntilWarningTimes
        {
            get
            {
                try
                {
                    return int.Parse(GetValueAppConfig(APPCONFIG_UNTIL_WARNING_TIMES));
                }
                catch
                {
                    // A missing, non-numeric or out-of-range count reads as 0.
                    return 0;
                }
            }
            set
            {
                SetValueAppConfig(APPCONFIG_UNTIL_WARNING_TIMES, value.ToString());
            }
        }
        /// <summary>登録プロジェクター情報：ApplicationName</summary>
        public static string ApplicationName
        {
            get
            {
                string appName = string.Empty;

                try
                {
                    // GetValueAppConfig already turns failures into an empty string, so this catch
                    // is a second guard. The property has no setter, so it is read-only through
                    // this class.
                    appName = GetValueAppConfig(APPCONFIG_APPLICATION_NAME);
                }
                catch
                {
                }
                return appName;
            }
        }
        #endregion

        #region メンテナンス情報保持用情報

        /// <summary>
        /// メンテナンス情報：DetailInfo:DisplayIndex
        /// </summary>
        public static int GetProjInfoDisplayIndex(string detailInfo)
        {
            try
            {
                // The caller's detailInfo string is used directly as the settings key, so each
                // column needs its own defined setting. An undefined key or a non-integer value
                // reads as 0.
                return int.Parse(GetValueAppConfig(detailInfo));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// メンテナンス情報：DetailInfo:DisplayIndex
        /// </summary>
        public static bool SetProjInfoDisplayIndex(string detailInfo, int displayIndex)
        {
            bool ret = true;

            try
            {
                // ret stays true unless this call throws. Because SetValueAppConfig catches its
                // own exceptions, an undefined key is ignored and the method still returns true.
                SetValueAppConfig(detailInfo, displayIndex.ToString());
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// メンテナンス情報：DetailInfo:ColumnWidth
        /// </summary>
        public static int GetProjInfoColumnWidth(string detailInfo)
        {
            try
            {
                // Takes a caller-supplied key in the same way as GetProjInfoDisplayIndex. Display
                // index and column width must therefore be given different key names, or they will
                // overwrite each other's value.
                return int.Parse(GetValueAppConfig(detailInfo));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// メンテナンス情報：DetailInfo:ColumnWidth
        /// </summary>
        public static bool SetProjInfoColumnWidth(string detailInfo, int columnWidth)
        {
            bool ret = true;

            try
            {
                // Uses the same write path as SetProjInfoDisplayIndex, so an unknown key also
                // leaves ret true.
                SetValueAppConfig(detailInfo, columnWidth.ToString());
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        #endregion

        public static void SaveConfig()
        {
            try
            {
                // The setters change only the in-memory settings object, and this call writes them
                // out. Values set before it are lost if it is never called, and any save error is
                // discarded without notice.
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        #region プロパティへのアクセス
        /// <summary>
        /// 設定ファイルから該当キーの値を取得
        /// </summary>
        private static string GetValueAppConfig(string key)
        {
            string ret = string.Empty;

            try
            {
                // The indexer throws for a name that is not a defined setting, and the cast throws
                // if the setting is not of string type. Both cases give an empty string, which the
                // typed getters reject and replace with their defaults. A stored null passes
                // through as null.
                ret = (string)Properties.Settings.Default[key];
            }
            catch
            {
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// 設定ファイルの該当キーに値を設定
        /// </summary>
        private static void SetValueAppConfig(string key, string value)
        {
            try
            {
                // A null key is skipped. Other failures, such as an undefined setting name or a
                // setting whose type does not accept a string, are swallowed, so a write can
                // quietly have no effect.
                if (key != null)
                {
                    Properties.Settings.Default[key] = value;
                }
            }
            catch
            {
            }
        }
        #endregion

        public static bool EWSServerSetting {
            get {
                try
                {
                    return bool.Parse(GetValueAppConfig(APPCONFIG_EWS_SERVER_SET));
                }
                catch {
                    // Defaults to true when the value is unset or not a boolean.
                    return true;
                }
            }
            set{
                SetValueAppConfig(APPCONFIG_EWS_SERVER_SET,value.ToString());
            }
        }

        public static string CommandPortNo {
            get {
                // The port number is returned as text, and an empty string means unset. Conversion
                // and range checks are left to the caller.
                return GetValueAppConfig(APPCONFIG_COMMAND_PORT);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_COMMAND_PORT, value);
            }
        }

        public static string LimitStoredErrorLog
        {
            get
            {
                // Returned as raw text with no parsing; an unset key reads as an empty string.
                return GetValueAppConfig(APPCONFIG_LIMIT_STORED_ERROR_LOG);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_LIMIT_STORED_ERROR_LOG, value);
            }
        }

        public static string StatusNotificationPortNo
        {
            get
            {
                // The port number is returned as text; an empty string means unset, and callers do
                // any numeric conversion.
                return GetValueAppConfig(APPCONFIG_STATUSNOTIFICATION_PORT);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_STATUSNOTIFICATION_PORT, value);
            }
        }

        public static string UseStatusNotification
        {
            get
            {
                // Held as a string rather than a bool, so callers decide how its text is
                // interpreted; an unset key reads as empty.
                return GetValueAppConfig(APPCONFIG_USE_STATUSNOTIFICATION);
            }
            set
            {
                SetValueAppConfig(APPCONFIG_USE_STATUSNOTIFICATION, value);
            }
        }
    }
}
