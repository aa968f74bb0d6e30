/*
 * Holds the single controller that registers projectors into the main tree view and its map tree
 * view and links each one to the remote projector database. GetInstance creates the instance and
 * fills the static data-control, command and thread references that the other members read, so it
 * has to run first. The three registration methods share one flow: refuse when 2048 projectors
 * already exist, resolve the remote parent group ID from the selected group's tree path, show a
 * property dialog, and on OK add each new projector as a node in both trees before re-sorting
 * them. NetworkAnalysisUpdate either hands the group-root projector list to the background thread
 * for a device refresh or runs a network diagnosis over it. UI callbacks are stored as settable
 * delegates and events.
 */
using Microsoft.Win32;
using Privatra.Windows.Forms;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Resource;
using BRIROREN.Window;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace BRIROREN
{
    /// <summary>
    /// ClsBRIRORENMainControl
    /// </summary>
    public partial class ClsBRIRORENMainControl
    {
        /// <summary>
        /// 投写機登録件数（上限）
        /// </summary>
        private const int REGIST_MAX_COUNT = 32;

        /// <summary>
        /// ステートメント区切りコンマ
        /// </summary>
        private const string STRING_COMMA = ",";

        /// <summary>
        /// データ送信の際の最大バッファサイズ
        /// </summary>
        private const int BUFFER_SIZE_MAX = 1048576; // 1024 * 1024

        /******************/
        #region メンバ変数
        /******************/
        private static ClsBRIRORENMainControl _myInstance = null;

        // MMCS登録用のセッションID
        private System.Guid _sessionId = new Guid("ac614d48-3d0b-4faf-9a36-1eb28b4b0463");
        private string _cloningSeed = "LorvolinProjector";
        private string[] _suffixNum = { "D", "J", "C", "A", "E", "T", "L", "R" };

        /// <summary>
        /// Static, so it is shared by every caller of the singleton; GetInstance fills it, and the
        /// BRIRORENDataControl setter replaces it for all later calls.
        /// </summary>
        private static ClsBRIRORENDataControl _brirorenDataControl = null;
        /// <summary>
        /// Fetched together with the data control in GetInstance; NetworkAnalysisUpdate gives it
        /// the projector list and then requests the device update.
        /// </summary>
        private static ClsBRIRORENThread _brirorenThread = null;

        /// <summary>
        /// Starts as an empty list in the private constructor. NetworkAnalysisUpdate replaces it
        /// with the group-root projector list, and the property setter stores whatever reference it
        /// is given, so callers share one list object.
        /// </summary>
        private List<ClsProjectorInfo> _selectedProjInfoList = null;
        /// <summary>
        /// Null until a caller assigns it through TargetProjInfoMapList; the setter stores the
        /// reference as given.
        /// </summary>
        private List<ClsProjectorInfo> _targetProjInfoMapList = null;
        private List<ClsGroupInfo> _targetGroupInfoMapList = null;

        /// <summary>
        /// コマンド送受信処理
        /// </summary>
        private static ClsBRIRORENCommand _brirorenCommand = null;

        /// <summary>
        /// 中断フラグ
        /// </summary>
        private bool _abortFlag = false;

        /// <summary>
        /// TreeView内の投写機Key検索用データ
        /// </summary>
        private Dictionary<string, object> _dictProjIndexInTreeView = null;

        // 自動登録投写機リスト
        private List<ClsProjectorInfo> _lstAutoRegistList = new List<ClsProjectorInfo>();

        /// <summary>
        /// マップのTreeNode
        /// </summary>
        private TreeNode _selectNode_Map = new TreeNode();

        /// <summary>
        /// 新規グループ名
        /// </summary>
        private string _newGroupName = string.Empty;
        #endregion

        /***********************/
        #region デリゲート定義
        /***********************/
        /// <summary>
        /// The projector is passed together with the log entry so the receiver can tell which
        /// device a PJLink log belongs to.
        /// </summary>
        public delegate void AddPJLinkLogInvoke(ClsProjectorInfo projInfo, ClsBRIRORENLog log);
        /// <summary>
        /// 投写機グループ情報格納画面中の投映時間表示を更新する処理に対するデリゲート情報
        /// </summary>
        public delegate void UpdateOperationHourInvoke(IPAddress ipAddress, uint operationHour);
        /// <summary>
        /// 投写機グループ情報格納画面中のバージョン表示を更新する処理に対するデリゲート情報
        /// </summary>
        public delegate void UpdateVersionInvoke(IPAddress ipAddress, string version);
        /// <summary>
        /// 投写機グループ情報格納画面中の機種表示を更新する処理に対するデリゲート情報
        /// </summary>
        public delegate void UpdateProjectorModelInvoke(IPAddress ipAddress, string projModel);
        /// <summary>
        /// ファームウェアアップデート画面で実行結果ログを表示する処理に対するデリゲート情報
        /// </summary>
        public delegate void AddBRIRORENLogInvokeForFirmwareUpgradeWindow(ClsBRIRORENLog log);
        /// <summary>
        /// ファームウェアアップデート画面で実行結果ログを表示する処理に対するデリゲート情報
        /// </summary>
        public delegate void AddBRIRORENLogInvokeForSelectiveFirmUpgrade(ClsBRIRORENLog log);

        /*******************/
        #endregion


        /***********************/
        #region プロパティ定義
        /***********************/
        public string GetGroupName() { return _newGroupName; }

        /// <summary>
        /// Tag value of the root group node. The registration methods compare the selected node's
        /// Tag with it to tell the root apart from a sub-group, and they pass it to GetRootNode to
        /// find the root in either tree.
        /// </summary>
        public string GroupRootIndex
        {
            get => "20000";
        }
        /// <summary>
        /// Fixed Tag value of the keyword root node, in the same numbering scheme as
        /// GroupRootIndex.
        /// </summary>
        public string KeywordRootIndex
        {
            get => "30000";
        }
        /// <summary>
        /// プロジェクタの輝度情報を操作するノードIndex
        /// </summary>
        public string BrightnessControlRootIndex
        {
            get => "40000";
        }

        /// <summary>
        /// The setter writes the static field, so the singleton and every later call see the
        /// replacement.
        /// </summary>
        public ClsBRIRORENDataControl BRIRORENDataControl
        {
            get { return _brirorenDataControl; }
            set { _brirorenDataControl = value; }
        }

        public List<ClsProjectorInfo> SelectedProjInfoList
        {
            get { return _selectedProjInfoList; }
            set { _selectedProjInfoList = value; }
        }

        public List<ClsProjectorInfo> TargetProjInfoMapList
        {
            get { return _targetProjInfoMapList; }
            set { _targetProjInfoMapList = value; }
        }

        public List<ClsGroupInfo> TargetGroupInfoMapList
        {
            get { return _targetGroupInfoMapList; }
            set { _targetGroupInfoMapList = value; }
        }

        public ClsBRIRORENThread BRIRORENThread
        {
            get { return _brirorenThread; }
            set { _brirorenThread = value; }
        }

        /// <summary>
        /// Returns true when the chosen branch finishes and false when it throws, and the exception
        /// is not rethrown. With bPJInfoUpdate true (the default), the group-root projector list
        /// becomes SelectedProjInfoList and is handed to the background thread for a
        /// selected-device update. With false, the same list drives the network diagnosis forms
        /// instead.
        /// </summary>
        public bool NetworkAnalysisUpdate(bool bPJInfoUpdate = true)
        {
            bool result = false;
            // Read before the try block, so a failure while fetching the list reaches the caller
            // instead of turning into a false result.
            List<ClsProjectorInfo> projectorInfoList = _brirorenDataControl.GetProjInfoList(GroupRootIndex);

            try
            {
                if (bPJInfoUpdate)
                {
                    this.SelectedProjInfoList = projectorInfoList;
                    // SelectedProjInfoList and the thread's target list are the same list object
                    // after this point, and the target list is handed over before the update is
                    // requested.
                    _brirorenThread.SetEWSTargetProjList(projectorInfoList);
                    _brirorenThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdate);
                }
                else
                {
                    //ネットワーク診断処理
                    using (NetworkDiagForm networkDiagForm = new NetworkDiagForm())
                    {
                        // The diagnosis runs on the list set just before it. The resulting log is
                        // then passed to a topology form inside that form's using block, and both
                        // forms are disposed when their blocks end.
                        networkDiagForm.SetProjectorListInfo(projectorInfoList);
                        networkDiagForm.GetNetworkDiag();

                        // Log
                        NetworkDiagLogInfo networkDiagLog = networkDiagForm.GetNetworkDiagLogInfo();

                        // ネットワーク構成図
                        using (NetworkTopologyForm networkTopology = new NetworkTopologyForm())
                        {
                            networkTopology.SetDiagLogInfo(networkDiagLog);
                        }
                    }
                }

                result = true;
            }
            catch
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// 中断フラグ
        /// </summary>
        public bool AbortFlag
        {
            get { return _abortFlag; }
            set { _abortFlag = value; }
        }

        /// <summary>
        /// 投写機グループ情報格納
        /// </summary>
        public event SetStatusLabelInvoke SetStatusLabelForPass = (string s) => { };

        /// <summary>
        /// UpdateBRIRORENProjName
        /// </summary>
        public UpdateBRIRORENProjNameInvoke UpdateBRIRORENProjName { get { return _UpdateBRIRORENProjName; } set { _UpdateBRIRORENProjName = value; } }
        /// <summary>
        /// The events in this region start with empty handlers, so they can be raised without a
        /// null check. This callback property and the others like it start null, so they must be
        /// assigned before use or checked for null.
        /// </summary>
        private UpdateBRIRORENProjNameInvoke _UpdateBRIRORENProjName = null;

        /// <summary>
        /// AddProjErrInfo
        /// </summary>
        public AddProjErrInfoInvoke AddProjErrInfo { get { return _AddProjErrInfo; } set { _AddProjErrInfo = value; } }
        private AddProjErrInfoInvoke _AddProjErrInfo = null;

        /// <summary>
        /// UpdateTreeImage
        /// </summary>
        public UpdateTreeImageInvoke UpdateTreeImage { get { return _UpdateTreeImage; } set { _UpdateTreeImage = value; } }
        private UpdateTreeImageInvoke _UpdateTreeImage = null;

        /// <summary>
        /// UpdateTreeInfo
        /// </summary>
        public UpdateTreeInfoInvoke UpdateTreeInfo { get { return _UpdateTreeInfo; } set { _UpdateTreeInfo = value; } }
        private UpdateTreeInfoInvoke _UpdateTreeInfo = null;

        /// <summary>
        /// SetStatusLabel
        /// </summary>
        public SetStatusLabelInvoke SetStatusLabel { get { return _SetStatusLabel; } set { _SetStatusLabel = value; } }
        private SetStatusLabelInvoke _SetStatusLabel = null;

        /// <summary>
        /// AddFirmwareProgressLog
        /// </summary>
        public AddBRIRORENLogInvoke AddFirmwareProgressLog { get { return _AddFirmwareProgressLog; } set { _AddFirmwareProgressLog = value; } }
        private AddBRIRORENLogInvoke _AddFirmwareProgressLog = null;

        /// <summary>
        /// UpdateProgress
        /// </summary>
        public UpdateProgressInvoke UpdateProgress { get { return _UpdateProgress; } set { _UpdateProgress = value; } }
        private UpdateProgressInvoke _UpdateProgress = null;

        /// <summary>
        /// ChangeBrightnessControlIcon
        /// </summary>
        public event ChangeBrightnessControlIconInvoke ChangeBrightnessControlIcon = (string s, bool b) => { };

        /// <summary>
        /// Defaults to true; here it is only stored and returned through EnableDeleteItem.
        /// </summary>
        private bool _EnableDeleteItem = true;
        /// <summary>
        /// EnableDeleteItem
        /// </summary>
        public bool EnableDeleteItem
        {
            get { return _EnableDeleteItem; }
            set { _EnableDeleteItem = value; }
        }

        /// <summary>
        /// SetStatusProgressEnable
        /// </summary>
        public SetStatusProgressEnableInvoke SetStatusProgressEnable { get { return _SetStatusProgressEnable; } set { _SetStatusProgressEnable = value; } }
        private SetStatusProgressEnableInvoke _SetStatusProgressEnable = null;
        /// <summary>
        /// ApplicationFinalize
        /// </summary>
        public event ApplicationFinalizeInvoke ApplicationFinalize = () => { };
        #endregion


        /********************/
        #region コードビハインド
        /********************/
        private ClsBRIRORENMainControl() { _selectedProjInfoList = new List<ClsProjectorInfo>(); }

        /// <summary>
        /// ClsBRIRORENMainControl
        /// </summary>
        /// <returns></returns>
        public static ClsBRIRORENMainControl GetInstance()
        {
            // Creates the instance on the first call and fetches the data-control, command and
            // thread singletons into the static fields.
            if (_myInstance == null)
            {
                _myInstance = new ClsBRIRORENMainControl();

                _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
                _brirorenCommand = ClsBRIRORENCommand.GetInstance();
                _brirorenThread = ClsBRIRORENThread.GetInstance();

                // When the data control is unavailable, the new instance is dropped and null is
                // returned, so the next call tries again and callers must handle a null result.
                // The command and thread fields keep what this attempt fetched.
                if (_brirorenDataControl == null)
                {
                    _myInstance = null;
                }
            }

            return _myInstance;
        }

        /// <summary>
        ///新規投写機情報格納
        /// </summary>
        /// <param name="treeView_Main"></param>
        /// <param name="selectedNode"></param>
        /// <param name="treeView_Map"></param>
        /// <param name="selectedMapNode"></param>
        /// <param name="ewsRegistInfo"></param>
        /// <param name="ewsMaxNum"></param>
        public void CreateNewProjector(TreeViewEx treeView_Main, TreeNode selectedNode, TreeViewEx treeView_Map, TreeNode selectedMapNode, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            // Hard cap of 2048 registered projectors, checked before any tree or dialog work. With
            // 2048 entries in ProjectorList, the formatted error is shown and the method returns
            // with nothing added. With 2047 entries it goes on.
            if (_brirorenDataControl.ProjectorInfo.ProjectorList.Count >= 2048)
            {
                IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ProjectorCountMax"), 2048), BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The map tree is prepared before the dialog opens. CreateNewProjectorFile does the
            // same after its cap check, while CreateNewProjectorAuto does not make this call.
            MakeTreeViewMap(treeView_Map);

            using (FrmPropertyProj frmPropertyProj = new FrmPropertyProj())
            {
                RemoteTreeNode projectorTree;
                // The remote projector tree is fetched once and is used only to resolve
                // ewsRegistInfo.ParentID for a selected group.
                PJAWDatabaseSender.GetProjectorTree(out projectorTree);

                // Default parent is the group root. A selected projector node or a null selection
                // leaves both this value and ewsRegistInfo.ParentID unchanged.
                string parentProjectorIndex = GroupRootIndex;
                if (selectedNode != null)
                {
                    // The path comes from treeView_Main.SelectedNode, not from the selectedNode
                    // argument, so the two are expected to be the same node. The returned
                    // separator is also set on the tree view so that FullPath and the split below
                    // use the same character.
                    string sep = CheckSeparator(treeView_Main.SelectedNode.FullPath);

                    // ツリー上のパスの区切り文字の初期値は、スペースが指定されているため、'\'を設定する。
                    treeView_Main.PathSeparator = sep;

                    // 選択されている内容の各ノードで分解する。
                    string[] arr = treeView_Main.SelectedNode.FullPath.Split(sep.ToCharArray());
                    // i starts at 1 so that the first path segment, the root node's text, is
                    // skipped when matching against the remote tree, whose top level is
                    // projectorTree.Sub_node. For a path Root\A\B, len is 3 and matching starts
                    // with A.
                    int len = arr.Length;
                    int i = 1;

                    // 投写器一覧から選択されている状態で親グループを決定する。
                    if (ClsBRIRORENMisc.GetTreeKind((string)selectedNode.Tag) == EnuTreeKind.GROUP || ClsBRIRORENMisc.GetTreeKind((string)selectedNode.Tag) == EnuTreeKind.GROUP_ROOT)
                    {
                        // The Tag of a group or group-root node is its index, and it becomes the
                        // dialog's parent index.
                        parentProjectorIndex = (string)selectedNode.Tag;

                        if (parentProjectorIndex != GroupRootIndex)
                        {
                            string ewsGroupId = string.Empty;
                            // Runs before the GroupList scan below, which keeps the first group
                            // whose Index equals the selected Tag and takes its EWS group ID.
                            _brirorenDataControl.ProjectorInfo.GetGroupList();

                            // Get EWS ID
                            foreach (ClsGroupInfo ewsGroupInfo in _brirorenDataControl.ProjectorInfo.GroupList)
                            {
                                if (parentProjectorIndex == ewsGroupInfo.Index)
                                {
                                    ewsGroupId = ewsGroupInfo.EwsGroupId;
                                    break;
                                }
                            }

                            bool continueKey = false;
                            // If the local group carries an EWS group ID, the remote node is
                            // looked up by that ID first. The name-by-name walk below runs only
                            // when no ID is stored or no node is found.
                            if (ewsGroupId != string.Empty)
                            {
                                // A non-null result supplies the parent Id, and continueKey then
                                // skips the name walk.
                                RemoteTreeNode currentIDProjectorTree = GetRemoteCurrentIDChildNode(ewsGroupId, projectorTree);
                                if (currentIDProjectorTree != null)
                                {
                                    ewsRegistInfo.ParentID = currentIDProjectorTree.Id;
                                    continueKey = true;
                                }
                            }

                            if (!continueKey)
                            {
                                List<RemoteTreeNode> treeNodeList = projectorTree.Sub_node;
                                List<RemoteTreeNode> levelList = null;
                                // Walks the remote tree one level per path segment. levelList
                                // remembers the list scanned in the previous pass, so a pass that
                                // finds no matching group leaves treeNodeList unchanged and ends
                                // the loop; an empty level ends it too. In both cases ParentID
                                // keeps its earlier value.
                                while (treeNodeList.Count > 0 && treeNodeList != levelList)
                                {
                                    levelList = treeNodeList;
                                    bool goNextTree = false;

                                    // Only group nodes count, and the first group whose Name
                                    // equals arr[i] wins, so of two sibling groups with the same
                                    // name the first is always chosen.
                                    for (int j = 0; j < treeNodeList.Count; j++)
                                    {
                                        if (treeNodeList[j].IsGroup)
                                        {
                                            if (treeNodeList[j].Name == arr[i])
                                            {
                                                // Trace for Root\A\B (len 3): at the top level A
                                                // matches with i=1, and i+1 is 2, so i becomes 2 and
                                                // the walk moves into A's children. There B matches
                                                // with i+1 equal to 3, so B's Id becomes ParentID
                                                // and goNextTree stops the outer loop.
                                                if ((i + 1) == len)
                                                {
                                                    ewsRegistInfo.ParentID = treeNodeList[j].Id;
                                                    goNextTree = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    // The break leaves the for loop, so the while
                                                    // condition is checked again against the matched
                                                    // group's children.
                                                    i++;
                                                    treeNodeList = treeNodeList[j].Sub_node;
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // goNextTree is set only after the last path segment has
                                    // matched.
                                    if (goNextTree)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Selecting the group root itself assigns this fixed ID as the remote
                            // parent instead of walking the tree.
                            ewsRegistInfo.ParentID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
                        }
                    }
                }

                // The dialog receives the local parent index, the error callback, CREATE mode and
                // the EWS registration data with the ParentID resolved above. It fills the
                // ProjInfo that the code after ShowDialog reads.
                frmPropertyProj.ParentIndex = parentProjectorIndex;
                frmPropertyProj.AddProjErrInfo = new FrmPropertyProj.AddProjErrInfoInvoke(AddProjErrorInfo);
                frmPropertyProj.PropertyMode = EnuPropertyMode.CREATE;
                frmPropertyProj.SetEWSInfo(ewsRegistInfo);
                frmPropertyProj.SetEWSRegistMaxNumber(ewsMaxNum);

                // Nothing is added to either tree unless the dialog closes with OK.
                if (frmPropertyProj.ShowDialog() == DialogResult.OK)
                {
                    // One image index is computed from the new projector's info and used for both
                    // the main node and the map node.
                    int imageIndex = GetProjectorImageIndex(frmPropertyProj.ProjInfo);

                    // Root case: a node named after the projector, with its Index as Tag, goes
                    // under the root of the main tree and under the root of the map tree.
                    if (parentProjectorIndex == GroupRootIndex)
                    {
                        TreeNodeEx rootNode = ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Main);
                        TreeNodeEx node = new TreeNodeEx(frmPropertyProj.ProjInfo.Name);
                        node.ToolTipText = node.Text;
                        node.ImageIndex = imageIndex;
                        node.SelectedImageIndex = imageIndex;
                        node.Tag = frmPropertyProj.ProjInfo.Index;
                        rootNode.Nodes.Add(node);
                        // Called after the node is attached to the main tree; the map node gets no
                        // such call.
                        ChangeParentGroupTreeImageMoveNode(node);
                        rootNode.Expand();

                        TreeNodeEx rootMapNode = ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Map);
                        TreeNodeEx mapNode = new TreeNodeEx(frmPropertyProj.ProjInfo.Name);
                        // The map node copies the main node's text as its tooltip; both hold the
                        // projector name.
                        mapNode.ToolTipText = node.Text;
                        mapNode.ImageIndex = imageIndex;
                        mapNode.SelectedImageIndex = imageIndex;
                        mapNode.Tag = frmPropertyProj.ProjInfo.Index;
                        rootMapNode.Nodes.Add(mapNode);
                        rootMapNode.Expand();

                        // Of the three registration methods, only this one calls
                        // UpdateScheduleTreeImage.
                        UpdateScheduleTreeImage(node);
                    }
                    else
                    {
                        TreeNodeEx node = new TreeNodeEx(frmPropertyProj.ProjInfo.Name);
                        node.ToolTipText = node.Text;
                        node.ImageIndex = imageIndex;
                        node.SelectedImageIndex = imageIndex;
                        node.Tag = frmPropertyProj.ProjInfo.Index;

                        // This branch runs only when a group node was selected, so selectedNode is
                        // non-null here.
                        if (selectedNode != null)
                        {
                            selectedNode.Nodes.Add(node);
                        }
                        ChangeParentGroupTreeImageMoveNode(node);
                        if (selectedNode != null)
                        {
                            selectedNode.Expand();
                        }

                        TreeNodeEx mapNode = new TreeNodeEx(frmPropertyProj.ProjInfo.Name);
                        mapNode.ToolTipText = node.Text;
                        mapNode.ImageIndex = imageIndex;
                        mapNode.SelectedImageIndex = imageIndex;
                        mapNode.Tag = frmPropertyProj.ProjInfo.Index;

                        // When no map node is selected, the map node is built but not attached, so
                        // the projector appears only in the main tree.
                        if (selectedMapNode != null)
                        {
                            selectedMapNode.Nodes.Add(mapNode);
                        }
                        if (selectedMapNode != null)
                        {
                            selectedMapNode.Expand();
                        }

                        UpdateScheduleTreeImage(node);
                    }

                    // Clearing the selection first makes the reassignment a real change even when
                    // it is the same node. The tree is then re-sorted with the new node in place.
                    treeView_Main.SelectedNode = null;
                    treeView_Main.SelectedNode = selectedNode;
                    SortTreeView_Main(treeView_Main);

                    // The map tree gets the same reselect-and-sort steps; SortTreeView_Main is
                    // used for both trees.
                    treeView_Map.SelectedNode = null;
                    treeView_Map.SelectedNode = selectedMapNode;
                    SortTreeView_Main(treeView_Map);

                    // After registration, the remote projector list is searched for the new device
                    // so that its camera and link-box target IDs can be copied onto ProjInfo.
                    List<ProjectorListInfo> projectorList;
                    PJAWDatabaseSender.GetProjectorList(out projectorList);

                    foreach (ProjectorListInfo projectorItem in projectorList)
                    {
                        bool equalsChecker = false;

                        if (!string.IsNullOrEmpty(frmPropertyProj.ProjInfo.EWSDeviceID))
                        {
                            if (frmPropertyProj.ProjInfo.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
                            {
                                equalsChecker = (projectorItem.DeviceId.ToString() == frmPropertyProj.ProjInfo.EWSDeviceID);
                            }
                            else
                            {
                                equalsChecker = (projectorItem.IpAddress == frmPropertyProj.ProjInfo.IPAddressStr);
                            }
                        }
                        else
                        {
                            equalsChecker = (projectorItem.IpAddress == frmPropertyProj.ProjInfo.IPAddressStr);
                        }

                        // The search stops at the first match. If the detailed record comes back
                        // null, no target IDs are copied.
                        if (equalsChecker)
                        {
                            RemoteProjectorInfo projMapInfo;
                            PJAWDatabaseSender.GetProjector(projectorItem.DeviceId, out projMapInfo);

                            if (projMapInfo == null)
                            {
                                break;
                            }

                            // These assignments change the ProjInfo object the dialog returned;
                            // nothing later in this method reads them.
                            frmPropertyProj.ProjInfo.NetworkCameraTargetID = projMapInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                            frmPropertyProj.ProjInfo.DigitalLinkBoxTargetID = projMapInfo.AroundDeviceInfo.DigitalLinkSwitcherInfo.TargetId;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 新規登録(ファイル)
        /// </summary>
        /// <param name="treeView_Main"></param>
        /// <param name="selectedNode"></param>
        /// <param name="treeView_Map"></param>
        /// <param name="selectedMapNode"></param>
        /// <param name="ewsRegistInfo"></param>
        /// <param name="ewsMaxNum"></param>
        public void CreateNewProjectorAuto(TreeViewEx treeView_Main, TreeNode selectedNode, TreeViewEx treeView_Map, TreeNode selectedMapNode, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            // Same 2048 cap as CreateNewProjector, checked against the count before the dialog
            // opens.
            if (_brirorenDataControl.ProjectorInfo.ProjectorList.Count >= 2048)
            {
                IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ProjectorCountMax"), 2048), BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (BRIROREN.Property.FrmPropertyAutoRegistration frmPropertyAutoRegistration = new BRIROREN.Property.FrmPropertyAutoRegistration())
            {
                // Stays Cancel unless the dialog reports otherwise; only OK leads to tree updates.
                DialogResult res = DialogResult.Cancel;

                RemoteTreeNode projectorTree;
                PJAWDatabaseSender.GetProjectorTree(out projectorTree);

                string parentProjectorIndex = GroupRootIndex;
                if (selectedNode != null)
                {
                    string sep = CheckSeparator(treeView_Main.SelectedNode.FullPath);

                    // ツリー上のパスの区切り文字の初期値は、スペースが指定されているため、'\'を設定する。
                    treeView_Main.PathSeparator = sep;

                    // 選択されている内容の各ノードで分解する。
                    string[] arr = treeView_Main.SelectedNode.FullPath.Split(sep.ToCharArray());
                    int len = arr.Length;
                    int i = 1;

                    // 投写器一覧から選択されている状態で親グループを決定する。
                    if (ClsBRIRORENMisc.GetTreeKind((string)selectedNode.Tag) == EnuTreeKind.GROUP || ClsBRIRORENMisc.GetTreeKind((string)selectedNode.Tag) == EnuTreeKind.GROUP_ROOT)
                    {
                        parentProjectorIndex = (string)selectedNode.Tag;

                        if (parentProjectorIndex != GroupRootIndex)
                        {
                            // This method resolves the remote parent only by walking group names
                            // and has no EWS group ID lookup, so ParentID is set only when every
                            // segment of the selected path after the root matches a remote group
                            // name.
                            bool goNextTree = false;

                            List<RemoteTreeNode> treeNodeList = projectorTree.Sub_node;
                            List<RemoteTreeNode> levelList = null;
                            // Same stopping rule as in CreateNewProjector: a level with no
                            // matching group leaves treeNodeList equal to levelList and ends the
                            // loop.
                            while (treeNodeList.Count > 0 && treeNodeList != levelList)
                            {
                                levelList = treeNodeList;
                                for (int j = 0; j < treeNodeList.Count; j++)
                                {
                                    if (treeNodeList[j].IsGroup)
                                    {
                                        if (treeNodeList[j].Name == arr[i])
                                        {
                                            if ((i + 1) == len)
                                            {
                                                ewsRegistInfo.ParentID = treeNodeList[j].Id;
                                                goNextTree = true;
                                                break;
                                            }
                                            else
                                            {
                                                i++;
                                                treeNodeList = treeNodeList[j].Sub_node;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (goNextTree)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Selecting the group root assigns the same fixed remote parent ID as
                            // in CreateNewProjector.
                            ewsRegistInfo.ParentID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
                        }
                    }
                }

                // No PropertyMode is set on this dialog, unlike the single-projector form.
                frmPropertyAutoRegistration.ParentIndex = parentProjectorIndex;
                frmPropertyAutoRegistration.AddProjErrInfo = new BRIROREN.Property.FrmPropertyAutoRegistration.AddProjErrInfoInvoke(AddProjErrorInfo);
                frmPropertyAutoRegistration.SetEWSInfo(ewsRegistInfo);
                frmPropertyAutoRegistration.SetEWSRegistMaxNumber(ewsMaxNum);

                res = frmPropertyAutoRegistration.ShowDialog();

                if (DialogResult.OK == res)
                {
                    // Each projector the dialog reports gets its own main node and map node. With
                    // three entries under a selected group, three nodes are added under
                    // selectedNode and three under selectedMapNode.
                    foreach (ClsProjectorInfo projInfo in frmPropertyAutoRegistration.GetAutoRegistInfo())
                    {
                        int imageIndex = GetProjectorImageIndex(projInfo);

                        if (parentProjectorIndex == GroupRootIndex)
                        {
                            TreeNodeEx rootNode = ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Main);
                            TreeNodeEx node = new TreeNodeEx(projInfo.Name);
                            node.ToolTipText = node.Text;
                            node.ImageIndex = imageIndex;
                            node.SelectedImageIndex = imageIndex;
                            node.Tag = projInfo.Index;
                            rootNode.Nodes.Add(node);
                            ChangeParentGroupTreeImageMoveNode(node);
                            rootNode.Expand();

                            TreeNodeEx rootMapNode = ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Map);
                            // The map root is checked for null here, so a map tree without a group
                            // root just skips the map node.
                            if (rootMapNode != null)
                            {
                                TreeNodeEx mapNode = new TreeNodeEx(projInfo.Name);
                                mapNode.ToolTipText = node.Text;
                                mapNode.ImageIndex = imageIndex;
                                mapNode.SelectedImageIndex = imageIndex;
                                mapNode.Tag = projInfo.Index;
                                rootMapNode.Nodes.Add(mapNode);
                                rootMapNode.Expand();
                            }
                        }
                        else
                        {
                            TreeNodeEx node = new TreeNodeEx(projInfo.Name);
                            node.ToolTipText = node.Text;
                            node.ImageIndex = imageIndex;
                            node.SelectedImageIndex = imageIndex;
                            node.Tag = projInfo.Index;
                            if (selectedNode != null)
                            {
                                selectedNode.Nodes.Add(node);
                            }
                            ChangeParentGroupTreeImageMoveNode(node);
                            if (selectedNode != null)
                            {
                                selectedNode.Expand();
                            }

                            TreeNodeEx mapNode = new TreeNodeEx(projInfo.Name);
                            mapNode.ToolTipText = node.Text;
                            mapNode.ImageIndex = imageIndex;
                            mapNode.SelectedImageIndex = imageIndex;
                            mapNode.Tag = projInfo.Index;
                            if (selectedMapNode != null)
                            {
                                selectedMapNode.Nodes.Add(mapNode);
                            }
                            if (selectedMapNode != null)
                            {
                                selectedMapNode.Expand();
                            }
                        }
                    }

                    // The selection reset and the sorting run once, after all nodes are added, not
                    // once per projector.
                    treeView_Main.SelectedNode = null;
                    treeView_Main.SelectedNode = selectedNode;
                    SortTreeView_Main(treeView_Main);

                    treeView_Map.SelectedNode = null;
                    treeView_Map.SelectedNode = selectedMapNode;
                    SortTreeView_Main(treeView_Map);
                }
            }
        }

        /// <summary>
        /// CreateNewProjectorFile
        /// </summary>
        /// <param name="treeView_Main"></param>
        /// <param name="selectedNode"></param>
        /// <param name="treeView_Map"></param>
        /// <param name="selectedMapNode"></param>
        /// <param name="ewsRegistInfo"></param>
        /// <param name="ewsMaxNum"></param>
        public void CreateNewProjectorFile(TreeViewEx treeView_Main, TreeNode selectedNode, TreeViewEx treeView_Map, TreeNode selectedMapNode, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            // Same 2048 cap, checked before the file is chosen.
            if (_brirorenDataControl.ProjectorInfo.ProjectorList.Count >= 2048)
            {
                IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ProjectorCountMax"), 2048), BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MakeTreeViewMap(treeView_Map);

            // A registration file is chosen before the dialog opens, and cancelling the file
            // dialog returns with no tree or dialog changes. The Personal folder is the starting
            // folder, and initalText is overwritten by the dialog's out value.
            string titleText = BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyFileRegistration.FileDialogCaption");
            string initalText = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filterText = createRegistFileFilter();
            string fileName = string.Empty;
            if (!DialogFunctions.SelectFile(titleText, initalText, filterText, out fileName, out initalText))
            {
                return;
            }

            using (BRIROREN.Property.FrmPropertyFileRegistration frmPropertyFileRegistration = new BRIROREN.Property.FrmPropertyFileRegistration())
            {
                DialogResult res = DialogResult.Cancel;

                RemoteTreeNode projectorTree;
                PJAWDatabaseSender.GetProjectorTree(out projectorTree);

                string parentProjectorIndex = GroupRootIndex;
                if (selectedNode != null)
                {
                    string sep = CheckSeparator(treeView_Main.SelectedNode.FullPath);

                    // ツリー上のパスの区切り文字の初期値は、スペースが指定されているため、'\'を設定する。
                    treeView_Main.PathSeparator = sep;

                    // 選択されている内容の各ノードで分解する。
                    string[] arr = treeView_Main.SelectedNode.FullPath.Split(sep.ToCharArray());
                    int len = arr.Length;
                    int i = 1;

                    // 投写器一覧から選択されている状態で親グループを決定する。
                    if (ClsBRIRORENMisc.GetTreeKind((string)selectedNode.Tag) == EnuTreeKind.GROUP || ClsBRIRORENMisc.GetTreeKind((string)selectedNode.Tag) == EnuTreeKind.GROUP_ROOT)
                    {
                        parentProjectorIndex = (string)selectedNode.Tag;

                        if (parentProjectorIndex != GroupRootIndex)
                        {
                            // As in CreateNewProjectorAuto, the parent is resolved only by the
                            // name walk below.
                            bool goNextTree = false;

                            List<RemoteTreeNode> treeNodeList = projectorTree.Sub_node;
                            List<RemoteTreeNode> levelList = null;
                            while (treeNodeList.Count > 0 && treeNodeList != levelList)
                            {
                                levelList = treeNodeList;
                                for (int j = 0; j < treeNodeList.Count; j++)
                                {
                                    if (treeNodeList[j].IsGroup)
                                    {
                                        if (treeNodeList[j].Name == arr[i])
                                        {
                                            if ((i + 1) == len)
                                            {
                                                ewsRegistInfo.ParentID = treeNodeList[j].Id;
                                                goNextTree = true;
                                                break;
                                            }
                                            else
                                            {
                                                i++;
                                                treeNodeList = treeNodeList[j].Sub_node;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (goNextTree)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Selecting the group root assigns the same fixed remote parent ID as
                            // the other registration methods.
                            ewsRegistInfo.ParentID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");
                        }
                    }
                }

                frmPropertyFileRegistration.ParentIndex = parentProjectorIndex;
                // The chosen file path goes to the dialog along with the parent index and EWS
                // data. Unlike the other two dialogs, no error callback is attached.
                frmPropertyFileRegistration.SetFilePath(fileName);
                frmPropertyFileRegistration.SetEWSInfo(ewsRegistInfo);
                frmPropertyFileRegistration.SetEWSRegistMaxNumber(ewsMaxNum);

                res = frmPropertyFileRegistration.ShowDialog();

                if (DialogResult.OK == res)
                {
                    // Each DeviceFileInfo carries a ProjInfo, and its name, index and image index
                    // decide the new nodes, the same way as in CreateNewProjectorAuto.
                    foreach (DeviceFileInfo deviceFileInfo in frmPropertyFileRegistration.GetDeviceFileInfo())
                    {
                        int imageIndex = GetProjectorImageIndex(deviceFileInfo.ProjInfo);

                        if (parentProjectorIndex == GroupRootIndex)
                        {
                            TreeNodeEx rootNode = ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Main);
                            TreeNodeEx node = new TreeNodeEx(deviceFileInfo.ProjInfo.Name);
                            node.ToolTipText = node.Text;
                            node.ImageIndex = imageIndex;
                            node.SelectedImageIndex = imageIndex;
                            node.Tag = deviceFileInfo.ProjInfo.Index;
                            rootNode.Nodes.Add(node);
                            ChangeParentGroupTreeImageMoveNode(node);
                            rootNode.Expand();

                            TreeNodeEx rootMapNode = ClsBRIRORENMisc.GetRootNode(GroupRootIndex, treeView_Map);
                            TreeNodeEx mapNode = new TreeNodeEx(deviceFileInfo.ProjInfo.Name);
                            mapNode.ToolTipText = node.Text;
                            mapNode.ImageIndex = imageIndex;
                            mapNode.SelectedImageIndex = imageIndex;
                            mapNode.Tag = deviceFileInfo.ProjInfo.Index;
                            rootMapNode.Nodes.Add(mapNode);
                            rootMapNode.Expand();
                        }
                        else
                        {
                            TreeNodeEx node = new TreeNodeEx(deviceFileInfo.ProjInfo.Name);
                            node.ToolTipText = node.Text;
                            node.ImageIndex = imageIndex;
                            node.SelectedImageIndex = imageIndex;
                            node.Tag = deviceFileInfo.ProjInfo.Index;
                            if (selectedNode != null)
                            {
                                selectedNode.Nodes.Add(node);
                            }
                            ChangeParentGroupTreeImageMoveNode(node);
                            if (selectedNode != null)
                            {
                                selectedNode.Expand();
                            }

                            TreeNodeEx mapNode = new TreeNodeEx(deviceFileInfo.ProjInfo.Name);
                            mapNode.ToolTipText = node.Text;
                            mapNode.ImageIndex = imageIndex;
                            mapNode.SelectedImageIndex = imageIndex;
                            mapNode.Tag = deviceFileInfo.ProjInfo.Index;
                            if (selectedMapNode != null)
                            {
                                selectedMapNode.Nodes.Add(mapNode);
                            }
                            if (selectedMapNode != null)
                            {
                                selectedMapNode.Expand();
                            }
                        }
                    }

                    // As in the other registration methods, both trees are reselected and sorted
                    // once after every entry from the file has been added.
                    treeView_Main.SelectedNode = null;
                    treeView_Main.SelectedNode = selectedNode;
                    SortTreeView_Main(treeView_Main);

                    treeView_Map.SelectedNode = null;
                    treeView_Map.SelectedNode = selectedMapNode;
                    SortTreeView_Main(treeView_Map);
                }
            }
        }

        #endregion
    }
}
