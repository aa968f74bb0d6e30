using System;
using System.Collections.Generic;
using BRIROREN;
using BRIROREN.Data;
using IXRITECScheduler.PushNotification;
using TALTEREL;
using TALTEREL.AppCommunicator;

namespace IXRITECScheduler
{
    /// <summary>
    /// Scheduler core: runs the schedules that PJMC saved, at their minute, through PJMC's own
    /// schedule executor; keeps their execution log and shows each entry in PJMC; answers the
    /// service's pipe requests (RequestScheduleSet, ScheduleUpdated).
    /// </summary>
    public class ClsScheduleAgent
    {
        //Singleton instance holder
        private static ClsScheduleAgent _instance = null;
        private static readonly object _lock = new object();

        //Schedule executor and data of IXRITEC
        private readonly ClsBRIRORENThread _thread;
        private readonly ClsBRIRORENDataControl _dataControl;
        //IXRITEC monitoring
        private readonly ClsIXRITECMonitor _monitor = new ClsIXRITECMonitor();
        //Minute check of the schedules
        private readonly ScheduleWorker _worker;

        //Execution log shown by FrmLogInfo
        private readonly List<ClsLogDataInfo> _logDataList = new List<ClsLogDataInfo>();
        public List<ClsLogDataInfo> LogDataList { get { return _logDataList; } }

