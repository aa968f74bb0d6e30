/*
 * Input for content delivery creation: the target's IP address and host name, which are passed to
 * the interrupt info creator, plus the delivery settings.
 */
using SignageDataManager.FileManager;

namespace SignageDataManager
{
    /// <summary>
    /// コンテンツ配布情報生成引数クラス
    /// </summary>
    public class CreateContentDeliveryInfoArgs
    {
        private string _ip_addr = string.Empty;
        private string _host_name = string.Empty;
        /// <summary>
        /// Starts as a default-constructed settings object. The setter accepts null, which would
        /// make Info.GetSignageTimeSpanInfo throw in the caller; the caller catches this and
        /// returns null.
        /// </summary>
        private ContentDeliveryInformationArgs _info = new ContentDeliveryInformationArgs();

        /// <summary>
        /// Ipアドレス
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
        /// 配布情報
        /// </summary>
        public ContentDeliveryInformationArgs Info
        {
            get { return _info; }
            set { _info = value; }
        }
    }
}
