/*
 * Holds, for one terminal and one folder path, the free and total capacity and a warning flag. It
 * only stores what it is given: nothing here computes the capacities or derives the warning from
 * them.
 */
namespace TALTEREL.RemainingCapacityInfo
{
    /// <summary>
    /// 指定端末の指定フォルダーパスの空きと合計容量情報を保持クラス
    /// </summary>
    public class RemainingCapacityInfo
    {
        /// <summary>
        /// Starts with empty terminal name and path, zero capacities and no warning.
        /// </summary>
        public RemainingCapacityInfo()
        {
            _terminalName = string.Empty;
            _remainingCapacity = 0;
            _totalCapacity = 0;
            _saveFolderPath = string.Empty;
            _warningCapacity = false;

        }

        /// <summary>
        /// Values are stored as passed, with no check that remain is at most total and no null
        /// check on the strings.
        /// </summary>
        public RemainingCapacityInfo(string terminal, ulong remain, ulong total, string path, bool warning)
        {
            _terminalName = terminal;
            _remainingCapacity = remain;
            _totalCapacity = total;
            _saveFolderPath = path;
            _warningCapacity = warning;
        }

        /// <summary>
        /// 端末名取得
        /// </summary>
        public string TerminalName
        {
            get { return _terminalName; }
            set { _terminalName = value; }
        }

        /// <summary>
        /// 空き容量取得
        /// </summary>
        public ulong RemainingCapacity
        {
            get { return _remainingCapacity; }
            set { _remainingCapacity = value; }
        }

        /// <summary>
        /// 合計容量取得
        /// </summary>
        public ulong TotalCapacity
        {
            get { return _totalCapacity; }
            set { _totalCapacity = value; }
        }

        /// <summary>
        /// フォルダーパス取得
        /// </summary>
        public string SaveFolderPath
        {
            get { return _saveFolderPath; }
            set { _saveFolderPath = value; }
        }

        /// <summary>
        /// 警告状態取得
        /// </summary>
        public bool WarnigCapacity
        {
            get { return _warningCapacity; }
            set { _warningCapacity = value; }
        }

        /// <summary>
        /// Capacities are unsigned, so they cannot hold negative values; the unit is whatever the
        /// caller supplies.
        /// </summary>
        private ulong _remainingCapacity;
        private ulong _totalCapacity;
        private bool _warningCapacity;
        private string _terminalName = string.Empty;
        private string _saveFolderPath = string.Empty;
    }
}
