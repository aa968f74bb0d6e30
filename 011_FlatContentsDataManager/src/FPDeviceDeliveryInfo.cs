/*
 * Plain holder for one display device's delivery settings, identified by its list number, name and
 * IP address, with schedule, status, playback and group fields alongside. Every property is a
 * direct get and set over its field, with no checks. The fields have no initializers, so the
 * strings start as null and the number and flag start as zero and false, unlike the empty-string
 * defaults used elsewhere in this library.
 */
namespace FlatContentsDataManager
{
    /// <summary>
    /// デバイス情報
    /// </summary>
    public class FPDeviceDeliveryInfo
    {
        public int DeviceListNo
        {
            get { return _deviceListNo; }
            set { _deviceListNo = value; }
        }
        public string DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }
        public string DeviceIP
        {
            get { return _deviceIP; }
            set { _deviceIP = value; }
        }
        public string ScheduleNo
        {
            get { return _scheduleNo; }
            set { _scheduleNo = value; }
        }
        public string CurrentStatus
        {
            get { return _currentStatus; }
            set { _currentStatus = value; }
        }
        public string ContentListName
        {
            get { return _contentListName; }
            set { _contentListName = value; }
        }
        public string PlaybackMode
        {
            get { return _playbackMode; }
            set { _playbackMode = value; }
        }
        public string PlaybackGroup
        {
            get { return _playbackGroup; }
            set { _playbackGroup = value; }
        }
        public bool GroupParent
        {
            get { return _groupParent; }
            set { _groupParent = value; }
        }
        

        /// <summary>
        /// Zero by default, so a device that was never given a number looks the same as list entry
        /// zero.
        /// </summary>
        private int _deviceListNo;
        private string _deviceName;
        private string _deviceIP;
        private string _scheduleNo;
        private string _currentStatus;
        private string _contentListName;
        private string _playbackMode;
        private string _playbackGroup;
        private bool _groupParent;
    }
}
