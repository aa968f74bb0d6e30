using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// 無信号のエラーステータスを、機器に設定された無信号時の制御 (Setting.NoSignalControl) のメッセージにする
    /// </summary>
    internal class UpdateErrorStatusNoSignalOperation : UpdateErrorStatusOperationBase
    {
        public override void Update(DeviceInfoBase device)
        {
            bool isFp = (device.ModelInformation == null) ? false : device.ModelInformation.IsFlatPanel;
            string detailMessageId;
            string procMessageId;
            // 制御しない設定ならビット定義のメッセージのまま
            if (!ErrorStatus.GetNoSignalControlMessageId(device.Setting.NoSignalControl, isFp, out detailMessageId, out procMessageId))
            {
                return;
            }
            foreach (ErrorStatus status in FindStatus(device, ErrorType.NoSignal))
            {
                status.DetailMessageId = detailMessageId;
                status.ProcedureMessageId = new List<string> { procMessageId };
            }
        }
    }
}
