/*
 * Plain record of one device's delivery status: its list number, device name, IP address,
 * reservation number, current state and telop list name. Setters store values unchecked. The
 * string fields have no initializer, so they read as null until set, unlike the empty-string
 * defaults used elsewhere here.
 */
namespace TelopDataManager
{
    /// <summary>
    /// Class FPTelopDeviceDeliveryInfo
    /// </summary>
    public class FPTelopDeviceDeliveryInfo
    {

        #region Private Members	
        private int _deviceListNo;          	//リスト番号
        private string _deviceName;     		//機器名
        private string _deviceIP;         		//IPアドレス
        /// <summary>
        /// Held as text, whereas TelopDeliveryInfo keeps its schedule number as an int.
        /// </summary>
        private string _scheduleNo;         	//予約No
        private string _currentStatus;  		//現在の状態
        private string _telopListName;  		//テロップリスト名
        #endregion

        #region Public Properties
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

        public string TelopListName
        {
            get { return _telopListName; }
            set { _telopListName = value; }
        }
        #endregion        
    }
}
