/*
 * Groups the settings of two peripheral devices, a network camera and a digital link switcher, in
 * a way that keeps callers from seeing null for either. The constructor fills both fields, the
 * setters replace null with a new default object, and the getters fall back to one as well.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 周辺機器情報
    /// </summary>
    [DataContractAttribute]
    public class RemoteAroundDeviceInfo
    {
        /// <summary>
        /// ネットワークカメラ
        /// </summary>
        private RemoteNetworkCameraInfo _networkCameraInfo;

        /// <summary>
        /// デジタルリンクスイッチャー
        /// </summary>
        private RemoteDigitalLinkSwitcherInfo _digitalLinkSwitcherInfo;

        /// <summary>
        /// ネットワークカメラ
        /// </summary>
        [DataMemberAttribute]
        public RemoteNetworkCameraInfo NetworkCameraInfo
        {
            get
            {
                // The fallback object is not stored. If the field is ever null, for example when a
                // serializer skips the constructor and the member is absent, each read returns a
                // different new instance and changes made to it are lost.
                return _networkCameraInfo ?? new RemoteNetworkCameraInfo();
            }

            set
            {
                _networkCameraInfo = value ?? new RemoteNetworkCameraInfo();
            }
        }

        /// <summary>
        /// デジタルリンクスイッチャー
        /// </summary>
        [DataMemberAttribute]
        public RemoteDigitalLinkSwitcherInfo DigitalLinkSwitcherInfo
        {
            get
            {
                return _digitalLinkSwitcherInfo ?? new RemoteDigitalLinkSwitcherInfo();
            }

            set
            {
                _digitalLinkSwitcherInfo = value ?? new RemoteDigitalLinkSwitcherInfo();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteAroundDeviceInfo()
        {
            _networkCameraInfo = new RemoteNetworkCameraInfo();
            _digitalLinkSwitcherInfo = new RemoteDigitalLinkSwitcherInfo();
        }
    }
}
