namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// Ixritec コマンドスケジュール更新の種別 (IxritecScheduleUpdateInformation.Action)。
    /// </summary>
    public enum ScheduleListAction
    {
        /// <summary>未設定 (更新情報が設定される前、リセット後の値)</summary>
        None = -1,
    }

    public partial class AwsRemoteServer
    {
        /// <summary>
        /// 機器の遠隔プレビュー状態 (DeviceInfoBase.RemotePreviewStatus) の各桁の値。
        /// 百の位: 機器の異常状態、十の位: 画像対応、一の位: プレビュー表示。
        /// </summary>
        private enum RemotePreviewStatus
        {
            /// <summary>一の位: プレビュー表示中</summary>
            PREVIEW_ON = 1,
            /// <summary>十の位: プレビュー停止中 (画像対応)</summary>
            PREVIEW_OF_WITH_IMAGE_SUPPORT = 1,
            /// <summary>百の位: 警告</summary>
            PREVIEW_WARNING = 2,
            /// <summary>百の位: 異常</summary>
            PREVIEW_ERROR = 3,
        }

        /// <summary>
        /// 外部向けのプレビューステータスコード。
        /// </summary>
        private enum ExternalStatus
        {
            PREVIEW_DISPLAY = 1,
            RGB_PREVIEW_STOP = 2,
            PREVIEW_ETC = 3,
            PREVIEW_ERROR = 9,
        }

        /// <summary>
        /// 機器側の通信状態をクライアント向けの通信状態に変換する (同じ名前の値。クライアント側にない詳細なエラーは StatusError)。
        /// </summary>
        private static TALTEREL.RemoteInterface.Data.DigitalLink.DigitalLinkComStatus toRemoteComStatus(TALTEREL.ProjectorInformation.AroundDeviceInfo.DigitalLink.DigitalLinkComStatus status)
        {
            TALTEREL.RemoteInterface.Data.DigitalLink.DigitalLinkComStatus result;
            if (System.Enum.TryParse(status.ToString(), out result))
            {
                return result;
            }
            return TALTEREL.RemoteInterface.Data.DigitalLink.DigitalLinkComStatus.StatusError;
        }
    }
}
