/*
 * Argument object carrying an IP address, a host name and a TelopDeliveryInfoList of file rows.
 * Until they are set, the strings read as empty and Info reads as an empty list rather than null.
 */
#region Using Directives


#endregion

namespace TelopDataManager
{
    public class CreateTelopDeliveryInfoArgs
    {
        #region Private Constants
        #endregion

        #region Private Members

        private string _ip_addr = string.Empty;
        private string _host_name = string.Empty;
        private TelopDeliveryInfoList _info = new TelopDeliveryInfoList();

        #endregion



        #region Public Properties

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddress
        {
            get { return _ip_addr; }
            set { _ip_addr = value; }
        }

        /// <summary>
        /// ホスト名
        /// </summary>
        public string HostName
        {
            get { return _host_name; }
            set { _host_name = value; }
        }

        /// <summary>
        /// コンテンツ配信用情報一覧
        /// </summary>
        public TelopDeliveryInfoList Info
        {
            get { return _info; }
            // Assigning replaces the list object itself, so code holding the previous list keeps
            // seeing the old one.
            set { _info = value; }
        }

        #endregion


        #region  Constructor & Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CreateTelopDeliveryInfoArgs() { }

        #endregion
    }
}
