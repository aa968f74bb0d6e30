/*
 * Carries the user's delivery settings: file, title, start time, end time or duration, copy-only
 * flag and operation type. GetSignageTimeSpanInfo turns them into a consistent start, end and
 * duration. It wraps across midnight using the 24-hour ONE_DAY span. The public static defaults
 * seed every new instance's fields.
 */
namespace SignageDataManager
{
    /// <summary>
    /// コンテンツ配布情報引数クラス
    /// </summary>
    public class ContentDeliveryInformationArgs
    {
        /// <summary>
        /// Length of a day, used to wrap end times and durations across midnight; 24:00:00 is 86400
        /// seconds.
        /// </summary>
        public static SignageTimeSpan ONE_DAY = new SignageTimeSpan(24, 0, 0);
        public static SignageTimeSpan MIN_DURATION = new SignageTimeSpan(0, 0, 10);
        public static int MAX_LENGTH_TITLE = 24;

        public static string DEFAULT_FILE_PATH = string.Empty;
        public static string DEFAULT_TITLE = string.Empty;
        public static SignageTimeSpan DEFAULT_START_TIME = new SignageTimeSpan(0, 0, 0);
        /// <summary>
        /// Must stay below MIN_DURATION: static fields initialize in textual order, so moving this
        /// line above it would leave DEFAULT_END_TIME and DEFAULT_DURATION null.
        /// </summary>
        public static SignageTimeSpan DEFAULT_END_TIME = MIN_DURATION;
        public static SignageTimeSpan DEFAULT_DURATION = MIN_DURATION;
        public static bool DEFAULT_IS_COPY_ONLY = false;
        public static bool DEFAULT_END_TIME_CHECKED = true;

        /// <summary>
        /// The time fields start out referencing the shared static default objects rather than
        /// copies. SignageTimeSpan is a mutable class, so a change made through a member such as
        /// StartTime.Hours also changes the default that later instances start from.
        /// </summary>
        private string _file_path = DEFAULT_FILE_PATH;
        private string _title = DEFAULT_TITLE;
        private SignageTimeSpan _start_time = DEFAULT_START_TIME;
        private SignageTimeSpan _end_time = DEFAULT_END_TIME;
        private SignageTimeSpan _duration = DEFAULT_DURATION;
        private bool _is_copy_only = DEFAULT_IS_COPY_ONLY;
        /// <summary>
        /// True means EndTime is authoritative and Duration is derived from it; false means
        /// Duration is authoritative and EndTime is derived.
        /// </summary>
        private bool _end_time_checked = DEFAULT_END_TIME_CHECKED;
        private OperationType _ope_type;

        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath
        {
            get { return _file_path; }
            set { _file_path = value; }
        }

        /// <summary>
        /// コンテンツタイトル
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// 開始時間
        /// </summary>
        public SignageTimeSpan StartTime
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        /// <summary>
        /// 終了時間
        /// </summary>
        public SignageTimeSpan EndTime
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        /// <summary>
        /// 表示時間
        /// </summary>
        public SignageTimeSpan Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// コンテンツのみを配布するのか
        /// </summary>
        public bool IsCopyOnly
        {
            get { return _is_copy_only; }
            set { _is_copy_only = value; }
        }

        /// <summary>
        /// 終了時間が指定されているか
        /// </summary>
        public bool EndTimeChecked
        {
            get { return _end_time_checked; }
            set { _end_time_checked = value; }
        }

        /// <summary>
        /// 操作種別
        /// </summary>
        public OperationType OpeType
        {
            get { return _ope_type; }
            set { _ope_type = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ContentDeliveryInformationArgs()
        {
        }

        /// <summary>
        /// Stores the values as given, with no range or null checks; OpeType keeps its default enum
        /// value.
        /// </summary>
        public ContentDeliveryInformationArgs(string filepath, string title, SignageTimeSpan starttime, SignageTimeSpan endtime,
            SignageTimeSpan duration, bool isCopyOnly, bool endTimeChecked)
        {
            _file_path = filepath;
            _title = title;
            _start_time = starttime;
            _end_time = endtime;
            _duration = duration;
            _is_copy_only = isCopyOnly;
            _end_time_checked = endTimeChecked;
        }

        /// <summary>
        /// All three outputs start as the stored values, and only the derived one is overwritten.
        /// The results are new SignageTimeSpan objects produced by the operators.
        /// </summary>
        public void GetSignageTimeSpanInfo(out SignageTimeSpan starttime, out SignageTimeSpan endtime, out SignageTimeSpan duration)
        {
            starttime = _start_time;
            endtime = _end_time;
            duration = _duration;

            if (_end_time_checked)
            {
                // Same-day case: 08:00:00 to 09:30:00 gives 01:30:00. Equal start and end falls to
                // the else branch, giving a full 24:00:00 duration.
                if (_start_time < _end_time)
                {
                    duration = _end_time - _start_time;
                }
                else
                {
                    // Past midnight: start 22:00:00, end 02:00:00 gives -72000 + 86400 = 14400
                    // seconds, or 04:00:00.
                    duration = _end_time - _start_time + ONE_DAY;
                }

            }
            else
            {
                // The + operator does not wrap at 24 hours, so the sum can exceed a day. For
                // example, 23:00:00 + 02:00:00 gives 25:00:00.
                var end = _start_time + _duration;
                if (ONE_DAY < end)
                {
                    // 25:00:00 (90000 s) minus ONE_DAY gives 01:00:00. An end of exactly 24:00:00
                    // is not greater than ONE_DAY, so it is kept as 24:00:00.
                    endtime = end - ONE_DAY;
                }
                else
                {
                    endtime = end;
                }
            }
        }
    }
}
