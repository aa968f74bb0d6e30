using System;
using System.Collections.Generic;
using TALTEREL.Controller.Process;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    public partial class ProjectorManager
    {
        #region グループ

        /// <summary>グループ情報を作成する(ツリーには加えない)</summary>
        public ErrorId CreateGroupInfo(string name, string memo, bool isCamera, out GroupInfo groupInfo)
        {
            groupInfo = null;
            ErrorId check = GroupInfo.CheckParam(name, memo);
            if (check != ErrorId.OK)
            {
                return check;
            }
            groupInfo = new GroupInfo(name, memo, isCamera);
            return ErrorId.OK;
        }

        /// <summary>IPアドレスとカテゴリを持つグループ情報を作成する(ツリーには加えない)</summary>
        public ErrorId CreateGroupInfo(string name, string memo, string ipAddress, int category, out GroupInfo groupInfo)
        {
            groupInfo = null;
            ErrorId check = GroupInfo.CheckParam(name, memo);
            if (check != ErrorId.OK)
            {
                return check;
            }
            groupInfo = new GroupInfo(name, memo, ipAddress, category);
            return ErrorId.OK;
        }

        #endregion

        #region 接続テスト

        /// <summary>
        /// 機器との接続テストを始める。結果は TestConnectionFinished で通知する。
        /// </summary>
        /// <param name="orgId">登録済み機器の再テストの場合はその機器のID、新規は Guid.Empty</param>
        /// <param name="projectorInfo">テストする機器情報(IDは結果の通知と同じ)</param>
        public ErrorId TestConnection(string ipaddress, string username, string password, string pjlink_password, Guid orgId, out DeviceInfoBase projectorInfo)
        {
            projectorInfo = null;

            if (!IPAddressEx.CheckIpAddressString(ref ipaddress))
            {
                return ErrorId.InvalidIpAddressFormat;
            }

            DeviceInfoBase device;
            DeviceInfoBase original = (Guid.Empty == orgId) ? null : GetNode(orgId) as DeviceInfoBase;
            if (original != null)
            {
                lock (original)
                {
                    device = (DeviceInfoBase)original.Clone();
                }
                device.IpAddress = ipaddress;
                device.UserName = username;
                device.Password = password;
                device.PJLinkPassword = pjlink_password;
            }
            else
            {
                device = DefinitionManager.Instance.CreateDeviceInfo(ipaddress, username, password, pjlink_password, string.Empty);
                device.IsRegistered = false;
                if (Guid.Empty != orgId)
                {
                    device.Id = orgId;
                }
            }

            TestConnectionProcess process = new TestConnectionProcess(device, CommProcessType.TestConnection);
            process.Finished += testConnectionProcess_Finished;
            if (!PjCommunicateManager.Instance.EnQueue(process))
            {
                process.Finished -= testConnectionProcess_Finished;
                return ErrorId.CTRL003;
            }

            projectorInfo = device;
            return ErrorId.OK;
        }

        private void testConnectionProcess_Finished(object sender, EventArgs e)
        {
            TestConnectionProcess process = sender as TestConnectionProcess;
            if (process == null)
            {
                return;
            }
            process.Finished -= testConnectionProcess_Finished;
            try
            {
                TestConnectionFinished?.Invoke(this, new ProjectorInformation.TestConnectionFinishedEventArgs(process.Projector, process.Result));
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
        }

        #endregion

        #region 追加/移動/削除/変更

        /// <summary>
        /// 機器またはグループをツリーに加える
        /// </summary>
        public ErrorId AddInfo(Guid parentId, TreeNodeBase info)
        {
            if (info == null)
            {
                return ErrorId.CannotAddInfo;
            }

            lock (_tree)
            {
                GroupInfo parent = _tree.Find(parentId) as GroupInfo;
                if (parent == null)
                {
                    return ErrorId.ParentNotFound;
                }
                if (_tree.Find(info.Id) != null)
                {
                    return (info is DeviceInfoBase) ? ErrorId.AlreadyExistsProjector : ErrorId.AlreadyExistsGroup;
                }

                DeviceInfoBase device = info as DeviceInfoBase;
                if (device != null)
                {
                    if (IsProjectorMaxRegistered)
                    {
                        return ErrorId.MaxOverProjector;
                    }
                    // Devices for the web software count against the number the activation allows.
                    if (ClientSoftwareType.Ews == (ClientSoftwareType.Ews & device.ClientType)
                        && RegisterableEwsProjectors <= RegisteredEwsProjectorCount)
                    {
                        return ErrorId.MaxOverEwsProjector;
                    }
                    if (_tree.GetAllProjectorList().Exists(item => item.IpAddress == device.IpAddress))
                    {
                        return ErrorId.DuplicateIpAddress;
                    }
                    if (IsExistsDuplicateModelAndSerial(device))
                    {
                        return ErrorId.DuplicateDeviceId;
                    }
                }
                else
                {
                    if (IsGroupMaxRegistered)
                    {
                        return ErrorId.MaxOverGroup;
                    }
                    if (MAX_GROUP_DEPTH <= getDepth(parent))
                    {
                        return ErrorId.CannotAddInfoOverMaxDepth;
                    }
                }

                info.IsRegistered = true;
                parent.Add(info);
                if (device != null)
                {
                    EnsureDeviceId(device, true);
                    attachDevice(device);
                }
            }

            ProjectorLogger.WriteTreeNodeLog(info, "Added Node.");
            OnNodeAdded(info);
            return Save();
        }

        /// <summary>
        /// ノードを別のグループに移す
        /// </summary>
        /// <param name="targetId">移す先のグループ</param>
        /// <param name="nodeId">移すノード</param>
        public ErrorId MoveInfo(Guid targetId, Guid nodeId)
        {
            TreeNodeBase node;
            lock (_tree)
            {
                node = _tree.Find(nodeId);
                if (node == null)
                {
                    return ErrorId.NodeNotFound;
                }
                GroupInfo target = _tree.Find(targetId) as GroupInfo;
                if (target == null)
                {
                    return ErrorId.ParentNotFound;
                }
                // A group can't move into itself or below itself.
                if (!node.CanMove || node.Id == target.Id ||
                    (node is GroupInfo && ((GroupInfo)node).Contains(target, true)))
                {
                    return ErrorId.CannotMoveInfo;
                }
                GroupInfo parent = _tree.Find(node.ParentId) as GroupInfo;
                if (parent == null || !parent.Remove(node))
                {
                    return ErrorId.CannotMoveInfo;
                }
                target.Add(node);
            }

            ProjectorLogger.WriteTreeNodeLog(node, "Moved Node.");
            OnNodeMoved(node);
            return Save();
        }

        /// <summary>
        /// ノードをツリーから外す(グループは空の場合のみ)
        /// </summary>
        public ErrorId DeleteInfo(Guid id)
        {
            TreeNodeBase node;
            lock (_tree)
            {
                node = _tree.Find(id);
                if (node == null)
                {
                    return ErrorId.NodeNotFound;
                }
                if (!node.CanDelete)
                {
                    return ErrorId.CannotDeleteInfo;
                }
                if (node is DeviceInfoBase && PjCommunicateManager.Instance.IsCommunicateDevice(id))
                {
                    return ErrorId.CannotDeleteInfoUpdateRunning;
                }
                GroupInfo parent = _tree.Find(node.ParentId) as GroupInfo;
                if (parent == null || !parent.Remove(node))
                {
                    return ErrorId.CannotDeleteInfo;
                }
                node.IsRegistered = false;
                if (node is DeviceInfoBase)
                {
                    detachDevice((DeviceInfoBase)node);
                }
            }

            if (node is DeviceInfoBase)
            {
                MaintenanceSettingManager.Instance.Delete(id);
                NotificationMailHistoryManager.Instance.Clear(id);
            }

            ProjectorLogger.WriteTreeNodeLog(node, "Removed Node.");
            OnNodeRemoved(node);
            return Save();
        }

        /// <summary>
        /// ノードの情報を変更する
        /// </summary>
        public ErrorId ChangeInfo(Guid targetId, TreeNodeBase newInfo)
        {
            TreeNodeBase node;
            lock (_tree)
            {
                node = _tree.Find(targetId);
                if (node == null)
                {
                    return ErrorId.NodeNotFound;
                }
                if (!node.CanChange || newInfo == null || node.GetType() != newInfo.GetType() && !(node is DeviceInfoBase && newInfo is DeviceInfoBase))
                {
                    return ErrorId.CannotChangeInfo;
                }
                if (newInfo is GroupInfo)
                {
                    ErrorId check = GroupInfo.CheckParam(newInfo.Name, newInfo.Memo);
                    if (check != ErrorId.OK)
                    {
                        return check;
                    }
                }
                DeviceInfoBase device = newInfo as DeviceInfoBase;
                if (device != null &&
                    _tree.GetAllProjectorList().Exists(item => item.Id != targetId && item.IpAddress == device.IpAddress))
                {
                    return ErrorId.DuplicateIpAddress;
                }
                lock (node)
                {
                    node.ChangeInfo(newInfo);
                }
            }

            ProjectorLogger.WriteTreeNodeLog(node, "Changed Node.");
            OnNodeChanged(node);
            return Save();
        }

        /// <summary>
        /// 機器の接続アカウント(とメモ)を変更する
        /// </summary>
        public ErrorId ChangeDeviceAccountSetting(Guid targetId, string user, string password, string pjlink_password, string memo1 = "", string memo2 = "")
        {
            DeviceInfoBase device = GetNode(targetId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            lock (device)
            {
                device.UserName = user;
                device.Password = password;
                device.PJLinkPassword = pjlink_password;
                device.Memo = memo1;
                device.Memo2 = memo2;
            }
            OnNodeChanged(device);
            return Save();
        }

        /// <summary>
        /// 機器情報を取り込んでツリーに加える(通信はせず、機種名から機器情報を作る)
        /// </summary>
        public ErrorId ImportDevice(Guid parentId, string ipAddr, string user, string password, string pjlink_password,
            string modelName, string deviceName, ClientSoftwareType softwareType, string memo1 = "", string memo2 = "")
        {
            if (!IPAddressEx.CheckIpAddressString(ref ipAddr))
            {
                return ErrorId.InvalidIpAddressFormat;
            }
            DeviceInfoBase device = DefinitionManager.Instance.CreateDeviceInfo(ipAddr, user, password, pjlink_password, modelName);
            device.Name = deviceName;
            device.ClientType = softwareType;
            device.Memo = memo1;
            device.Memo2 = memo2;
            return AddInfo(parentId, device);
        }

        /// <summary>
        /// 登録済みの機器を別の機器情報(別のアドレス、機種)で置き換える。IDと位置は引き継ぐ。
        /// </summary>
        public ErrorId UpdateDifferentDeviceInfo(Guid targetId, string ipAddr, string user, string password, string pjlink_password,
            string modelName, string deviceName, string memo1, string memo2)
        {
            if (!IPAddressEx.CheckIpAddressString(ref ipAddr))
            {
                return ErrorId.InvalidIpAddressFormat;
            }
            DeviceInfoBase newDevice;
            lock (_tree)
            {
                DeviceInfoBase old = _tree.Find(targetId) as DeviceInfoBase;
                if (old == null)
                {
                    return ErrorId.DeviceNotFound;
                }
                if (_tree.GetAllProjectorList().Exists(item => item.Id != targetId && item.IpAddress == ipAddr))
                {
                    return ErrorId.DuplicateIpAddress;
                }
                GroupInfo parent = _tree.Find(old.ParentId) as GroupInfo;
                if (parent == null || !parent.Remove(old))
                {
                    return ErrorId.CannotChangeInfo;
                }
                detachDevice(old);

                newDevice = DefinitionManager.Instance.CreateDeviceInfo(ipAddr, user, password, pjlink_password, modelName);
                newDevice.Id = old.Id;
                newDevice.Name = deviceName;
                newDevice.ClientType = old.ClientType;
                newDevice.Memo = memo1;
                newDevice.Memo2 = memo2;
                newDevice.IsRegistered = true;
                parent.Add(newDevice);
                attachDevice(newDevice);
            }
            OnNodeChanged(newDevice);
            return Save();
        }

        /// <summary>機器の設定(無信号時制御)を変更する</summary>
        public ErrorId ChangeDeviceSetting(Guid deviceId, DeviceSetting setting)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            lock (device)
            {
                device.Setting = setting;
            }
            OnNodeChanged(device);
            return Save();
        }

        #endregion

        #region 機器ID

        /// <summary>
        /// 機種名とシリアル番号に対応する機器IDを機器IDリストに確保する。
        /// 既に記録がある場合、ツリーにまだない機器はその記録のIDを引き継ぐ。
        /// </summary>
        public void EnsureDeviceId(DeviceInfoBase device, bool isSave)
        {
            if (device == null || string.IsNullOrEmpty(device.ModelName) || string.IsNullOrEmpty(device.SerialNumber))
            {
                return;
            }

            Guid registeredId;
            if (DeviceIdManager.Instance.TryGetDeviceId(device.ModelName, device.SerialNumber, out registeredId))
            {
                if (registeredId != device.Id && GetNode(device.Id) == null && GetNode(registeredId) == null)
                {
                    device.Id = registeredId;
                }
                return;
            }

            if (Guid.Empty == device.Id)
            {
                device.Id = Guid.NewGuid();
            }
            DeviceIdManager.Instance.AddDeviceId(device.ModelName, device.SerialNumber, device.Id, isSave);
        }

        /// <summary>
        /// 同じ機種名とシリアル番号の別の機器がツリーにあるか
        /// </summary>
        public bool IsExistsDuplicateModelAndSerial(DeviceInfoBase device)
        {
            if (device == null || string.IsNullOrEmpty(device.ModelName) || string.IsNullOrEmpty(device.SerialNumber))
            {
                return false;
            }
            return RegisteredProjectors.Exists(item => item.Id != device.Id
                && item.ModelName == device.ModelName
                && item.SerialNumber == device.SerialNumber);
        }

        #endregion

        #region 状態取得

        /// <summary>機器と通信中か</summary>
        public bool IsCommunicateDevice(Guid deviceId)
        {
            return PjCommunicateManager.Instance.IsCommunicateDevice(deviceId);
        }

        /// <summary>機器の状態取得(手動)を始める</summary>
        public ErrorId UpdateStatus(Guid projectorId)
        {
            return UpdateStatus(projectorId, null);
        }

        /// <summary>
        /// 機器の状態取得(手動)を始める
        /// </summary>
        /// <param name="finished">状態取得が終わった時に呼ぶハンドラ(null可)</param>
        public ErrorId UpdateStatus(Guid projectorId, CommunicateProcessBase.ProcessFinishedEventHandler finished)
        {
            DeviceInfoBase device = GetNode(projectorId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }

            UpdateInfoProcess process;
            if (ApplicationInfo.Mode == ApplicationMode.DotNet)
            {
                LoadAllPartsUsedTime(device.Id);
                process = new UpdateInfoProcessForDemo(device, CommProcessType.ManualUpdate);
            }
            else
            {
                process = new UpdateInfoProcess(device, CommProcessType.ManualUpdate);
            }
            if (finished != null)
            {
                process.Finished += finished;
            }
            if (!PjCommunicateManager.Instance.EnQueue(process))
            {
                if (finished != null)
                {
                    process.Finished -= finished;
                }
                return ErrorId.CTRL003;
            }
            return ErrorId.OK;
        }

        /// <summary>
        /// 機器の状態取得の完了を通知する(単体の状態取得分を記録、通知し、データベースへ上げる:
        /// PJMC はそこから更新後の機器情報を読む)
        /// </summary>
        public void NotifyProjectorUpdateinfoFinished()
        {
            if (!_isAllProjectorUpdateRunning)
            {
                executeNotification(null);
                DBUpload.PJAWDBUpload.UploadDatabaseAll();
            }
        }

        /// <summary>
        /// 機器の部品使用時間の履歴を読み込む(まだ読んでいない場合)
        /// </summary>
        public void LoadAllPartsUsedTime(Guid deviceId)
        {
            UsedTimeHistoryManager.Instance.GetHistory(deviceId);
        }

        /// <summary>
        /// 部品の使用時間をリセットする
        /// </summary>
        public ErrorId ResetPartsUsedtime(Guid projectorId, string partsDefId)
        {
            DeviceInfoBase device = GetNode(projectorId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            ErrorId result = UsedTimeHistoryManager.Instance.Reset(projectorId, partsDefId, 0, true);
            if (result != ErrorId.Success)
            {
                return result;
            }
            PartsReset?.Invoke(device, EventArgs.Empty);
            return ErrorId.OK;
        }

        /// <summary>
        /// 機器の保守設定(部品のしきい値)を変更する
        /// </summary>
        public ErrorId SetMaintenanceSetting(Guid deviceId, List<PartsMaintenanceSetting> changePartsList)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            ErrorId result = MaintenanceSettingManager.Instance.SetSetting(deviceId, changePartsList);
            if (result != ErrorId.Success)
            {
                return result;
            }
            lock (device)
            {
                device.SetMaintenanceSetting(MaintenanceSettingManager.Instance.GetSetting(deviceId));
            }
            OnNodeChanged(device);
            return ErrorId.OK;
        }

        /// <summary>
        /// 機器の明るさ情報の最大値ログを記録する
        /// </summary>
        public ErrorId SetMaximumBrightnessLog(Guid deviceId, List<string> deviceHistory)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.DeviceNotFound;
            }
            // Each past log line is "date,Y,x,y": the device keeps the largest Y.
            int? maxY = null;
            foreach (string line in deviceHistory ?? new List<string>())
            {
                string[] fields = (line ?? string.Empty).Split(',');
                int y;
                if (fields.Length >= 2 && int.TryParse(fields[1], out y) && (!maxY.HasValue || maxY.Value < y))
                {
                    maxY = y;
                }
            }
            if (maxY.HasValue)
            {
                lock (device)
                {
                    device.MaximumBrightness = maxY.Value;
                }
            }
            return ErrorId.OK;
        }

        #endregion

        private static int getDepth(TreeNodeBase node)
        {
            int depth = 0;
            TreeNodeBase current = node;
            while (current != null && current.ParentId != Guid.Empty)
            {
                depth++;
                current = _instance._tree.Find(current.ParentId);
            }
            return depth;
        }
    }
}
