/*
 * Reads the device's serial number with one command. Execute sends the serial-number command taken
 * from DefinitionManager, stores the status in _result and stores the reply in _serialNumber,
 * which SerialNumber exposes.
 */
using TALTEREL.Controller.Process;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// シリアル番号取得処理
    /// </summary>
    internal class GetSerialNumberOperation : PjCommunicateOperationBase
    {
        /// <summary>
        /// Empty until Execute runs. Because it is passed as an out argument, it is overwritten
        /// whatever the result.
        /// </summary>
        string _serialNumber = string.Empty;

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projector">プロジェクタ情報</param>
        public GetSerialNumberOperation(DeviceInfoBase projector)
            : base(projector)
        {
        }

        /// <summary>
        /// 命令実行
        /// </summary>
        protected override void Execute()
        {
            // マイクロコンシリアル番号取得コマンド
            _result = getCommandResponse(DefinitionManager.Instance.GetSerialNumberCommand(), out _serialNumber);
        }
    }
}
