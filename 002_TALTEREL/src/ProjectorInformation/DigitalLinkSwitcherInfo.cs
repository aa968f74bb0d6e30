using System;
using TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// DIGITAL LINKスイッチャー情報（機器の周辺機器）。
    /// </summary>
    [Serializable]
    public class DigitalLinkSwitcherInfo : AroundDeviceInfoBase
    {
        public string IpAddress { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        /// <summary>最後に取得したスイッチャーの状態</summary>
        public DigitalLinkStatus Status { get; set; } = new DigitalLinkStatus();

        protected DigitalLinkSwitcherInfo() { }

        public DigitalLinkSwitcherInfo(string ipAddress, string userName, string password, Guid id)
            : base(id)
        {
            IpAddress = ipAddress ?? string.Empty;
            UserName = userName ?? string.Empty;
            Password = password ?? string.Empty;
        }

        /// <summary>The address must be an IP address and the user name must be set.</summary>
        public override ErrorId CheckInput()
        {
            IPAddressEx address;
            if (!IPAddressEx.TryParse(IpAddress, out address))
            {
                return ErrorId.DigitalLinkSwitcherInvalidIpAddressFormat;
            }
            if (string.IsNullOrEmpty(UserName))
            {
                return ErrorId.DigitalLinkSwitcherEmptyUserName;
            }
            return ErrorId.OK;
        }

        /// <summary>Takes the connection settings of another switcher; the id and the status stay.</summary>
        public override void ChangeInfo(AroundDeviceInfoBase device)
        {
            DigitalLinkSwitcherInfo switcher = device as DigitalLinkSwitcherInfo;
            if (switcher == null) { return; }

            IpAddress = switcher.IpAddress;
            UserName = switcher.UserName;
            Password = switcher.Password;
        }

        /// <summary>Takes the status read into the given copy of this switcher.</summary>
        public void UpdateInfo(DigitalLinkSwitcherInfo updated)
        {
            if (updated == null) { return; }
            Status = updated.Status;
        }
    }
}
