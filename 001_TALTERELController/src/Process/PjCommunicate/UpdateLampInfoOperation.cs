/*
 * Copies the results of sent commands into a lamp-related set of internal data entries. If the
 * model defines a PJLink lamp command, the lamp hours, lamp status and installed-lamp-count
 * entries are read from the LampInfoCommand found among the sent commands. All other entries go
 * through PjCommUtility.SetInternalDataValue using the response stored in _commandDictionary.
 * Models without that command send every entry through the generic path.
 */
using System.Collections.Generic;
using System.Linq;
using Privatra.Comm.Projector;
using PjLink = Privatra.Comm.Projector.PjLink;
using ModelInformation = TALTEREL.ModelInformation;
using ProjectorInformation = TALTEREL.ProjectorInformation;
using AdvanceWarningCalculator = TALTEREL.Controller.AdvanceWarning.Calculator;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// ランプ時間計測の更新操作。
    /// </summary>
    class UpdateLampInfoOperation : UpdatePreWarningPartsOperation
    {
        /// <summary>
        /// 値更新操作オブジェクトを初期化します。
        /// </summary>
        /// <param name="dataList">対象となる特殊データのリスト</param>
        public UpdateLampInfoOperation(List<ProjectorInformation.ProjectorInternalData> dataList, AdvanceWarningCalculator.CalculatorBase calculator)
            : base(dataList, calculator)
        {
        }

        /// <summary>
        /// 特殊データに送受信したコマンドの結果を反映します。
        /// </summary>
        /// <param name="projectorInfo">プロジェクタ情報</param>
        /// <param name="commands">使用したコマンドのリスト</param>
        protected override void UpdateInternalData(ProjectorInformation.DeviceInfoBase projectorInfo, List<CommandBase> commands)
        {
            // This path applies only when some internal data definition of the model uses the
            // PJLink_Lamp command.
            if (projectorInfo.ModelInformation.InternalDataList.List.Any(item => item.CommandId == ModelInformation.CommandId.PJLink_Lamp))
            {
                // 送受信したコマンドのうち、ランプ使用時間・状態とランプ個数を取得したコマンドを探す
                Privatra.Comm.Projector.PjLink.LampInfoCommand lampInfoCommand =
                    commands.Find(item => item is Privatra.Comm.Projector.PjLink.LampInfoCommand) as Privatra.Comm.Projector.PjLink.LampInfoCommand;

                // lampInfoCommand is null when no LampInfoCommand was sent. The lamp setters then
                // return without changing their entries.
                foreach (ProjectorInformation.ProjectorInternalData data in _internalDataList)
                {
                    switch (data.Id)
                    {
                        // Lamp numbers are 1-based and index the command's Status array at number
                        // minus 1.
                        case ModelInformation.InternalDataId.LAMP1USED: setLampUsedTime(data, lampInfoCommand, 1); break;
                        case ModelInformation.InternalDataId.LAMP2USED: setLampUsedTime(data, lampInfoCommand, 2); break;
                        case ModelInformation.InternalDataId.LAMP3USED: setLampUsedTime(data, lampInfoCommand, 3); break;
                        case ModelInformation.InternalDataId.LAMP4USED: setLampUsedTime(data, lampInfoCommand, 4); break;
                        case ModelInformation.InternalDataId.LAMP1STATUS: setLampStatus(data, lampInfoCommand, 1); break;
                        case ModelInformation.InternalDataId.LAMP2STATUS: setLampStatus(data, lampInfoCommand, 2); break;
                        case ModelInformation.InternalDataId.LAMP3STATUS: setLampStatus(data, lampInfoCommand, 3); break;
                        case ModelInformation.InternalDataId.LAMP4STATUS: setLampStatus(data, lampInfoCommand, 4); break;
                        case ModelInformation.InternalDataId.INSTALL_LAMP_NUMBER: setLampNum(data, lampInfoCommand); break;
                        default:
                            {
                                // 共通で使用されているInternalDataIdを探す
                                var commandDef = projectorInfo.ModelInformation.Commands.List.Find(item => (item.DataId == data.Id));

                                // The indexer requires a response entry in _commandDictionary for
                                // every non-lamp id. A missing key would throw.
                                PjCommUtility.SetInternalDataValue(data, commandDef, _commandDictionary[data.Id], true);
                            }
                            break;
                    }
                }
            }
            else
            {
                // Without the PJLink lamp command, every entry, lamp ones included, goes through
                // the generic conversion.
                foreach (ProjectorInformation.ProjectorInternalData data in _internalDataList)
                {
                    switch (data.Id)
                    {
                        default:
                            {
                                // 共通で使用されているInternalDataIdを探す
                                var commandDef = projectorInfo.ModelInformation.Commands.List.Find(item => (item.DataId == data.Id));

                                PjCommUtility.SetInternalDataValue(data, commandDef, _commandDictionary[data.Id], true);
                            }
                            break;
                    }
                }
            }
        }

        private void setLampUsedTime(ProjectorInformation.ProjectorInternalData data, Privatra.Comm.Projector.PjLink.LampInfoCommand command, int number)
        {
            // A missing or invalid command leaves both the value and its validity flag unchanged.
            if (command == null || !command.Valid) { return; }

            // If the command reports fewer lamps than the number asked for, the value becomes
            // null. For example, with two lamps reported, LAMP3USED gets null. Otherwise the
            // lamp's time text is parsed as a double.
            data.Value = command.Status == null || command.Status.Length < number ? null : double.Parse(command.Status[number - 1].Time);

            data.IsValueValid = command.Valid;
        }

        private void setLampStatus(ProjectorInformation.ProjectorInternalData data, Privatra.Comm.Projector.PjLink.LampInfoCommand command, int number)
        {
            if (command == null || !command.Valid) { return; }
            // The status is stored as the command gives it, with null for lamps beyond the
            // reported count.
            data.Value = command.Status == null || command.Status.Length < number ? null : command.Status[number - 1].Status;
            data.IsValueValid = command.Valid;
        }

        private void setLampNum(ProjectorInformation.ProjectorInternalData data, Privatra.Comm.Projector.PjLink.LampInfoCommand command)
        {
            if (command == null || !command.Valid) { return; }
            // The installed-lamp count is copied straight from the command's Number.
            data.Value = command.Number;
            data.IsValueValid = command.Valid;
        }
    }
}
