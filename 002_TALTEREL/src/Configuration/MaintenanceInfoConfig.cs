/*
 * Holds maintenance log file settings: days per file (1 to 10), a derived retention file count,
 * and how many past days of history to output. That output period is capped at 30 and is never
 * below the days per file. Setting the days per file clamps the value and recomputes the retention
 * count. The past-period setter and getter both lift the period to at least the days per file, so
 * that rule holds whichever of the two is set first.
 */
using System.Xml.Serialization;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// 本体メンテナンスログ設定情報
    /// </summary>
    [System.Serializable]
    public class MaintenanceInfoConfig
    {
        /// <summary>最小ファイル単位日数を1に指定</summary>
        public const int MIN_MAINTENANCEINFO_FILE_DAYS = 1;
        /// <summary>最大ファイル単位日数を10に指定</summary>
        public const int MAX_MAINTENANCEINFO_FILE_DAYS = 10;

        /// <summary>最小履歴データ出力対象過去日数を１に指定</summary>
        public const int MIN_MAINTENANCEINFO_FILE_HISTORYDATA_OUTPUT_PASTPERIOD = 1;
        /// <summary>最大履歴データ出力対象過去日数を３０に指定</summary>
        public const int MAX_MAINTENANCEINFO_FILE_HISTORYDATA_OUTPUT_PASTPERIOD = 30;

        /// <summary>最大ファイル保持数を３０に指定</summary>
        public const int MAX_MAINTENANCEINFO_FILE_RETENTION_COUNT = 30;

        /// <summary>ファイル単位日数の初期値を1に指定</summary>
        public const int DEFAULT_MAINTENANCEINFO_FILE_DAYS = 1;

        /// <summary>ファイル保持数の初期値を30に指定</summary>
        public const int DEFAULT_MAINTENANCEINFO_FILE_RETENTION_COUNT = 30;

        /// <summary>ファイル単位日数を保持</summary>
        private int _maintenanceInfoFileDays = DEFAULT_MAINTENANCEINFO_FILE_DAYS;

        /// <summary>ログファイル保持数を保持</summary>
        private int _maintenanceInfoRetentionCount = DEFAULT_MAINTENANCEINFO_FILE_RETENTION_COUNT;

        /// <summary>履歴データ出力対象過去日数を保持</summary>
        private int _maintenanceInfoFileHistoryDataOutputPastPeriod = MIN_MAINTENANCEINFO_FILE_HISTORYDATA_OUTPUT_PASTPERIOD;

        /// <summary>
        /// 本体メンテナンスログ設定情報クラスコンストラクタ
        /// </summary>
        public MaintenanceInfoConfig()
        {
            return;
        }

        /// <summary>
        /// ファイル単位日数[1日〜10日]
        /// </summary>
        /// <value>ファイル単位日数セット処理</value>
        public int MaintenanceInfoFileDays
        {
            // Each assignment also overwrites the retention count with 30 divided by the clamped
            // days, using integer division: 1 gives 30, 7 gives 4 and 10 gives 3.
            set
            {
                // Out-of-range values are clamped rather than rejected, e.g. 0 becomes 1 and 15
                // becomes 10.
                if (MAX_MAINTENANCEINFO_FILE_DAYS < value)
                {
                    // 設定値がmaxより大きいならファイル単位日数にmaxをセット
                    _maintenanceInfoFileDays = MAX_MAINTENANCEINFO_FILE_DAYS;
                }
                else if (value < MIN_MAINTENANCEINFO_FILE_DAYS)
                {
                    // 設定値がmin未満ならファイル単位日数にminをセット
                    _maintenanceInfoFileDays = MIN_MAINTENANCEINFO_FILE_DAYS;
                }
                else    // 正常範囲
                {
                    // 設定値をファイル単位日数にセット
                    _maintenanceInfoFileDays = value;
                }

                // ファイル保持数を更新
                _maintenanceInfoRetentionCount = MAX_MAINTENANCEINFO_FILE_RETENTION_COUNT / _maintenanceInfoFileDays;
            }
            get
            {
                return _maintenanceInfoFileDays;
            }
        }

        /// <summary>
        /// 履歴データ出力対象過去日数[1日〜30日]、ファイル単位日数で小さい値
        /// </summary>
        /// <value>保持ログ日数セット処理</value>
        public int MaintenanceInfoFileHistoryDataOutputPastPeriod
        {
            set
            {
                // The lower bound is the current days per file, not the constant 1. E.g. with 5
                // days per file, 3 becomes 5, 12 is kept and 40 becomes 30.
                if (MAX_MAINTENANCEINFO_FILE_HISTORYDATA_OUTPUT_PASTPERIOD < value)
                {
                    // 設定値がmaxより大きいなら履歴データ出力対象過去日数にmaxをセット
                    _maintenanceInfoFileHistoryDataOutputPastPeriod = MAX_MAINTENANCEINFO_FILE_HISTORYDATA_OUTPUT_PASTPERIOD;
                }
                else if (value < _maintenanceInfoFileDays)
                {
                    // 設定値がファイル単位日数未満なら履歴データ出力対象過去日数にファイル単位日数をセット
                    _maintenanceInfoFileHistoryDataOutputPastPeriod = _maintenanceInfoFileDays;
                }
                else    // 正常範囲
                {
                    // 設定値を履歴データ出力対象過去日数にセット
                    _maintenanceInfoFileHistoryDataOutputPastPeriod = value;
                }
            }
            get
            {
                // The getter writes the raised value back into the field. So a period of 3 that
                // was stored before the days per file was set to 7 reads as 7 and stays 7.
                if (_maintenanceInfoFileHistoryDataOutputPastPeriod < _maintenanceInfoFileDays)
                {
                    // 履歴データ出力対象過去日数がファイル単位日数より小さい場合はファイル単位日数を履歴データ出力対象過去日数として返す
                    _maintenanceInfoFileHistoryDataOutputPastPeriod = _maintenanceInfoFileDays;
                }

                return _maintenanceInfoFileHistoryDataOutputPastPeriod;
            }
        }

        /// <summary>
        /// ログファイル保持数
        /// </summary>
        [XmlIgnore()]
        public int MaintenanceInfoRetentionCount
        {
            // XmlIgnore keeps this count out of XML. Every assignment to MaintenanceInfoFileDays
            // recomputes it and overwrites any value set here.
            set
            {
                _maintenanceInfoRetentionCount = value;
            }
            get
            {
                return _maintenanceInfoRetentionCount;
            }
        }
    }
}
