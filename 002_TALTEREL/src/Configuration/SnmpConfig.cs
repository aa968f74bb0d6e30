/*
 * Holds SNMP settings: an enable flag, whether the target is given by IP address or host name, the
 * address, the host name and the community name. Addresses pass through
 * IPAddressEx.CheckIpAddressString and fall back to the default when it fails. Names pass through
 * Utility.GetLimitedString. HostAddress picks the address or the host name according to
 * UseIpAddress.
 */
using System.Xml.Serialization;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// SNMPサービス設定情報用クラス
    /// </summary>
    [System.Serializable]
    public class SnmpConfig
    {
        /// <summary>SNMPの有効無効の初期値にfalseを指定</summary>
        public const bool DEFAULT_ENABLE_SNMP = false;

        /// <summary>IPアドレス指定方式の初期値をtrue（IPアドレス指定）に指定</summary>
        public const bool DEFAULT_USE_IP_ADDRESS = true;

        /// <summary>IPアドレスの初期値を指定</summary>
        public const string DEFAULT_IP_ADDRESS = "...";

        /// <summary>ホスト名の初期値を指定</summary>
        public const string DEFAULT_HOST_NAME = "";

        /// <summary>コミュニティ名の初期値をに指定</summary>
        public const string DEFAULT_COMMUNITY_NAME = "public";

        /// <summary>ホスト名の最大文字数</summary>
        public const int MAX_LENGTH_HOST_NAME = 256;

        /// <summary>コミュニティ名の最大文字数</summary>
        public const int MAX_LENGTH_COMMUNITY_NAME = 60;

        /// <summary>SNMPの有効無効を保持</summary>
        private bool _enableSnmp = DEFAULT_ENABLE_SNMP;

        /// <summary>IPアドレス指定方式を保持</summary>
        private bool _useIpAddress = DEFAULT_USE_IP_ADDRESS;

        /// <summary>IPアドレスを保持</summary>
        private string _ipAddress = DEFAULT_IP_ADDRESS;

        /// <summary>ホスト名を保持</summary>
        private string _hostName = DEFAULT_HOST_NAME;

        /// <summary>コミュニティ名を保持</summary>
        private string _communityName = DEFAULT_COMMUNITY_NAME;


        /// <summary>
        /// SNMP有効無効設定処理
        /// </summary>
        public bool EnableSnmp
        {
            set
            {
                _enableSnmp = value;
            }
            get
            {
                return _enableSnmp;
            }
        }

        /// <summary>
        /// IPアドレス指定方式設定処理（true=IPアドレス指定）
        /// </summary>
        public bool UseIpAddress
        {
            set
            {
                _useIpAddress = value;
            }
            get
            {
                return _useIpAddress;
            }
        }

        /// <summary>
        /// IPアドレス設定処理
        /// </summary>
        public string IpAddress
        {
            set
            {
                // The check takes the string by reference, and the possibly changed string is what
                // gets stored when it passes. A failed check stores DEFAULT_IP_ADDRESS instead of
                // keeping the previous address.
                string sip = value;
                _ipAddress = IPAddressEx.CheckIpAddressString(ref sip) ?
                    sip : DEFAULT_IP_ADDRESS;
            }
            get
            {
                return _ipAddress;
            }
        }

        /// <summary>
        /// ホスト名設定処理
        /// </summary>
        public string HostName
        {
            set
            {
                // Host names are limited to 256 characters here, and community names to 60 in
                // CommunityName.
                _hostName = Utility.GetLimitedString(value, MAX_LENGTH_HOST_NAME);
            }
            get
            {
                return _hostName;
            }
        }

        /// <summary>
        /// コミュニティ名設定処理
        /// </summary>
        public string CommunityName
        {
            set
            {
                _communityName = Utility.GetLimitedString(value, MAX_LENGTH_COMMUNITY_NAME);
            }
            get
            {
                return _communityName;
            }
        }

        /// <summary>
        /// ホストのIPアドレスまたはホスト名設定
        /// </summary>
        [XmlIgnore()]
        public string HostAddress
        {
            get
            {
                // The value is derived on every read and marked XmlIgnore, so it is not written to
                // XML. Whichever of HostName and IpAddress is not selected stays stored.
                if (!UseIpAddress)
                {
                    return HostName;
                }
                else
                {
                    return IpAddress;
                }
            }
        }
    }
}
