using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Notification
{
    /// <summary>
    /// 通知インターフェース
    /// </summary>
    interface INotification
    {
        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="itemList">通知項目リスト</param>
        void Notify(NotificationItemList itemList);
    }
}
