/*
 * Holds a device's list index together with its schedule and contents list numbers, the latter two
 * kept as text. The index starts at 0 and both numbers start as empty strings, so reads before any
 * set return "" rather than null. Setters store values unchecked.
 */
namespace TelopDataManager
{
    /// <summary>
    /// Class FlatTelopDeviceInfo
    /// </summary>
    public class FlatTelopDeviceInfo
    {
        #region Private Members	
        private int _deviceListIndex;
        private string _scheduleListNo = string.Empty;
        private string _contentsListNo = string.Empty;
        #endregion

        #region Public Properties

        public int DeviceListIndex
        {
            get
            {
                return _deviceListIndex;
            }
            set
            {
                _deviceListIndex = value;
            }
        }

        public string ScheduleListNo
        {
            get
            {
                return _scheduleListNo;
            }
            set
            {
                _scheduleListNo = value;
            }
        }

        public string ContentsListNo
        {
            get
            {
                return _contentsListNo;
            }
            set
            {
                _contentsListNo = value;
            }
        }

        #endregion    
    }
}
