using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// 入力電圧異常のエラーステータスに、その自己診断ビットが示すコマンドで読んだ値を設定する
    /// </summary>
    internal class UpdateErrorStatusInputVoltageOperation : UpdateErrorStatusOperationBase
    {
        public override void Update(DeviceInfoBase device)
        {
            SetReadValue(device, ErrorType.InputVoltage);
        }
    }
}
