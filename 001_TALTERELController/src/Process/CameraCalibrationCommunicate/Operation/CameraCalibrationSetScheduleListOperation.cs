/*
 * Converts the controller's schedule entries into the communication library's schedule list and
 * sends them with SetScheduleList. Each IxritecScheduleInfo becomes one CommandScheduleInfo, and
 * each of its commands becomes one CommandListInfo, with order kept at both levels. In stand-alone
 * mode the list is never read and ERR_NONE is returned. Otherwise the send result is mapped to an
 * ErrorId, and any exception, including a null list or a null CommandList, is logged and reported
 * as ERR_SYSTEM_ERROR.
 */
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation
{
    /// <summary>
    /// カメラキャリブレーションの操作：CameraCalibrationSetScheduleListOperation
    /// </summary>
    internal class CameraCalibrationSetScheduleListOperation
    {
        private CameraCalibrationInfo _cameraCalibrationInfo;
        private int _timeOut;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraCalibrationSetScheduleListOperation(CameraCalibrationInfo cameraCalibrationInfo, int timeOut)
        {
            if (cameraCalibrationInfo == null)
            {
                throw new ArgumentNullException();
            }
            _cameraCalibrationInfo = cameraCalibrationInfo;
            _timeOut = timeOut;
        }

        /// <summary>
        /// プロセス実行開始する
        /// </summary>
        public ErrorId Start(List<IxritecScheduleInfo> lstInfo)
        {
            ErrorId errorId = ErrorId.ERR_NONE;
            Guid guid = Guid.Empty;

            try
            {
                // 条件チェック
                if (_cameraCalibrationInfo == null)
                {
                    throw new InvalidOperationException();
                }
                // スタンドアロンならば処理しない
                if (ApplicationMode.StandAlone == ApplicationInfo.Mode)
                {
                    // This returns before lstInfo is touched. So in stand-alone mode even a null
                    // list gives ERR_NONE.
                    return errorId;
                }

                // CameraCalibrationAppCommunicationのインスタンス生成
                Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication eventLog
                    = new Privatra.Comm.CameraCalibration.CameraCalibrationAppCommunication(
                        _cameraCalibrationInfo.SessionId,
                        _cameraCalibrationInfo.UserName,
                        _cameraCalibrationInfo.Password, _timeOut);

                bool cukWebServiceState = false;

                Privatra.Comm.CameraCalibration.CommandListScheduleInfo scheduleList = new Privatra.Comm.CameraCalibration.CommandListScheduleInfo();

                // Every list is sent with this fixed title literal. The title does not depend on
                // lstInfo.
                scheduleList.Title = "SchduleInfo";
                scheduleList.ScheduleInfo = new List<Privatra.Comm.CameraCalibration.CommandScheduleInfo>();

                // The copy is made field by field. For example, two schedules with three and zero
                // commands give two entries whose CommandList holds three and zero items. An empty
                // lstInfo sends a list with no entries.
                for (int i = 0; i < lstInfo.Count; i++)
                {
                    Privatra.Comm.CameraCalibration.CommandScheduleInfo scheduleInfo = new Privatra.Comm.CameraCalibration.CommandScheduleInfo();
                    scheduleInfo.ActionDate = lstInfo[i].ActionDate;
                    scheduleInfo.ActionTime = lstInfo[i].ActionTime;
                    scheduleInfo.ActionWeek = lstInfo[i].ActionWeek;
                    scheduleInfo.RepeatSetting = lstInfo[i].RepeatSetting;
                    scheduleInfo.CommandList = new List<Privatra.Comm.CameraCalibration.CommandListInfo>();

                    // Command and Time are copied in source order, so the server receives the
                    // commands in the same sequence as the caller's list.
                    for (int j = 0; j < lstInfo[i].CommandList.Count; j++)
                    {
                        Privatra.Comm.CameraCalibration.CommandListInfo commandInfo = new Privatra.Comm.CameraCalibration.CommandListInfo();
                        commandInfo.Command = lstInfo[i].CommandList[j].Command;
                        commandInfo.Time = lstInfo[i].CommandList[j].Time;

                        scheduleInfo.CommandList.Add(commandInfo);
                    }

                    scheduleList.ScheduleInfo.Add(scheduleInfo);
                }
                // MMCSとの通信処理
                errorId = CameraCalibrationCommUtility.CameraCalibrationCommResultToErrorId(eventLog.SetScheduleList(scheduleList));
                if (errorId == ErrorId.ERR_NONE)
                {
                    _cameraCalibrationInfo.CukWebServiceState = cukWebServiceState;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // Every point that can throw comes before the error id is set. So this block
                // always turns the exception into ERR_SYSTEM_ERROR after writing the trace.
                if (errorId == ErrorId.ERR_NONE)
                {
                    errorId = ErrorId.ERR_SYSTEM_ERROR;
                }
            }

            return errorId;
        }
    }
}
