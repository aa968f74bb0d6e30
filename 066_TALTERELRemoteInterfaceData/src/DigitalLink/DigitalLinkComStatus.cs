/*
 * Lists the states of a DIGITAL LINK communication link: idle, connecting, the two failure states
 * and connected.
 */
using TALTEREL.RemoteInterface.Data.Data_API;

namespace TALTEREL.RemoteInterface.Data.DigitalLink
{
    /// <summary>
    /// Values follow declaration order with no explicit numbers, so IDLE is 0 and Connect is 4.
    /// </summary>
    public enum DigitalLinkComStatus
    {
        /// <summary>待機中</summary>
        IDLE,

        /// <summary>初期接続中</summary>
        Connecting,

        /// <summary>初期接続失敗</summary>
        ConnectError,

        /// <summary>状態確定失敗</summary>
        StatusError,

        /// <summary>接続済み (機器側の状態 Connect)</summary>
        Connect,
    }
}
