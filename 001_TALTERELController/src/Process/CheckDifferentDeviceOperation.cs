using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// 制御の前に、登録した機器と同じ機器に接続しているかを確認する操作
    /// (登録時のシリアル番号と、機器から読んだシリアル番号を比べる。シリアル番号を持たない機器は確認しない)
    /// </summary>
    internal class CheckDifferentDeviceOperation : PjCommunicateOperationBase
    {
        public CheckDifferentDeviceOperation(DeviceInfoBase projector)
            : base(projector)
        {
        }

        protected override void Execute()
        {
            if (string.IsNullOrEmpty(_projector.SerialNumber))
            {
                _result = ErrorId.AllPowerOnShootTable_OK;
                return;
            }

            GetSerialNumberOperation operation = new GetSerialNumberOperation(_projector);
            _result = operation.Start();
            if (_result != ErrorId.AllPowerOnShootTable_OK)
            {
                return;
            }

            if (operation.SerialNumber != _projector.SerialNumber)
            {
                _projector.Status.ConnectStatus = ProjectorConnectStatus.DifferentDevice;
                _result = ErrorId.CTRL005;
            }
        }
    }
}
