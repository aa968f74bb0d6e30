using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// ネットワークカメラ情報（機器の周辺機器）。
    /// </summary>
    [Serializable]
    public class NetworkCameraInfo : AroundDeviceInfoBase
    {
        public string IpAddress { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        /// <summary>画像異常検知の設定。null のとき検知しない。</summary>
        public DioSetting DioSetting { get; set; }

        /// <summary>最後に画像を取得した日時</summary>
        public DateTime LastUpdateDate { get; set; } = DateTime.MinValue;

        protected NetworkCameraInfo() { }

        public NetworkCameraInfo(string ipAddress, string userName, string password, DioSetting dioSetting, Guid id)
            : base(id)
        {
            IpAddress = ipAddress ?? string.Empty;
            UserName = userName ?? string.Empty;
            Password = password ?? string.Empty;
            DioSetting = dioSetting;
        }

        /// <summary>The address must be an IP address and the user name must be set.</summary>
        public override ErrorId CheckInput()
        {
            IPAddressEx address;
            if (!IPAddressEx.TryParse(IpAddress, out address))
            {
                return ErrorId.NetworkCameraInvalidIpAddressFormat;
            }
            if (string.IsNullOrEmpty(UserName))
            {
                return ErrorId.NetworkCameraEmptyUserName;
            }
            return ErrorId.OK;
        }

        /// <summary>Takes the settings of another camera; the id and the last image date stay.</summary>
        public override void ChangeInfo(AroundDeviceInfoBase device)
        {
            NetworkCameraInfo camera = device as NetworkCameraInfo;
            if (camera == null) { return; }

            IpAddress = camera.IpAddress;
            UserName = camera.UserName;
            Password = camera.Password;
            DioSetting = camera.DioSetting;
        }
    }
}
