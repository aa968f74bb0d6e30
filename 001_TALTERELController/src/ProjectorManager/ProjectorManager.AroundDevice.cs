using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using TALTEREL.Controller.Process.CameraCalibrationCommunicate;
using TALTEREL.Controller.Process.DigitalLinkCommunicate;
using TALTEREL.Controller.Process.NetworkCameraCommunicate;
using TALTEREL.Controller.Process.PjCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    public partial class ProjectorManager
    {
        #region ネットワークカメラ

        /// <summary>
        /// 機器のネットワークカメラ情報を取得する
        /// </summary>
        public ErrorId GetNetworkCameraInfo(Guid deviceId, Guid networkCameraId, out NetworkCameraInfo networkCamera)
        {
            networkCamera = null;
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            lock (device)
            {
                networkCamera = device.AroundDeviceInfos.FindDevice(networkCameraId) as NetworkCameraInfo;
            }
            return (networkCamera == null) ? ErrorId.NetworkCameraNotFound : ErrorId.Success;
        }

        /// <summary>
        /// ネットワークカメラとの接続テストを始める。結果は NetworkCameraTestConnectionFinished で通知する。
        /// </summary>
        public ErrorId NetworkCameraTestConnection(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            if (networkCamera == null)
            {
                return ErrorId.NetworkCameraNotFound;
            }
            ErrorId check = networkCamera.CheckInput();
            if (check != ErrorId.OK)
            {
                return check;
            }

            NetworkCameraTestConnectionProcess process = new NetworkCameraTestConnectionProcess(networkCamera, NetworkCameraCommProcessType.TestConnection);
            process.Finished += networkCameraTestConnectionProcess_Finished;
            if (!NetworkCameraCommunicateManager.Instance.EnQueue(process))
            {
                process.Finished -= networkCameraTestConnectionProcess_Finished;
                return ErrorId.CTRL003;
            }
            return ErrorId.OK;
        }

        private void networkCameraTestConnectionProcess_Finished(object sender, EventArgs e)
        {
            NetworkCameraTestConnectionProcess process = sender as NetworkCameraTestConnectionProcess;
            if (process == null)
            {
                return;
            }
            process.Finished -= networkCameraTestConnectionProcess_Finished;
            NetworkCameraTestConnectionFinished?.Invoke(this, new ProjectorInformation.NetworkCameraTestConnectionFinishedEventArgs(process.NetworkCamera, process.Result));
        }

        /// <summary>機器にネットワークカメラを加える</summary>
        public ErrorId AddNetworkCamera(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            return addAroundDevice(deviceId, networkCamera, ErrorId.NetworkCameraAlreadyExists);
        }

        /// <summary>機器からネットワークカメラを外す</summary>
        public ErrorId DeleteNetworkCamera(Guid deviceId, Guid networkCameraId)
        {
            ErrorId result = deleteAroundDevice(deviceId, networkCameraId, ErrorId.NetworkCameraNotFound);
            if (result == ErrorId.OK)
            {
                DioManager.Instance.Delete(deviceId, networkCameraId);
            }
            return result;
        }

        /// <summary>機器のネットワークカメラ情報を変更する</summary>
        public ErrorId ChangeNetworkCamera(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            ErrorId result = changeAroundDevice(deviceId, networkCamera, ErrorId.NetworkCameraNotFound);
            if (result == ErrorId.OK)
            {
                DioManager.Instance.Initialize();
            }
            return result;
        }

        /// <summary>
        /// ネットワークカメラの現在の画像を取得する(非同期)
        /// </summary>
        public ErrorId NetworkCameraGetImage(Guid deviceId, Guid networkCameraId)
        {
            NetworkCameraInfo networkCamera;
            ErrorId result = GetNetworkCameraInfo(deviceId, networkCameraId, out networkCamera);
            if (result != ErrorId.Success)
            {
                return result;
            }

            Utility.CreateDirectory(NetworkCameraImageDefinition.GetFolderPath(networkCamera));
            NetworkCameraSaveImageProcess process = new NetworkCameraSaveImageProcess(networkCamera,
                NetworkCameraImageDefinition.GetNowImageFilePath(networkCamera), true, false, NetworkCameraCommProcessType.GetImage);
            if (!NetworkCameraCommunicateManager.Instance.EnQueue(process))
            {
                return ErrorId.CTRL003;
            }
            return ErrorId.OK;
        }

        /// <summary>
        /// ネットワークカメラの出画判定設定を変更する
        /// </summary>
        public ErrorId ChangeDioSetting(Guid deviceId, Guid networkCameraId, DioSetting dioSetting)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            lock (device)
            {
                NetworkCameraInfo networkCamera = device.AroundDeviceInfos.FindDevice(networkCameraId) as NetworkCameraInfo;
                if (networkCamera == null)
                {
                    return ErrorId.NetworkCameraNotFound;
                }
                networkCamera.DioSetting = dioSetting;
            }

            // A changed setting restarts the judging of that camera; a removed one ends it.
            if (dioSetting == null)
            {
                DioManager.Instance.Delete(deviceId, networkCameraId);
            }
            else
            {
                DioManager.Instance.Reset(deviceId, networkCameraId);
                DioManager.Instance.Initialize();
            }
            OnNodeChanged(device);
            return Save();
        }

        #endregion

        #region リモートプレビュー

        /// <summary>
        /// 機器のリモートプレビュー画像を取得する(別スレッドで取得し、保存する)
        /// </summary>
        public ErrorId RemotePreviewGetImage(Guid deviceId)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }

            Thread thread = new Thread(() =>
            {
                try
                {
                    int status;
                    Image image;
                    ErrorId result = new RemotePreviewGetImageOperation(device, RemotePreviewGetImageOperation.GET_IMAGE_TIME_OUT).Start(out status, out image);
                    if (result == ErrorId.OK && image != null)
                    {
                        using (image)
                        {
                            string path = RemotePreviewImageDefinition.GetNowImageFilePath(device);
                            Utility.CreateDirectory(Path.GetDirectoryName(path));
                            image.Save(path, ImageFormat.Jpeg);
                        }
                        lock (device)
                        {
                            device.RemotePreviewLastUpdateDate = DateTime.Now;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace(ex);
                }
            });
            thread.IsBackground = true;
            thread.Name = "Remote Preview Thread (" + device.Name + ")";
            thread.Start();
            return ErrorId.OK;
        }

        #endregion

        #region DIGITAL LINK スイッチャー

        /// <summary>
        /// DIGITAL LINK スイッチャーとの接続テストを始める。結果は DigitalLinkSwitcherTestConnectionFinished で通知する。
        /// </summary>
        public ErrorId DigitalLinkSwitcherTestConnection(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            if (digitalLink == null)
            {
                return ErrorId.DigitalLinkSwitcherNotFound;
            }
            ErrorId check = digitalLink.CheckInput();
            if (check != ErrorId.OK)
            {
                return check;
            }

            DigitalLinkSwitcherTestConnectionProcess process = new DigitalLinkSwitcherTestConnectionProcess(digitalLink, DigitalLinkSwitcherCommProcessType.TestConnection);
            process.Finished += digitalLinkTestConnectionProcess_Finished;
            if (!DigitalLinkSwitcherCommunicateManager.Instance.EnQueue(process))
            {
                process.Finished -= digitalLinkTestConnectionProcess_Finished;
                return ErrorId.CTRL003;
            }
            return ErrorId.OK;
        }

        private void digitalLinkTestConnectionProcess_Finished(object sender, EventArgs e)
        {
            DigitalLinkSwitcherTestConnectionProcess process = sender as DigitalLinkSwitcherTestConnectionProcess;
            if (process == null)
            {
                return;
            }
            process.Finished -= digitalLinkTestConnectionProcess_Finished;
            DigitalLinkSwitcherTestConnectionFinished?.Invoke(this, new ProjectorInformation.DigitalLinkSwitcherTestConnectionFinishedEventArgs(process.DigitalLinkSwithcer, process.Result));
        }

        /// <summary>機器に DIGITAL LINK スイッチャーを加える</summary>
        public ErrorId AddDigitalLinkSwitcher(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            return addAroundDevice(deviceId, digitalLink, ErrorId.DigitalLinkSwitcherAlreadyExists);
        }

        /// <summary>機器から DIGITAL LINK スイッチャーを外す</summary>
        public ErrorId DeleteDigitalLinkSwitcher(Guid deviceId, Guid digitalLinkId)
        {
            return deleteAroundDevice(deviceId, digitalLinkId, ErrorId.DigitalLinkSwitcherNotFound);
        }

        /// <summary>機器の DIGITAL LINK スイッチャー情報を変更する</summary>
        public ErrorId ChangeDigitalLinkSwitcher(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            return changeAroundDevice(deviceId, digitalLink, ErrorId.DigitalLinkSwitcherNotFound);
        }

        /// <summary>
        /// DIGITAL LINK スイッチャーの状態取得を始める
        /// </summary>
        public ErrorId UpdateDigitalLinkStatus(Guid projectorId, Guid digitalLinkId)
        {
            DeviceInfoBase device = GetNode(projectorId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            DigitalLinkSwitcherInfo digitalLink;
            lock (device)
            {
                digitalLink = device.AroundDeviceInfos.FindDevice(digitalLinkId) as DigitalLinkSwitcherInfo;
            }
            if (digitalLink == null)
            {
                return ErrorId.DigitalLinkSwitcherNotFound;
            }

            DigitalLinkSwitcherUpdateInfoProcess process = new DigitalLinkSwitcherUpdateInfoProcess(digitalLink, DigitalLinkSwitcherCommProcessType.Manual);
            if (!DigitalLinkSwitcherCommunicateManager.Instance.EnQueue(process))
            {
                return ErrorId.CTRL003;
            }
            return ErrorId.OK;
        }

        #endregion

        #region 周辺機器の共通処理

        private ErrorId addAroundDevice(Guid deviceId, AroundDeviceInfoBase aroundDevice, ErrorId alreadyExists)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            if (aroundDevice == null)
            {
                return ErrorId.AroundDeviceNotFound;
            }
            ErrorId check = aroundDevice.CheckInput();
            if (check != ErrorId.OK)
            {
                return check;
            }
            lock (device)
            {
                if (device.AroundDeviceInfos.FindDevice(aroundDevice.Id) != null)
                {
                    return alreadyExists;
                }
                device.AroundDeviceInfos.Add(aroundDevice);
            }
            if (aroundDevice is NetworkCameraInfo)
            {
                DioManager.Instance.Initialize();
            }
            OnNodeChanged(device);
            return Save();
        }

        private ErrorId deleteAroundDevice(Guid deviceId, Guid aroundDeviceId, ErrorId notFound)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            lock (device)
            {
                AroundDeviceInfoBase target = device.AroundDeviceInfos.FindDevice(aroundDeviceId);
                if (target == null)
                {
                    return notFound;
                }
                device.AroundDeviceInfos.Remove(target);
            }
            OnNodeChanged(device);
            return Save();
        }

        private ErrorId changeAroundDevice(Guid deviceId, AroundDeviceInfoBase aroundDevice, ErrorId notFound)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            if (aroundDevice == null)
            {
                return notFound;
            }
            ErrorId check = aroundDevice.CheckInput();
            if (check != ErrorId.OK)
            {
                return check;
            }
            lock (device)
            {
                AroundDeviceInfoBase target = device.AroundDeviceInfos.FindDevice(aroundDevice.Id);
                if (target == null)
                {
                    return notFound;
                }
                target.ChangeInfo(aroundDevice);
            }
            OnNodeChanged(device);
            return Save();
        }

        #endregion

        #region カメラキャリブレーション(GeoCUK)

        /// <summary>CUKサービスを開始する(同期)</summary>
        public ErrorId RequestCukServiceStart()
        {
            CameraCalibrationRequestCukStartProcess process = new CameraCalibrationRequestCukStartProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.Start);
            process.StartProcessSync();
            return process.Result;
        }

        /// <summary>CUKサービスを終了する(同期)</summary>
        public ErrorId RequestCukServiceEnd()
        {
            CameraCalibrationCukEndProcess process = new CameraCalibrationCukEndProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.End);
            process.StartProcessSync();
            return process.Result;
        }

        /// <summary>CUKのプロジェクト一覧を取得する(同期)</summary>
        public ErrorId RequestCukGetProjectList()
        {
            CameraCalibrationGetProjectListProcess process = new CameraCalibrationGetProjectListProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.GetProjectList);
            process.StartProcessSync();
            return process.Result;
        }

        /// <summary>RM-IAの情報を取得する(同期)</summary>
        public ErrorId RequestCukGetRMIAInformation()
        {
            CameraCalibrationGetRMIAInformationProcess process = new CameraCalibrationGetRMIAInformationProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.GetRMIAInformation);
            process.StartProcessSync();
            return process.Result;
        }

        /// <summary>再調整を要求する(同期)</summary>
        public ErrorId GeoCukRecalibrationRequest()
        {
            CameraCalibrationRecalibrationRequestProcess process = new CameraCalibrationRecalibrationRequestProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.SetGeoCukRecalibration);
            process.StartProcessSync();
            return process.Result;
        }

        /// <summary>CUKのWebサービスの状態を確認する(同期)</summary>
        public ErrorId CheckCukWebServiceState()
        {
            CameraCalibrationCheckCukServiceStateProcess process = new CameraCalibrationCheckCukServiceStateProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.CheckGeoWebServiceStatus);
            process.StartProcessSync();
            return process.Result;
        }

        /// <summary>ずれ検知を要求する(同期)</summary>
        public ErrorId SetGeoCukMisalignmentRequest()
        {
            CameraCalibrationMisalignmentRequestProcess process = new CameraCalibrationMisalignmentRequestProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.SetGeoCukMisalignment);
            process.StartProcessSync();
            return process.Result;
        }

        /// <summary>スケジュール一覧を設定する(同期)</summary>
        public ErrorId SetIXRITECScheduleListInfo(List<IxritecScheduleInfo> lstInfo)
        {
            CameraCalibrationSetScheduleListProcess process = new CameraCalibrationSetScheduleListProcess(CameraCalibrationInfo.Instance, CameraCalibrationCommProcessType.SetIXRITECScheduleListInfo);
            process.StartProcessSync(lstInfo);
            return process.Result;
        }

        /// <summary>
        /// CUK調整結果の機器ごとの障害情報を、登録済みの機器のエラー状態として作る
        /// </summary>
        /// <param name="pJList">対象機器のIPアドレス</param>
        /// <param name="incidentInfoList">障害情報</param>
        public List<DeviceErrorStatus> CreateDeviceErrorStatusList(List<string> pJList, List<IncidentInfo> incidentInfoList)
        {
            DateTime now = DateTime.Now;
            List<DeviceErrorStatus> result = new List<DeviceErrorStatus>();
            foreach (string ipAddress in pJList ?? new List<string>())
            {
                DeviceInfoBase device = GetNode(ipAddress) as DeviceInfoBase;
                if (device == null)
                {
                    continue;
                }
                // Each incident reported for the device (by its address) becomes one error per code.
                List<ErrorStatus> statusList = new List<ErrorStatus>();
                foreach (IncidentInfo incident in incidentInfoList ?? new List<IncidentInfo>())
                {
                    if (incident.Equipment != ipAddress)
                    {
                        continue;
                    }
                    foreach (string code in incident.ErrorCode ?? new List<string>())
                    {
                        statusList.Add(new ErrorStatus(ErrorType.Error, code));
                    }
                }
                result.Add(new DeviceErrorStatus() { Projector = device, OccurredDateTime = now, ErrorStatusList = statusList });
            }
            return result;
        }

        /// <summary>
        /// CUK調整結果のエラー状態をエラーログに記録する
        /// </summary>
        public void RegisterCUKAdjustmentResultToErrorLog(List<DeviceErrorStatus> deviceHistoryList)
        {
            foreach (DeviceErrorStatus item in deviceHistoryList ?? new List<DeviceErrorStatus>())
            {
                if (item.Projector == null || item.ErrorStatusList == null || item.ErrorStatusList.Count == 0)
                {
                    continue;
                }
                ErrorLogManager.Instance.AddRange(item.OccurredDateTime, item.Projector, GetNode(item.Projector.ParentId), item.ErrorStatusList);
            }
        }

        #endregion
    }
}
