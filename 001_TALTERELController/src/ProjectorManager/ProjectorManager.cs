using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL.Controller.Notification;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 機器ツリー(グループと機器)を管理するクラス
    /// ツリーの読み書き、ノードの追加/移動/削除/変更、機器の状態取得要求、
    /// および機器のエラー発生/解消を通知(エラーログ、SNMP、メール、アラーム)へ渡す。
    /// </summary>
    public partial class ProjectorManager
    {
        #region 定数

        /// <summary>登録できる機器の最大数</summary>
        public const int MAX_REGISTERABLE_PROJECTORS = 2048;

        /// <summary>登録できるグループの最大数</summary>
        public const int MAX_REGISTERABLE_GROUPS = 1024;

        /// <summary>グループの最大の深さ(ルートを除く)</summary>
        public const int MAX_GROUP_DEPTH = 8;

        #endregion

        #region シングルトン

        private static ProjectorManager _instance = new ProjectorManager();

        /// <summary>唯一のインスタンス</summary>
        public static ProjectorManager Instance
        {
            get { return _instance; }
        }

        private ProjectorManager()
        {
            _notificationManager.AlarmRequired += notificationManager_AlarmRequired;
        }

        #endregion

        #region イベント

        public event ProjectorInformation.NodeAddedEventHandler NodeAdded;
        public event ProjectorInformation.NodeRemovedEventHandler NodeRemoved;
        public event ProjectorInformation.NodeMovedEventHandler NodeMoved;
        public event ProjectorInformation.NodeChangedEventHandler NodeChanged;
        public event ProjectorInformation.TestConnectionFinishedEventHandler TestConnectionFinished;
        public event ProjectorInformation.PartsResetEventHandler PartsReset;
        public event ProjectorInformation.AlarmRequiredEventHandler AlarmRequired;
        public event ProjectorInformation.NetworkCameraTestConnectionFinishedEventHandler NetworkCameraTestConnectionFinished;
        public event ProjectorInformation.DigitalLinkSwitcherTestConnectionFinishedEventHandler DigitalLinkSwitcherTestConnectionFinished;

        protected void OnNodeAdded(TreeNodeBase node)
        {
            NodeAdded?.Invoke(this, new ProjectorInformation.NodeEventArgs(node));
        }

        protected void OnNodeRemoved(TreeNodeBase node)
        {
            NodeRemoved?.Invoke(this, new ProjectorInformation.NodeEventArgs(node));
        }

        protected void OnNodeMoved(TreeNodeBase node)
        {
            NodeMoved?.Invoke(this, new ProjectorInformation.NodeEventArgs(node));
        }

        protected void OnNodeChanged(TreeNodeBase node)
        {
            NodeChanged?.Invoke(this, new ProjectorInformation.NodeEventArgs(node));
        }

        #endregion

        #region メンバ変数

        /// <summary>機器ツリー(ツリーの変更はこのオブジェクトで排他する)</summary>
        private RootGroup _tree = new RootGroup();

        /// <summary>通知管理</summary>
        private readonly NotificationManager _notificationManager = new NotificationManager();

        /// <summary>全機器状態取得中か</summary>
        private bool _isAllProjectorUpdateRunning;

        /// <summary>登録可能なEWS機器数</summary>
        private int _registerableEwsProjectors;

        #endregion

        #region プロパティ

        /// <summary>機器ツリー</summary>
        public RootGroup ProjectorTree
        {
            get { return _tree; }
        }

        /// <summary>登録されている全機器(新しいリスト)</summary>
        public List<DeviceInfoBase> RegisteredProjectors
        {
            get
            {
                lock (_tree)
                {
                    return _tree.GetAllProjectorList();
                }
            }
        }

        /// <summary>登録されている機器数</summary>
        public int RegisteredProjectorCount
        {
            get { return RegisteredProjectors.Count; }
        }

        /// <summary>登録されているEWS機器数</summary>
        public int RegisteredEwsProjectorCount
        {
            get { return RegisteredProjectors.FindAll(item => ClientSoftwareType.Ews == (ClientSoftwareType.Ews & item.ClientType)).Count; }
        }

        /// <summary>登録されているグループ数</summary>
        public int RegisteredGroupCount
        {
            get
            {
                lock (_tree)
                {
                    return _tree.AllGroupCount;
                }
            }
        }

        /// <summary>登録可能なEWS機器数(アクティベーション情報による)</summary>
        public int RegisterableEwsProjectors
        {
            get { return _registerableEwsProjectors; }
            set { _registerableEwsProjectors = value; }
        }

        /// <summary>機器の登録数が上限に達しているか</summary>
        public bool IsProjectorMaxRegistered
        {
            get { return MAX_REGISTERABLE_PROJECTORS <= RegisteredProjectorCount; }
        }

        /// <summary>グループの登録数が上限に達しているか</summary>
        public bool IsGroupMaxRegistered
        {
            get { return MAX_REGISTERABLE_GROUPS <= RegisteredGroupCount; }
        }

        /// <summary>機器と通信中か</summary>
        public bool IsCommunicate
        {
            get { return PjCommunicateManager.Instance.IsCommunicate; }
        }

        /// <summary>機器との同時接続数</summary>
        public int NumberOfConnection
        {
            get { return PjCommunicateManager.Instance.ThreadMax; }
            set { PjCommunicateManager.Instance.ThreadMax = value; }
        }

        /// <summary>全機器状態取得が中止されたか</summary>
        public bool AllProjectorUpdateInfoCanceled { get; set; }

        public bool IsExistError
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistError); }
        }

        public bool IsExistWarning
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistWarning); }
        }

        public bool IsExistInformation
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistInformation); }
        }

        public bool IsExistReplaceInformation
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistReplaceInformation); }
        }

        public bool IsExistCleaningInformation
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistCleaningInformation); }
        }

        public bool IsExistOverhaulInformation
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistOverhaulInformation); }
        }

        public bool IsExistAddedContinuousOperationInfo
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistAddedContinuousOperationInfo); }
        }

        public bool IsExistUnconditionallyNotifyInfo
        {
            get { return RegisteredProjectors.Exists(item => item.Status.IsExistUnconditionallyNotifyInfo); }
        }

        #endregion

        #region 読み込み/保存

        /// <summary>
        /// 機器ツリーをファイルから読み込む。読めない場合は空のツリーになる。
        /// </summary>
        public ErrorId Load()
        {
            ErrorId result = ErrorId.OK;
            RootGroup tree = null;
            try
            {
                using (XmlFileAccess<RootGroup> access = new XmlFileAccess<RootGroup>(ApplicationInfo.ProjectorTreeFile, true, true))
                {
                    if (!access.GetData(out tree) || tree == null)
                    {
                        // A missing file is a first start, not an error.
                        if (File.Exists(ApplicationInfo.ProjectorTreeFile))
                        {
                            result = ErrorId.FailedToLoadProjectorTreeConfig;
                        }
                        tree = new RootGroup();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                tree = new RootGroup();
                result = ErrorId.FailedToLoadProjectorTreeConfig;
            }

            lock (_tree)
            {
                foreach (DeviceInfoBase device in _tree.GetAllProjectorList())
                {
                    detachDevice(device);
                }
                _tree = tree;
                foreach (TreeNodeBase node in _tree.GetAllNodeList())
                {
                    node.IsRegistered = true;
                    if (node is DeviceInfoBase)
                    {
                        // A device read from the file holds its model's ids only: its model information
                        // (with the command set the polls send) is taken again from the loaded definitions,
                        // keeping the values it had.
                        Definition.DefinitionManager.Instance.RefreshModelInfo((DeviceInfoBase)node);
                        attachDevice((DeviceInfoBase)node);
                    }
                }
            }

            ProjectorLogger.WriteProjectorTreeLog("Loaded Projector Tree.", _tree);
            return result;
        }

        /// <summary>機器ツリーをファイルに保存する</summary>
        public ErrorId Save()
        {
            try
            {
                lock (_tree)
                {
                    using (XmlFileAccess<RootGroup> access = new XmlFileAccess<RootGroup>(ApplicationInfo.ProjectorTreeFile, true, true))
                    {
                        if (!access.SetData(_tree))
                        {
                            return ErrorId.FailedToSaveProjectorTreeConfig;
                        }
                    }
                }
                return ErrorId.OK;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return ErrorId.FailedToSaveProjectorTreeConfig;
            }
        }

        /// <summary>
        /// ゼロで埋まった機器ツリーファイル(とバックアップ)を、メモリ上のツリーで書き直す
        /// </summary>
        /// <returns>書き直したファイル数</returns>
        public int RecoveryZeroFile()
        {
            int result = 0;
            try
            {
                string file = ApplicationInfo.ProjectorTreeFile;
                foreach (string target in new[] { file, file + ".bak" })
                {
                    if (!Privatra.Crypt.Crypt.IsFilledZeroFile(target))
                    {
                        continue;
                    }
                    Logger.Instance.WriteInfoTrace("Recover " + Path.GetFileName(target));
                    lock (_tree)
                    {
                        using (XmlFileAccess<RootGroup> access = new XmlFileAccess<RootGroup>(target, false, true))
                        {
                            if (access.SetData(_tree))
                            {
                                result++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return result;
        }

        #endregion

        #region ノード参照

        /// <summary>IDでノードを探す(無ければ null)</summary>
        public TreeNodeBase GetNode(Guid id)
        {
            lock (_tree)
            {
                return _tree.Find(id);
            }
        }

        /// <summary>IPアドレスで機器を探す(無ければ null)</summary>
        public TreeNodeBase GetNode(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress))
            {
                return null;
            }
            return RegisteredProjectors.Find(item => item.IpAddress == ipAddress);
        }

        /// <summary>外部向けの機器情報(機器でなければ null)</summary>
        public RemoteInterface.Data.RemoteProjectorInfo GetProjector(Guid deviceId)
        {
            DeviceInfoBase device = GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return null;
            }
            lock (device)
            {
                return new RemoteInterface.Data.RemoteProjectorInfo(device);
            }
        }

        /// <summary>外部向けの機器ツリー(指定クライアントの機器とグループ)</summary>
        public RemoteInterface.Data.RemoteTreeNode GetProjectorTree(ClientSoftwareType type)
        {
            lock (_tree)
            {
                RemoteInterface.Data.RemoteTreeNode root = new RemoteInterface.Data.RemoteTreeNode(_tree);
                setRemoteTreeNode(type, root, _tree);
                return root;
            }
        }

        private void setRemoteTreeNode(ClientSoftwareType type, RemoteInterface.Data.RemoteTreeNode parent, TreeNodeBase tree)
        {
            foreach (TreeNodeBase node in tree.SubNodes)
            {
                if (!(node is DeviceInfoBase) || (type == (((DeviceInfoBase)node).ClientType & type)))
                {
                    RemoteInterface.Data.RemoteTreeNode subNode = new RemoteInterface.Data.RemoteTreeNode(node);
                    parent.Sub_node.Add(subNode);
                    setRemoteTreeNode(type, subNode, node);
                }
            }
        }

        #endregion

        #region 機器のイベント

        /// <summary>登録した機器のエラー状態のイベントを受ける中継(機器ID別)</summary>
        private readonly Dictionary<Guid, StatusEventRelay> _statusRelays = new Dictionary<Guid, StatusEventRelay>();

        /// <summary>登録した機器のイベントを受ける</summary>
        private void attachDevice(DeviceInfoBase device)
        {
            StatusEventRelay relay = new StatusEventRelay(this, device);
            lock (_statusRelays)
            {
                _statusRelays[device.Id] = relay;
            }
            device.Status.ErrorAdded += relay.ErrorAdded;
            device.Status.ErrorRecovered += relay.ErrorRecovered;
            device.UpdateFinished += device_UpdateFinished;
            device.ReplaceTreeRequest += device_ReplaceTreeRequest;
        }

        /// <summary>登録を外した機器のイベントを外す</summary>
        private void detachDevice(DeviceInfoBase device)
        {
            StatusEventRelay relay;
            lock (_statusRelays)
            {
                if (_statusRelays.TryGetValue(device.Id, out relay))
                {
                    _statusRelays.Remove(device.Id);
                }
            }
            if (relay != null)
            {
                device.Status.ErrorAdded -= relay.ErrorAdded;
                device.Status.ErrorRecovered -= relay.ErrorRecovered;
                relay.Detach();
            }
            device.UpdateFinished -= device_UpdateFinished;
            device.ReplaceTreeRequest -= device_ReplaceTreeRequest;
        }

        /// <summary>
        /// 機器のエラー状態のイベントを、この管理クラスに渡す中継
        /// エラー状態のイベントは機器と一緒に複製(シリアライズ)されるので、中継もシリアライズでき、
        /// 渡し先は複製しない(複製された機器のイベントはどこにも渡らない)。
        /// </summary>
        [Serializable]
        private sealed class StatusEventRelay
        {
            [NonSerialized]
            private ProjectorManager _manager;
            [NonSerialized]
            private DeviceInfoBase _device;

            public StatusEventRelay(ProjectorManager manager, DeviceInfoBase device)
            {
                _manager = manager;
                _device = device;
            }

            public void Detach()
            {
                _manager = null;
                _device = null;
            }

            public void ErrorAdded(object sender, ErrorStatusEventArgs e)
            {
                _manager?.addNotification(_device, e.StatusList, new List<ErrorStatus>());
            }

            public void ErrorRecovered(object sender, ErrorStatusEventArgs e)
            {
                _manager?.addNotification(_device, new List<ErrorStatus>(), e.StatusList);
            }
        }

        /// <summary>
        /// 発生/解消したエラーを、エラーログと通知の待ち行列に入れる
        /// </summary>
        private void addNotification(DeviceInfoBase device, List<ErrorStatus> added, List<ErrorStatus> recovered)
        {
            try
            {
                NotificationItem item = new NotificationItem(DateTime.Now, device, added, recovered,
                    new RemainingCapacityInfo.RemainingCapacityInfo());
                ErrorLogManager.Instance.Add(item);
                _notificationManager.Execute(item);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
        }

        /// <summary>
        /// 待ち行列のエラーをエラーログに記録し、通知する
        /// </summary>
        private void executeNotification(Guid? deviceId)
        {
            try
            {
                ErrorLogManager.Instance.Execute(_tree);
                if (deviceId.HasValue)
                {
                    _notificationManager.Execute(deviceId.Value);
                }
                _notificationManager.Execute();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
        }

        private void device_UpdateFinished(object sender, ProjectorEventArgs e)
        {
            // Inside a full update the whole round is notified once at its end.
            if (!_isAllProjectorUpdateRunning && e.Projector != null)
            {
                executeNotification(e.Projector.Id);
                Save();
            }
        }

        private void device_ReplaceTreeRequest(object sender, ReplaceTreeRequestEventArgs e)
        {
            // The polled device has become another model: its node is replaced by the new one.
            try
            {
                DeviceInfoBase before = e.Before;
                DeviceInfoBase after = e.After;
                if (before == null || after == null)
                {
                    return;
                }
                lock (_tree)
                {
                    GroupInfo parent = _tree.Find(before.ParentId) as GroupInfo;
                    if (parent == null || !parent.Remove(before))
                    {
                        return;
                    }
                    detachDevice(before);
                    after.IsRegistered = true;
                    parent.Add(after);
                    attachDevice(after);
                }
                OnNodeChanged(after);
                Save();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
        }

        private void notificationManager_AlarmRequired(object sender, EventArgs e)
        {
            AlarmRequired?.Invoke(sender, e);
        }

        #endregion

        #region 全機器状態取得/自己通知

        /// <summary>全機器状態取得の開始</summary>
        public void PjMonitor_AllProjectorUpdateStarted(object sender, EventArgs e)
        {
            _isAllProjectorUpdateRunning = true;
            AllProjectorUpdateInfoCanceled = false;
        }

        /// <summary>全機器状態取得の完了: たまったエラーを記録、通知し、ツリーを保存する</summary>
        public void PjMonitor_AllProjectorUpdateFinished(object sender, EventArgs e)
        {
            _isAllProjectorUpdateRunning = false;
            executeNotification(null);
            Save();
        }

        /// <summary>
        /// 機器からの自己通知(SOS)を、その機器のエラーとして登録する
        /// </summary>
        public void SelfNotificationManager_NotificationReceived(object sender, SelfNotificationReceivedEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            DeviceInfoBase device = GetNode(e.IPAddress) as DeviceInfoBase;
            if (device == null)
            {
                return;
            }
            lock (device)
            {
                ErrorStatus sos = new ErrorStatus(e.Type, e.DetailMessageId, e.ProcedureMessageId);
                if (device.Status.List.Exists(item => item.Equals(sos)))
                {
                    return;
                }
                device.Status.SosErrorDate = e.Time;
                List<ErrorStatus> list = new List<ErrorStatus>(device.Status.List);
                list.Add(sos);
                device.Status.List = list;
            }
            executeNotification(device.Id);
        }

        #endregion
    }
}
