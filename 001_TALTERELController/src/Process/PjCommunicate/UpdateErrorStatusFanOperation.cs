using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// ファン異常のエラーステータスに、その自己診断ビットが示すコマンドで読んだ値を設定する
    /// </summary>
    internal class UpdateErrorStatusFanOperation : UpdateErrorStatusOperationBase
    {
        public override void Update(DeviceInfoBase device)
        {
            SetReadValue(device, ErrorType.Fan);
        }
    }
}
