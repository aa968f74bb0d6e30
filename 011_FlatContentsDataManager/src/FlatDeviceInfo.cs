namespace FlatContentsDataManager
{
    /// <summary>
    /// デバイス情報クラス
    /// </summary>
    public class FlatDeviceInfo
    {
        /// <summary>
        /// デバイスのインデックス
        /// </summary>
        public int DeviceListIndex
        {
            // Starts at zero, the same as the first device index.
            get { return _deviceListIndex; }
            set { _deviceListIndex = value; }
        }
        /// <summary>
        /// スケジュールのインデックス
        /// </summary>
        public string ScheduleListNo
        {
            // Every string field in this class starts as an empty string, never null.
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }
        /// <summary>
        /// 動画選択
        /// </summary>
        public string ContentsListNo
        {
            get { return _contentsListNo; }
            set { _contentsListNo = value; }
        }
        /// <summary>
        /// 送信方法
        /// </summary>
        public string PlaybackMode
        {
            get { return _playbackMode; }
            set { _playbackMode = value; }
        }
        /// <summary>
        /// 送信先のグループ
        /// </summary>
        public string GroupNo
        {
            get { return _groupNo; }
            set { _groupNo = value; }
        }
        /// <summary>
        /// マスターであるかどうか
        /// </summary>
        public bool ParentMode
        {
            // Starts false, so a device counts as a member rather than a master until it is set.
            get { return _parentMode; }
            set { _parentMode = value; }
        }

        /// <summary>
        /// デバイスのインデックス
        /// </summary>
        private int _deviceListIndex = 0;
        /// <summary>
        /// スケジュールのインデックス
        /// </summary>
        private string _scheduleListNo = string.Empty;
        /// <summary>
        /// 動画選択
        /// </summary>
        private string _contentsListNo = string.Empty;
        /// <summary>
        /// 送信方法
        /// </summary>
        private string _playbackMode = string.Empty;
        /// <summary>
        /// グループ番号
        /// </summary>
        private string _groupNo = string.Empty;
        /// <summary>
        /// 親かどうか
        /// </summary>
        private bool _parentMode = false;
    }
}
