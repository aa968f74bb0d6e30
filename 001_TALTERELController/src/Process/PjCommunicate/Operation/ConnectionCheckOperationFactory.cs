/*
 * Picks which connection check to run from the device's model information. PJLink models get the
 * subclass that checks with LAMP3 data. Every other model gets the base check with LAMP1 and
 * LanguageSetting data.
 */
using ProjectorInformation = TALTEREL.ProjectorInformation;
using ModelInformation = TALTEREL.ModelInformation;
using Privatra.Comm;

namespace TALTEREL.Controller.Process.PjCommunicate.Operation
{
    /// <summary>
    /// 接続確認、インスタンス生成
    /// 型式、モデルIDによってプロジェクタから取得するコマンドが異なるので使い分けを行う
    /// </summary>
    class ConnectionCheckOperationFactory
    {
        /// <summary>
        /// プロジェクタ策定情報に対応した通信クラスを作成する。
        /// </summary>
        /// <param name="device">プロジェクタ策定貯蔵</param>
        /// <returns>対応した通信クラス</returns>
        public static ConnectionCheckOperation CreateOperation(ProjectorInformation.DeviceInfoBase device)
        {
            // The choice depends only on the IsPjLinkModel flag of the device's model information.
            if (device.ModelInformation.IsPjLinkModel)
            {
                return new ConnectionCheckPjLinkModelOperation(device);
            }

            // 上記以外は標準のコマンドで行う。
            return new ConnectionCheckOperation(device);
        }
    }
}
