/*
 * Builds and reads the commands that fetch projector logs. CreateCommandList starts from the base
 * command list and adjusts it by which log query it contains. For LOG_700, LOG_701 and LOG_702
 * definitions, it sets each LogSystemQuery's address range and adds a brightness log query. For an
 * NtControl LogDataQuery, it adds a header and puts a linked LogInfoQuery first. If neither query
 * is present and there is no SystemLogSmallQuery, it empties the list. After the commands run,
 * GetSystemLog and GetBrightnessLog pull the raw bytes out, and UpdateInternalData fills the
 * entries from the stored responses.
 */
using System.Collections.Generic;
using Privatra.Comm.Projector;
using PjHttp = Privatra.Comm.Projector.PjHttp;
using NtControl = Privatra.Comm.Projector.NtControl;
using ModelInformation = TALTEREL.ModelInformation;
using ProjectorInformation = TALTEREL.ProjectorInformation;
using AdvanceWarningCalculator = TALTEREL.Controller.AdvanceWarning.Calculator;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// ログ系の値の更新操作。
    /// </summary>
    class UpdateSystemLogOperation : UpdateInfoOperation
    {
        #region public メソッド

        /// <summary>
        /// 値更新操作オブジェクトを初期化します。
        /// </summary>
        /// <param name="dataList">対象となる特殊データのリスト</param>
        public UpdateSystemLogOperation(List<ProjectorInformation.ProjectorInternalData> dataList)
            : base(dataList)
        {
        }

        #endregion

        #region protected/private メソッド

        /// <summary>
        /// プロジェクタ通信を行うコマンドを生成します。
        /// </summary>
        /// <param name="projectorInfo">プロジェクタ情報</param>
        /// <returns>プロジェクタ通信を行うコマンドのリスト</returns>
        protected override List<CommandBase> CreateCommandList(ProjectorInformation.DeviceInfoBase projectorInfo)
        {
            // The base list is adjusted in place, so the commands it already holds are kept and
            // configured rather than rebuilt.
            List<CommandBase> commandList = base.CreateCommandList(projectorInfo);

            // LOGコマンドの場合、システムログを取得するコマンドを生成
            if (commandList.Exists((item) => item is PjHttp.LogSystemQuery))
            {
                // The address range is chosen from whichever command definition the model assigns
                // to the LOG data id.
                ModelInformation.CommandDefinition commandDef = projectorInfo.ModelInformation.Commands.List.Find((item) =>
                    ModelInformation.InternalDataId.LOG == item.DataId);
                switch (commandDef.Id)
                {
                    case ModelInformation.CommandId.LOG_700:
                    case ModelInformation.CommandId.LOG_701:
                    case ModelInformation.CommandId.LOG_702:
                        {
                            int startNo = 0;
                            int endNo = 0;
                            switch (commandDef.Id)
                            {
                                // End addresses grow with the command id, for example 0 to 2047
                                // for LOG_700 and 0 to 8191 for LOG_702. The start is always 0.
                                case ModelInformation.CommandId.LOG_700: endNo = 2047; break;
                                case ModelInformation.CommandId.LOG_701: endNo = 4095; break;
                                case ModelInformation.CommandId.LOG_702: endNo = 8191; break;
                                default: break;
                            }
                            foreach (CommandBase cmd in commandList)
                            {
                                PjHttp.LogSystemQuery logSystemQueryCommand = cmd as PjHttp.LogSystemQuery;
                                if (null != logSystemQueryCommand)
                                {
                                    // Every LogSystemQuery in the list gets the same range.
                                    logSystemQueryCommand.StartAddress = startNo;
                                    logSystemQueryCommand.EndAddress = endNo;
                                }
                            }
                            // The brightness log query is added only for these three LOG
                            // definitions, with a fixed range of 0 to 9599.
                            PjHttp.LogBrightnessQuery logBrightnessQueryCommand = new PjHttp.LogBrightnessQuery();
                            logBrightnessQueryCommand.StartAddress = 0;
                            logBrightnessQueryCommand.EndAddress = 9599;
                            commandList.Add(logBrightnessQueryCommand);
                        }
                        break;
                    default: break;
                }
            }
            // Cinema Control module(AXM-820/920/1020/2020)用のログコマンドの場合
            else if (commandList.Exists((item) => item is NtControl.LogDataQuery))
            {
                // Only the first LogDataQuery is configured, even if the list holds more than one.
                NtControl.LogDataQuery logDataQueryCommand = (NtControl.LogDataQuery)commandList.Find((item) => item is NtControl.LogDataQuery);
                // The header text contains the projector's model name and serial number.
                logDataQueryCommand.SystemInfo = string.Format("==== System Information ====\r\nModel ID : {0}\r\nSerial No. {1}\r\n"
                    , projectorInfo.ModelName, projectorInfo.SerialNumber);
                NtControl.LogInfoQuery logInfoQueryCommand = new NtControl.LogInfoQuery();
                logInfoQueryCommand.Option = logDataQueryCommand.Option;
                // The info query goes to the front of the list so it is sent before the data query
                // it is linked to.
                commandList.Insert(0, logInfoQueryCommand);
                // The data query keeps a reference to the info query, which shares its Option
                // value.
                logDataQueryCommand.SetLogInfoQuery(logInfoQueryCommand);
            }
            // Cinema Control module(AXM-820/920/1020/2020)用が未サポートのモデル用
            else if (!commandList.Exists((item) => item is NtControl.SystemLogSmallQuery))
            {
                // Cinema Control module(AXM-820/920/1020/2020)用コマンドが存在しない場合はリストを全消する。
                commandList.Clear();
            }

            // The list comes back unchanged when it holds a SystemLogSmallQuery and no other
            // recognized log query, or when a LogSystemQuery belongs to a LOG definition other
            // than the three range-setting ones. It can also come back empty.
            return commandList;
        }

        /// <summary>
        /// LamLssコマンドのResultヘッダ処理ブロックから、LOG（系統2用）のログデータ（システムログ）取得処理を行います。
        /// </summary>
        public byte[] GetSystemLog(ProjectorInformation.DeviceInfoBase projectorInfo, List<CommandBase> commands)
        {
            // Returns null when no entry maps to one of the listed LOG command definitions.
            byte[] systemLogBytes = null;
            foreach (ProjectorInformation.ProjectorInternalData internalData in _internalDataList)
            {
                // Only definitions whose data id matches this entry and whose command id is one of
                // the five LOG variants count.
                var commandDef = projectorInfo.ModelInformation.Commands.List.Find(item => internalData.Id == item.DataId && (ModelInformation.CommandId.LOG_700 == item.Id || ModelInformation.CommandId.LOG_701 == item.Id || ModelInformation.CommandId.LOG_702 == item.Id || ModelInformation.CommandId.LOG_CinemaControl == item.Id || ModelInformation.CommandId.LOG_LampUsageLogMulti == item.Id));
                if (commandDef != null)
                {
                    // The first matching entry decides the result, and the loop stops there.
                    systemLogBytes = PjCommUtility.GetLogValue(commandDef, _commandDictionary[internalData.Id]);
                    break;
                }
            }

            return systemLogBytes;
        }


        /// <summary>
        /// LamLssコマンドのResultヘッダ処理ブロックから、LOG（明るさ計測用）のログデータ取得処理を行います。
        /// </summary>
        public byte[] GetBrightnessLog(List<CommandBase> commands)
        {
            byte[] brightnessLogBytes = null;

            // 明るさ計測用ログを取得したコマンドを探す
            foreach (CommandBase command in commands)
            {
                // The match is made on the type's simple name. The first brightness query's bytes
                // are returned, or null if there is none.
                if (command.GetType().Name == "LogBrightnessQuery")
                {
                    brightnessLogBytes = (command as PjHttp.LogBrightnessQuery).LogBytes;
                    break;
                }
            }

            return brightnessLogBytes;
        }


        /// <summary>
        /// 特殊データに送受信したコマンドの結果を反映します。
        /// </summary>
        /// <param name="projectorInfo">プロジェクタ情報</param>
        /// <param name="commands">コマンドのリスト</param>
        protected override void UpdateInternalData(ProjectorInformation.DeviceInfoBase projectorInfo, List<CommandBase> commands)
        {
            foreach (ProjectorInformation.ProjectorInternalData internalData in _internalDataList)
            {
                // LOG_SystemLogSmall definitions are skipped, so an entry shared with that command
                // is converted using its other definition.
                var commandDef = projectorInfo.ModelInformation.Commands.List.Find(item => internalData.Id == item.DataId && ModelInformation.CommandId.LOG_SystemLogSmall != item.Id);
                PjCommUtility.SetInternalDataValue(internalData, commandDef, _commandDictionary[internalData.Id]);
            }
        }
        #endregion
    }
}