        /// <summary>
        /// Returns the agent, or null when the schedule data cannot be read.
        /// </summary>
        public static ClsScheduleAgent GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    try
                    {
                        _instance = new ClsScheduleAgent();
                    }
                    catch (Exception ex)
                    {
                        EventLogger.Instance.WriteErrorTrace("Failed to read the schedules.", ex);
                        _instance = null;
                    }
                }
                return _instance;
            }
        }

        private ClsScheduleAgent()
        {
            _dataControl = ClsBRIRORENDataControl.GetInstance();
            ReloadSchedule();
            _thread = ClsBRIRORENThread.GetInstance();
            _thread.AddPJLinkLog += OnExecuteLog;
            _thread.AddNoExecuteScheduleLog += OnNoExecuteLog;
            _worker = new ScheduleWorker(_thread);
        }

        /// <summary>
        /// Starts the pipe server, the IXRITEC monitor and the schedule worker.
        /// </summary>
        public void StartWorker()
        {
            PushNotificationReceiver.Instance.RequestScheduleSet += OnRequestScheduleSet;
            PushNotificationReceiver.Instance.ScheduleUpdated += OnScheduleUpdated;
            PushNotificationReceiver.Instance.Start();
            //IXRITEC saves its schedules when it ends: read them again.
            _monitor.StoppedDetection += (sender, e) => ReloadSchedule();
            _monitor.Start();
            _worker.Start();
        }

        /// <summary>
        /// Reads the schedules that IXRITEC saved.
        /// </summary>
        private void ReloadSchedule()
        {
            lock (_lock)
            {
                _dataControl.ReadBRIRORENFileAPI();
                _dataControl.Schedule.MakeScheduleList();
            }
        }

        /// <summary>
        /// IXRITEC saved its schedules (sent through the service): read them again.
        /// </summary>
        private object[] OnScheduleUpdated(object sender, PushNotificationEventArgs e)
        {
            try
            {
                ReloadSchedule();
                return new object[] { ErrorId.Success };
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("Failed to read the updated schedules.", ex);
                return new object[] { ErrorId.SCHEDULE_SEND_ERR };
            }
        }

        /// <summary>
        /// The service holds schedule changes made on the web side: apply them to the saved
        /// schedules and have IXRITEC read them again.
        /// </summary>
        private object[] OnRequestScheduleSet(object sender, PushNotificationEventArgs e)
        {
            try
            {
                int action;
                List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo> infos;
                if (PJAWServiceSender.GetUpdateIxritecCommandScheduleInfo(out action, out infos) != ErrorId.ERR_NONE)
                {
                    return new object[] { ErrorId.SCHEDULE_SEND_ERR };
                }
                lock (_lock)
                {
                    _dataControl.Schedule.GetScheduleInfo();
                    foreach (var info in infos)
                    {
                        ApplySchedule(info, action);
                    }
                    _dataControl.Schedule.MakeScheduleList();
                }
                PushNotificationToIXRITEC.PushNotifyScheduleUpdated();
                return new object[] { ErrorId.Success };
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("Failed to set the schedules.", ex);
                return new object[] { ErrorId.SCHEDULE_SEND_ERR };
            }
        }

        /// <summary>
        /// Adds, updates or deletes one schedule as IXRITEC does for a schedule of the web side:
        /// a command list (command 2002) for the group whose EwsGroupId is the device.
        /// </summary>
        private void ApplySchedule(TALTEREL.RemoteInterface.Data.CommandListScheduleInfo setting, int action)
        {
            ScheduleDataManager schedule = _dataControl.Schedule;
            if (action == (int)ECommandScheduleAction.Delete)
            {
                schedule.DeleteByScheduleIndex(setting.ScheduleIndex.ToString());
                return;
            }
            if (action != (int)ECommandScheduleAction.Add && action != (int)ECommandScheduleAction.Update)
            {
                return;
            }
            ScheduleInfo newInfo = new ScheduleInfo();
            newInfo.ScheduleIndex = (action == (int)ECommandScheduleAction.Add) ? schedule.GetNewIndex() : setting.ScheduleIndex.ToString();
            newInfo.SettingIndex = "20000";
            foreach (var group in _dataControl.ProjectorInfo.GroupList)
            {
                if (group.EwsGroupId == setting.DeviceID.ToString())
                {
                    newInfo.SettingIndex = group.Index;
                    break;
                }
            }
            newInfo.RepeatIndex = setting.RepeatSetting.ToString();
            newInfo.Date = (setting.ActionDate != string.Empty) ? DateTime.Parse(setting.ActionDate) : new DateTime(0);
            newInfo.Week = setting.ActionWeek;
            newInfo.Time = DateTime.Parse(setting.ActionTime);
            List<ClsCommandListInfo> commands = new List<ClsCommandListInfo>();
            foreach (var command in setting.CommandList)
            {
                commands.Add(new ClsCommandListInfo() { Command = command.Command, Interval = command.Time });
            }
            OneCommandListSetting oneCommandListSetting = new OneCommandListSetting();
            oneCommandListSetting.InputCommand = commands;
            newInfo.CommandInfos[0].Data = new CommandListSetting(oneCommandListSetting);
            newInfo.CommandInfos[0].CmdStr = 2002.ToString();
            if (action == (int)ECommandScheduleAction.Add)
            {
                schedule.AddScheduleInfo(newInfo);
            }
            else
            {
                schedule.UpdateScheduleInfo(newInfo);
            }
        }

        /// <summary>
        /// A command of a schedule was sent: log it and show it in IXRITEC.
        /// </summary>
        private void OnExecuteLog(string projName, string commandName, bool success, bool isSupport, string message)
        {
            AddLog(projName, commandName, message, success.ToString());
            PushNotificationToIXRITEC.PushNotifyRequestLogDisplay(new AddBRIRORENLogData()
            {
                IsExecute = true,
                ProjName = projName,
                CommandName = commandName,
                Success = success,
                IsSupport = isSupport,
                Message = message,
            });
        }

        /// <summary>
        /// Schedules were due while another process ran: log that they were not executed.
        /// </summary>
        private void OnNoExecuteLog(string message, DateTime scheduleTime)
        {
            AddLog(string.Empty, string.Empty, message, false.ToString());
            PushNotificationToIXRITEC.PushNotifyRequestLogDisplay(new AddBRIRORENLogData()
            {
                IsExecute = false,
                Message = message,
            });
        }

        private void AddLog(string deviceName, string command, string message, string result)
        {
            lock (_logDataList)
            {
                _logDataList.Add(new ClsLogDataInfo()
                {
                    Number = (_logDataList.Count + 1).ToString(ClsSysLogDataManager.ZERO_PADDING_8DIGIT),
                    CheckedTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                    DeviceName = deviceName,
                    Command = command,
                    Message = message,
                    Result = result,
                });
            }
        }

        /// <summary>
        /// Runs the due schedules once per minute, at the change of the minute, as IXRITEC does.
        /// </summary>
        private class ScheduleWorker : TimerWorkerBase
        {
            private readonly ClsBRIRORENThread _thread;
            private int _minute = DateTime.Now.Minute;

            public ScheduleWorker(ClsBRIRORENThread thread) : base(1000)
            {
                _thread = thread;
            }

            protected override void Execute()
            {
                int minute = DateTime.Now.Minute;
                if (minute == _minute)
                {
                    return;
                }
                _minute = minute;
                lock (_lock)
                {
                    _thread.ExecuteSchedule();
                }
            }
        }
    }
}
