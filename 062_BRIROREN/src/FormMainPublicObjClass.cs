/*
 * Bundles data for the program's worker threads and holds polled projector status values. Each
 * thread-info class pairs a Thread reference with the object that thread works on, such as a
 * ClsProjectorInfo, a ScheduleInfo or a ClsGroupInfo. ClsNTControlExecuteFlags is a set of
 * independent on/off switches. The lamp and LD containers store up to eight ClsLampStatus entries
 * each and refuse further adds. Apart from the used-time parsing in ClsLampStatus and the count
 * checks on those lists, every member only stores and returns a value. None of the classes lock,
 * so callers that share an instance between threads must coordinate access themselves.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SyvaLin;
using BRIRORENProjectorProfile;


namespace BRIROREN
{
    /// <summary>
    /// Holds nine independent boolean switches. Each property only reads or writes its own backing
    /// field, so setting one flag never changes another. Every flag starts as false in a new
    /// instance until a caller sets it.
    /// </summary>
    public class ClsNTControlExecuteFlags
    {
        /// <summary>
        /// FAN回転数を読むか？
        /// </summary>
        private bool _IsFanTargetRpm;

        /// <summary>
        /// FAN回転数を読むか？
        /// </summary>
        public bool IsFanTargetRpm
        {
            get
            {
                return _IsFanTargetRpm;
            }
            set
            {
                _IsFanTargetRpm = value;
            }
        }

        /// <summary>
        /// FAN回転数(現行値)を読むか？
        /// </summary>
        private bool _IsFanRegularRpm;

        /// <summary>
        /// FAN回転数(現行値)を読むか？
        /// </summary>
        public bool IsFanRegularRpm
        {
            get
            {
                return _IsFanRegularRpm;
            }
            set
            {
                _IsFanRegularRpm = value;
            }
        }

        /// <summary>
        /// Hクロック(周波数)を読むか？
        /// </summary>
        private bool _IsHClock;

        /// <summary>
        /// Hクロック(周波数)を読むか？
        /// </summary>
        public bool IsHClock
        {
            get
            {
                return _IsHClock;
            }
            set
            {
                _IsHClock = value;
            }
        }

        /// <summary>
        /// Vクロック(周波数)を読むか？
        /// </summary>
        private bool _IsVClock;

        /// <summary>
        /// Vクロック(周波数)を読むか？
        /// </summary>
        public bool IsVClock
        {
            get
            {
                return _IsVClock;
            }
            set
            {
                _IsVClock = value;
            }
        }

        /// <summary>
        /// パワーセイブ設定を読むか？
        /// </summary>
        private bool _IsPowerSaveSeting;

        /// <summary>
        /// パワーセイブ設定を読むか？
        /// </summary>
        public bool IsPowerSaveSeting
        {
            get
            {
                return _IsPowerSaveSeting;
            }
            set
            {
                _IsPowerSaveSeting = value;
            }
        }

        /// <summary>
        /// 基盤温度を読むか？
        /// </summary>
        private bool _IsBoardTemp;

        /// <summary>
        /// 基盤温度を読むか？
        /// </summary>
        public bool IsBoardTemp
        {
            get
            {
                return _IsBoardTemp;
            }
            set
            {
                _IsBoardTemp = value;
            }
        }

        /// <summary>
        /// 排出温度を読むか？
        /// </summary>
        private bool _IsExhaustTemp;

        /// <summary>
        /// 排出温度を読むか？
        /// </summary>
        public bool IsExhaustTemp
        {
            get
            {
                return _IsExhaustTemp;
            }
            set
            {
                _IsExhaustTemp = value;
            }
        }

        /// <summary>
        /// 吸気温度を読むか？
        /// </summary>
        private bool _IsIntakeTemp;

        /// <summary>
        /// 吸気温度を読むか？
        /// </summary>
        public bool IsIntakeTemp
        {
            get
            {
                return _IsIntakeTemp;
            }
            set
            {
                _IsIntakeTemp = value;
            }
        }

        /// <summary>
        /// パネル温度を読むか？
        /// </summary>
        private bool _IsPanelTemp;

        /// <summary>
        /// パネル温度を読むか？
        /// </summary>
        public bool IsPanelTemp
        {
            get
            {
                return _IsPanelTemp;
            }
            set
            {
                _IsPanelTemp = value;
            }
        }
    }

    /// <summary>
    /// PJ-Link通信を行なうスレッド用構造体
    /// </summary>
    public class ClsPJLinkThreadInfo
    {
        /// <summary>
        /// PJ-Link通信を行なうスレッドインスタンス
        /// </summary>
        private Thread _PJLinkThread = null;

        /// <summary>
        /// PJ-Link通信を行なうスレッドインスタンス
        /// </summary>
        public Thread PJLinkThread
        {
            get
            {
                return _PJLinkThread;
            }
            // Storing a Thread here only keeps the reference; the setter neither starts, stops nor
            // joins the thread, so the caller manages its lifetime.
            set
            {
                _PJLinkThread = value;
            }
        }

        /// <summary>
        /// PJ-Link通信情報
        /// </summary>
        private ClsProjectorInfo _ProjInfo;

        /// <summary>
        /// PJ-Link通信情報
        /// </summary>
        public ClsProjectorInfo ProjInfo
        {
            get
            {
                return _ProjInfo;
            }
            // Holds a reference, not a copy, so the thread and whoever else holds this
            // ClsProjectorInfo see the same object.
            set
            {
                _ProjInfo = value;
            }
        }

        /// <summary>
        /// PJ-Linkコマンド
        /// </summary>
        private EnuPJLinkCommand _Command;

        /// <summary>
        /// PJ-Linkコマンド
        /// </summary>
        public EnuPJLinkCommand Command
        {
            get
            {
                return _Command;
            }
            // Stored without checks; any EnuPJLinkCommand value, including one outside the
            // declared members, is accepted as given.
            set
            {
                _Command = value;
            }
        }

        /// <summary>
        /// 入力切り替え時の入力番号
        /// </summary>
        private string _InputIndex;

        /// <summary>
        /// 入力切り替え時の入力番号
        /// </summary>
        public string InputIndex
        {
            get
            {
                return _InputIndex;
            }
            // Kept as a string and stored without parsing or range checks; a null or empty value
            // is kept as is.
            set
            {
                _InputIndex = value;
            }
        }

        /// <summary>
        /// [Defined独自コマンド]のコールバック先から飛んでくるデータ
        /// </summary>
        private string _DefinedParameterValue;

        /// <summary>
        /// [Defined独自コマンド]のコールバック先から飛んでくるデータ
        /// </summary>
        public string DefinedParameterValue
        {
            get
            {
                return _DefinedParameterValue;
            }
            // Like InputIndex, this string is stored unchanged, and null is allowed.
            set
            {
                _DefinedParameterValue = value;
            }
        }
    }

    /// <summary>
    /// スケジュールコントロールのスレッドに渡す構造体
    /// </summary>
    public class ClsScheduleThreadInfo
    {
        /// <summary>
        /// スケジュールコントロールのインスタンス
        /// </summary>
        private Thread _ScheduleThread = null;

        /// <summary>
        /// スケジュールコントロールのインスタンス
        /// </summary>
        public Thread ScheduleThread
        {
            get
            {
                return _ScheduleThread;
            }
            // As in the other thread-info classes, this only records the Thread reference and has
            // no effect on the thread's state.
            set
            {
                _ScheduleThread = value;
            }
        }

        /// <summary>
        /// スケジュール情報
        /// </summary>
        private ScheduleInfo _ScheduleInfo;

        /// <summary>
        /// スケジュール情報
        /// </summary>
        public ScheduleInfo ScheduleInfo
        {
            get
            {
                return _ScheduleInfo;
            }
            set
            {
                // The schedule data and the projector info below are set separately, and nothing
                // here requires both to be set before the thread reads them.
                _ScheduleInfo = value;
            }
        }

        /// <summary>
        /// PJ-Link通信情報
        /// </summary>
        private ClsProjectorInfo _ProjInfo;

        /// <summary>
        /// PJ-Link通信情報
        /// </summary>
        public ClsProjectorInfo ProjInfo
        {
            get
            {
                return _ProjInfo;
            }
            set
            {
                _ProjInfo = value;
            }
        }
    }

    /// <summary>
    /// DB更新を行なうスレッド用構造体
    /// </summary>
    public class ClsUpdateThreadInfo
    {
        /// <summary>
        /// DB更新を行なうスレッドインスタンス
        /// </summary>
        private Thread _UpdateInfoThread = null;

        /// <summary>
        /// DB更新を行なうスレッドインスタンス
        /// </summary>
        public Thread UpdateInfoThread
        {
            get
            {
                return _UpdateInfoThread;
            }
            // Only records the reference; a null value is accepted and leaves the holder without a
            // thread.
            set
            {
                _UpdateInfoThread = value;
            }
        }

        /// <summary>
        /// PJ-Link通信情報
        /// </summary>
        private ClsProjectorInfo _ProjInfo;

        /// <summary>
        /// PJ-Link通信情報
        /// </summary>
        public ClsProjectorInfo ProjInfo
        {
            get
            {
                return _ProjInfo;
            }
            set
            {
                _ProjInfo = value;
            }
        }
    }

    /// <summary>
    /// カメラ画像取出しを行なうスレッド用構造体
    /// </summary>
    public class ClsCameraImageThreadInfo
    {
        /// <summary>
        /// カメラ画像取出しを行なうスレッドインスタンス
        /// </summary>
        private Thread _cameraImageInfoThread = null;

        /// <summary>
        /// カメラ画像取出しを行なうスレッドインスタンス
        /// </summary>
        public Thread CameraImageInfoThread
        {
            get
            {
                return _cameraImageInfoThread;
            }
            // Records the Thread reference only; starting it is left to the caller.
            set
            {
                _cameraImageInfoThread = value;
            }
        }

        /// <summary>
        /// グループ情報
        /// </summary>
        private ClsGroupInfo _cameraInfo;

        /// <summary>
        /// グループ情報
        /// </summary>
        public ClsGroupInfo CameraInfo
        {
            // The property is typed ClsGroupInfo, so the camera thread receives a group object
            // rather than a single projector's info.
            get
            {
                return _cameraInfo;
            }
            set
            {
                _cameraInfo = value;
            }
        }
    }

    /// <summary>
    /// LAN眼プレビュー画像取出しを行なうスレッド用構造体
    /// </summary>
    public class ClsLANPreviewImageThreadInfo
    {
        /// <summary>
        /// LAN眼プレビュー画像取出しを行なうスレッドインスタンス
        /// </summary>
        private Thread _lanPreviewInfoThread = null;

        /// <summary>
        /// LAN眼プレビュー画像取出しを行なうスレッドインスタンス
        /// </summary>
        public Thread LANPreviewImageInfoThread
        {
            get
            {
                return _lanPreviewInfoThread;
            }
            // Only stores the reference; the thread's start and end are handled elsewhere.
            set
            {
                _lanPreviewInfoThread = value;
            }
        }

        /// <summary>
        /// プロジェクタープロファイル情報
        /// </summary>
        private ClsProjectorInfo _projInfo;

        /// <summary>
        /// プロジェクタープロファイル情報
        /// </summary>
        public ClsProjectorInfo ProjInfo
        {
            get
            {
                return _projInfo;
            }
            set
            {
                _projInfo = value;
            }
        }
    }

    /// <summary>
    /// 輝度制御用スレッド用構造体
    /// </summary>
    public class BrightnessControlThreadInfo
    {
        /// <summary>
        /// Public fields rather than properties; both can be reassigned freely, and ThreadInstance
        /// starts as null until a thread is attached.
        /// </summary>
        public Thread ThreadInstance = null;
        /// <summary>
        /// Starts as an empty string rather than null, so a new instance can be read without a null
        /// check.
        /// </summary>
        public string Index = string.Empty;
    }

    /// <summary>
    /// ファンステータスを保持する構造体
    /// </summary>
    public class FanStatus
    {
        /// <summary>
        /// Both fields start as empty strings, so a FanStatus that was never filled in reports ""
        /// for Name and Status rather than null.
        /// </summary>
        private string _name = string.Empty;
        private string _status = string.Empty;
        public string Name { get => _name; set => _name = value; }
        public string Status { get => _status; set => _status = value; }
    }

    /// <summary>
    /// ClsLampStatus
    /// 個別LampのClass
    /// </summary>
    [Serializable()]
    public class ClsLampStatus
    {
        private bool _usedTimeIsNull;
        private int _UsedTime;
        private string _RemainTime;
        private string _Status;

        /// <summary>
        /// Turns a text value into the stored used time and sets the "no value" flag. null gives -1
        /// with the flag set. A string int.TryParse accepts, for example "120", gives 120 with the
        /// flag cleared. Text it rejects, such as "abc", "" or "99999999999" (too large for int),
        /// gives -1 with the flag set. TryParse also accepts a sign, so "-1" gives -1 with the flag
        /// cleared. Callers must therefore read UserTimeIsNull rather than testing UsedTime for -1.
        /// </summary>
        public void SetUsedTime(string value)
        {
            if (value == null)
            {
                _UsedTime = -1;
                _usedTimeIsNull = true;
                return;

            }
            int result;
            if (int.TryParse(value, out result))
            {
                _UsedTime = result;
                _usedTimeIsNull = false;
                return;
            }
            _UsedTime = -1;
            _usedTimeIsNull = true;
        }

        public int UsedTime
        {
            get { return _UsedTime; }
            // The setter writes the number without touching _usedTimeIsNull, so the flag keeps
            // whatever state SetUsedTime last left. A new instance reports 0 with the flag false
            // until SetUsedTime runs.
            set { _UsedTime = value; }
        }

        /// <summary>
        /// Read-only; only SetUsedTime changes this flag.
        /// </summary>
        public bool UserTimeIsNull
        {
            get { return _usedTimeIsNull; }
        }

        /// <summary>
        /// Kept as text, with no parsing; unlike the used time, this value has no separate "no
        /// value" flag.
        /// </summary>
        public string RemainTime
        {
            get { return _RemainTime; }
            set { _RemainTime = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }

    /// <summary>
    /// ClsLampInfo
    /// LampStatusを保持するClass
    /// </summary>
    [Serializable()]
    public class ClsLampInfo
    {
        /// <summary>
        /// The list is per instance, so each ClsLampInfo keeps its own list of at most eight
        /// entries. ClearLampStatus before refilling is what keeps a new poll from being
        /// refused once eight entries have been added.
        /// </summary>
        private List<ClsLampStatus> _LampList = new List<ClsLampStatus>(LAMP_MAX);
        /// <summary>
        /// Used as the list's starting capacity and as the add limit in SetLampStatus. The capacity
        /// alone does not stop growth; only the count check does.
        /// </summary>
        private const int LAMP_MAX = 8;

        public int Count
        {
            get { return _LampList.Count; }
        }

        /// <summary>
        /// ランプステータス情報をセットする
        /// </summary>
        /// <param name="clsLampStatus">ランプステータス情報</param>
        /// <returns>true/false</returns>
        public bool SetLampStatus(ClsLampStatus clsLampStatus)
        {
            // When eight entries are already stored, a ninth call returns false and leaves the
            // list unchanged. A null argument is not rejected and counts toward the eight.
            if (_LampList.Count >= LAMP_MAX)
            {
                return false;
            }
            _LampList.Add(clsLampStatus);
            return true;
        }
        /// <summary>
        /// ランプステータス情報を取得する
        /// </summary>
        /// <param name="lampIndex">ランプ番号</param>
        /// <returns>ランプステータス情報</returns>
        public ClsLampStatus GetLampStatus(int lampIndex)
        {
            // An index at or past Count returns null; with three entries, index 3 returns null and
            // index 2 returns the third entry. The index must not be negative: -1 passes this
            // check and the list indexer then throws ArgumentOutOfRangeException. A null result
            // can also come from a stored null entry.
            if (_LampList.Count <= lampIndex)
            {
                return null;
            }
            return _LampList[lampIndex];
        }
        /// <summary>
        /// Empties the list so that SetLampStatus accepts up to eight new entries again.
        /// </summary>
        public void ClearLampStatus()
        {
            _LampList.Clear();
        }
    }

    /// <summary>
    /// ClsLDRemainTime
    /// LDStatusを保持するClass
    /// </summary>
    [Serializable()]
    public class ClsLDRemainTime
    {
        /// <summary>
        /// Like ClsLampInfo, this list is per instance, so each ClsLDRemainTime keeps its own
        /// eight-entry limit. There is no clear method, so a full instance must be replaced to take
        /// new data.
        /// </summary>
        private List<ClsLampStatus> _LDList = new List<ClsLampStatus>(LD_MAX);
        private const int LD_MAX = 8;
        public int Count
        {
            get { return _LDList.Count; }
        }
        /// <summary>
        /// Same rule as ClsLampInfo.SetLampStatus: once eight entries are stored, further calls
        /// return false and change nothing.
        /// </summary>
        public bool SetLDStatus(ClsLampStatus clsLampStatus)
        {
            if (_LDList.Count >= LD_MAX)
            {
                return false;
            }
            _LDList.Add(clsLampStatus);
            return true;
        }
        /// <summary>
        /// Returns null for an index at or past Count. A negative index reaches the list indexer
        /// and throws, so callers must pass zero or more.
        /// </summary>
        public ClsLampStatus GetLDStatus(int lampIndex)
        {
            if (_LDList.Count <= lampIndex)
            {
                return null;
            }
            return _LDList[lampIndex];
        }
    }

    /// <summary>
    /// ClsLDInfo
    /// LDStatusを保持するClass
    /// </summary>
    [Serializable()]
    public class ClsLDInfo
    {
        /// <summary>
        /// Same layout and rules as ClsLDRemainTime: at most eight entries per instance, and no
        /// method to clear them.
        /// </summary>
        private List<ClsLampStatus> _LDList = new List<ClsLampStatus>(LD_MAX);
        private const int LD_MAX = 8;
        public int Count
        {
            get { return _LDList.Count; }
        }
        /// <summary>
        /// Returns false once eight entries are stored; the rejected status is not kept anywhere.
        /// </summary>
        public bool SetLDStatus(ClsLampStatus clsLampStatus)
        {
            if (_LDList.Count >= LD_MAX)
            {
                return false;
            }
            _LDList.Add(clsLampStatus);
            return true;
        }
        /// <summary>
        /// With two entries, indexes 0 and 1 return them and 2 or higher returns null; negative
        /// indexes throw from the list indexer.
        /// </summary>
        public ClsLampStatus GetLDStatus(int lampIndex)
        {
            if (_LDList.Count <= lampIndex)
            {
                return null;
            }
            return _LDList[lampIndex];
        }
    }

    /// <summary>
    /// ClsTemperatureInfo
    /// Temparatureテーブルの値を保持するためのクラス
    /// </summary>
    [Serializable()]
    public class ClsTemperatureInfo
    {
        /// <summary>
        /// Celsius and Fahrenheit are held as two separate strings; nothing here converts one into
        /// the other or keeps them consistent.
        /// </summary>
        private string _DegC;

        public string DegC
        {
            get { return _DegC; }
            set { _DegC = value; }
        }

        private string _DegF;

        public string DegF
        {
            get { return _DegF; }
            set { _DegF = value; }
        }
    }

    /// <summary>
    /// Both values are ints that start at 0. As in ClsTemperatureInfo, each is set on its own, with
    /// no conversion between the scales.
    /// </summary>
    [Serializable()]
    public class ClsTempDataInfo
    {
        //PJ-Linkから取得したTempの値をそのまま入れるDataクラス

        private int _DegC;

        public int DegC
        {
            get { return _DegC; }
            set { _DegC = value; }
        }

        private int _DegF;

        public int DegF
        {
            get { return _DegF; }
            set { _DegF = value; }
        }
    }

    /// <summary>
    /// 処理時間用構造体
    /// </summary>
    [Serializable()]
    public class CommandResponse
    {
        /// <summary>
        /// A new instance holds DateTime.MinValue and 0 until set. Both properties store exactly
        /// what they are given; the unit of ResponseTime is left to whoever fills it in.
        /// </summary>
        private DateTime _updateTime;
        private long _responseTime;

        public DateTime UpdateTime { get => _updateTime; set => _updateTime = value; }
        public long ResponseTime { get => _responseTime; set => _responseTime = value; }
    }

}
