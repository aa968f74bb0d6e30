/*
 * Reads the MMCS command schedules from the remote interface and converts them into the sending
 * format. It also converts schedules received for sending back into remote structures so they can
 * be added or deleted. A missing schedule yields a section whose list is null, stamped with the
 * current local time. Writing converts every schedule and its commands first, then sends the whole
 * batch in one remote call and logs a failed result.
 */
using System;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;
using RennoTo.Loggers;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// スケジュール情報を取得するクラス
    /// </summary>
    internal sealed class IxritecCommandScheduleAccessor
    {
        private IAwsRemoteClientAdapter _client;
        public IxritecCommandScheduleAccessor(IAwsRemoteClientAdapter client)
        {
            _client = client;
        }
        internal IXRITECScheduleDataSection GetIxritecCommandScheduleInfo()
        {

            var error = _client.GetIxritecCommandScheduleInfo(out List<CommandListScheduleInfo> schedule_info);
            // Only a null list or NoScheduleSetting short-circuits; any other error code that
            // comes with a non-null list is still converted.
            if ((schedule_info == null) || (error == ErrorId.NoScheduleSetting))
            {
                // The section carries DateTime.Now and a null schedule list, not an empty one.
                return new IXRITECScheduleDataSection(new ScheduleList(DateTime.Now, null));
            }

            ScheduleInfoList list = new ScheduleInfoList();

            // アクションもつ情報に変換する
            foreach (var info in schedule_info)
            {
                CommandList commands = new CommandList();
                // Each command keeps its command value and time, in the order received.
                foreach (var cmd in info.CommandList)
                {
                    // コマンド情報に変換する
                    var cmdInfo = new CommandForSend(cmd.Command, cmd.Time);
                    commands.Add(cmdInfo);
                }

                var scheduleInfo = new ScheduleInfo(
                    info.ScheduleIndex,
                    info.DeviceID,
                    info.RepeatSetting,
                    info.ActionDate,
                    info.ActionWeek,
                    info.ActionTime,
                    commands);

                list.Add(scheduleInfo);
            }

            // The timestamp is the local time of conversion, not a value supplied by the remote
            // side.
            return new IXRITECScheduleDataSection(new ScheduleList(DateTime.Now, list));
        }


        /// <summary>
        /// スケジュールを設定する
        /// </summary>
        /// <param name="action">追加/削除</param>
        /// <param name="scheduleList">追加するリスト</param>
        internal bool SetUpdateIXRITECCommandScheduleInfo(int action, ScheduleInfoList scheduleList)
        {
            if (!IsValidData(scheduleList))
            {
                return false;
            }

            var list = new List<CommandListScheduleInfo>();
            foreach (var schedule in scheduleList)
            {
                var commandsList = new List<CommandListInfo>();
                foreach (var commands in schedule.CommandList)
                {
                    var command = new CommandListInfo()
                    {
                        Command = commands.Command,
                        Time = commands.Time
                    };
                    commandsList.Add(command);
                }

                // Guid.Parse throws on a malformed or null DeviceID. The exception leaves this
                // method before the remote call, so nothing from the batch is sent.
                var commandListSchedule = new CommandListScheduleInfo()
                {
                    ScheduleIndex = schedule.ScheduleIndex,
                    DeviceID = Guid.Parse(schedule.DeviceID),
                    RepeatSetting = schedule.RepeatSetting,
                    ActionDate = schedule.ActionDate,
                    ActionWeek = schedule.ActionWeek,
                    ActionTime = schedule.ActionTime,
                    CommandList = commandsList
                };
                list.Add(commandListSchedule);
            }

            // action is passed through unchanged, and the whole list goes in one call.
            var error = _client.SetUpdateIxritecCommandScheduleInfo(action, list);
            if (error != ErrorId.NoError)
            {
                // Failures are logged under the tag UPSC and reported as false.
                ControlLogger.WriteErrorId(DateTime.Now, "UPSC", error);
                return false;
            }
            return true;
        }

        private bool IsValidData(ScheduleInfoList scheduleList)
        {

            return true;
        }

    }
}
