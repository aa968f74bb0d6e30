using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// クアッドピクセルドライブ警告のエラーステータスに、その自己診断ビットが示すコマンドで読んだ値を設定する
    /// </summary>
    internal class UpdateErrorStatusQuadPixelDriveOperation : UpdateErrorStatusOperationBase
    {
        public override void Update(DeviceInfoBase device)
        {
            SetReadValue(device, ErrorType.QpdlAlert1);
        }
    }
}
