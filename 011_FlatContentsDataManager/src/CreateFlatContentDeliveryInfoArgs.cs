/*
 * Carries the inputs for building delivery information: a display's IP address and host name, and
 * a list of file entries. Each field starts empty rather than null, so callers can read them
 * without checks. CreateContentDeliveryInformation reads only the first entry of Info.
 */
namespace FlatContentsDataManager
{
    /// <summary>
    /// コンテンツ情報作成クラスの引数
    /// </summary>
    public class CreateFlatContentDeliveryInfoArgs
    {
        /// <summary>
        /// ディスプレイのIPアドレス
        /// </summary>
        public string IpAddress
        {
            get { return _ip_addr; }
            set { _ip_addr = value; }
        }
        /// <summary>
        /// ディスプレイのホスト名
        /// </summary>
        public string HostName
        {
            get { return _host_name; }
            set { _host_name = value; }
        }
        /// <summary>
        /// コンテンツ情報（送信するコンテンツ）
        /// </summary>
        public FlatContentDeliveryInfoList Info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// 引数情報
        /// </summary>
        private string _ip_addr = string.Empty;
        private string _host_name = string.Empty;
        private FlatContentDeliveryInfoList _info = new FlatContentDeliveryInfoList();
    }
}
