/*
 * Builds a network diagnosis for the projector groups held by the shared data control and draws it
 * as a left-to-right tree of icons joined by coloured lines. Callers pass in traceroute entries,
 * PC network counters and CPU/memory usage through the setters before the form loads, or through
 * SetDiagLogInfo, which also rebuilds the diagnosis at once. On Load, CreateRegistoredInfo
 * averages projector response times, turns the groups into analysis groups, folds traceroute hops
 * into them through CheckRouteInfo, and walks the hierarchy into _lstNetworkDiagInfo, using the
 * Check* methods for status. It then converts that list into _lstNetworkDiagJson and writes it to
 * a JSON file. DrawNetworkImage and the icon mouse handler both read the two result lists, so they
 * must run after the build.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using BRIROREN.View;
using System.Linq;
using System.Xml;



namespace BRIROREN.Window
{
    /// <summary>
    /// ネットワーク構成図ウィンド
    /// </summary>
    public partial class NetworkTopologyForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Network Diag.json 
        /// </summary>
        private const string NETWORK_DIAG_JSON_FILE = "NetworkDiag.json";

        /// <summary>PJの仕様上の最大ネットワーク速度[Mbps]</summary>
        private const int PJ_NETWORK_SPEED = 100;

        /// <summary>実効値</summary>
        private const int EFFECTIVE_VALUE = 50;

        /// <summary>応答時間の閾値</summary>
        private const int REPRYTIME_THRESHOLD = 10;

        /// <summary>CPUパフォーマンス値の閾値</summary>
        private const int CPUPERFORM_THRESHOLD = 30;

        /// <summary>Resen率の閾値</summary>
        private const int RESENTRATIO_THRESHOLD = 100;

        /// <summary>破棄率の閾値</summary>
        private const int DISCARDEDRATIO_THRESHOLD = 200;

        /// <summary>Routeリスト</summary>
        List<TracertEntry> _lstRouteEntry = new List<TracertEntry>();

        /// <summary>Networkリスト</summary>
        List<NetworkDataInfo> _lstNetworkPCDataInfo = new List<NetworkDataInfo>();

        /// <summary>CPU、memory 使用率</summary>
        private int _cpuUsage = 0;
        /// <summary>
        /// Paired with _cpuUsage; both are read only by the CPU load formula in
        /// CheckEnvironmentInfo, which subtracts them from 100 and so treats them as percentages.
        /// </summary>
        private int _memoryUsage = 0;

        /// <summary>PCTデータ制御クラス</summary>
        private ClsBRIRORENDataControl _dataControl;

        /// <summary>入出力結果リスト</summary>
        List<NetworkDiagJson> _lstNetworkDiagJson = new List<NetworkDiagJson>();

        /// <summary>診断結果リスト</summary>
        List<NetworkDiagInfo> _lstNetworkDiagInfo = new List<NetworkDiagInfo>();

        NetworkConnectInfo _networkConnectInfo = new NetworkConnectInfo();

        string _ownerHostName = string.Empty;

        /// <summary>
        /// Static, so every instance of this form shares one tooltip; each Load replaces it with a
        /// new one. iconView_MouseMove shows it, so it must not be used before Load has run.
        /// </summary>
        private static System.Windows.Forms.ToolTip toolTip1 = null;

        /// <summary>
        /// Mouseポジション X
        /// </summary>
        private int _mousePos_X_Old = 0;

        /// <summary>
        /// Mouseポジション Y
        /// </summary>
        private int _mousePos_Y_Old = 0;


        ///<summary>
        /// Routeリスト設定
        /// </summary>
        public void SetRouteEntry(List<TracertEntry> list)
        {
            // Clearing first makes a repeated call replace the list rather than append to it.
            // Entries are added one by one, so later Add or Remove calls on the caller's list do
            // not change this one.
            _lstRouteEntry.Clear();
            foreach(TracertEntry info in list)
            {
                _lstRouteEntry.Add(info);
            }
        }

        ///<summary>
        ///　Networkリスト設定
        /// </summary>
        public void SetNetworkPCDataInfo(List<NetworkDataInfo> list)
        {
            // Same replace-by-copy as SetRouteEntry. CheckEnvironmentInfo reads these entries by
            // their NetworkInfo key.
            _lstNetworkPCDataInfo.Clear();
            foreach(NetworkDataInfo info in list)
            {
                _lstNetworkPCDataInfo.Add(info);
            }
        }

        /// <summary>
        /// CPUとメモリの使用率設定
        /// </summary>
        public void SetCPUInfo(int cpu, int memory)
        {
            // No range check is made here; values outside 0–100 flow straight into the CPU load
            // formula in CheckEnvironmentInfo.
            this._cpuUsage = cpu;
            this._memoryUsage = memory;
        }
        /// <summary>
        /// Restores a saved diagnosis: it replaces both input lists and the usage figures, then
        /// rebuilds the result lists right away. It does not redraw; only DrawNetworkImage places
        /// icons and lines.
        /// </summary>
        public void SetDiagLogInfo(NetworkDiagLogInfo logInfo)
        {
            _lstNetworkPCDataInfo.Clear();
            foreach (NetworkDataInfo info in logInfo.LstNetworkDiagInfo)
            {
                _lstNetworkPCDataInfo.Add(info);
            }

            _lstRouteEntry.Clear();
            foreach (TracertEntry info in logInfo.LstRouteEntry)
            {
                _lstRouteEntry.Add(info);
            }

            // Usage figures are taken from the log rather than left at their current values, so
            // the CPU load check reproduces the logged state.
            _cpuUsage = logInfo.CpuUsage;
            _memoryUsage = logInfo.MemoryUsage;

            // Host名取得
            _ownerHostName = System.Net.Dns.GetHostName();

            // Rebuilds _lstNetworkDiagInfo and _lstNetworkDiagJson from the restored inputs and
            // rewrites the JSON file.
            CreateRegistoredInfo();

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NetworkTopologyForm()
        {
            // 初期化
            InitializeComponent();
            // CreateRegistoredInfo reads groups and projectors from this instance and returns
            // without doing anything when it is null.
            _dataControl = ClsBRIRORENDataControl.GetInstance();

            return;
        }

        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void NetworkTopologyForm_Load(object sender, EventArgs e)
        {
            //ToolTip作成
            toolTip1 = new ToolTip();

            // Set up the delays for the ToolTip. 
            toolTip1.InitialDelay = 500;
            // ToolTip delays are in milliseconds: 0.5 s before the first show, 1 s between shows,
            // and 5 s before it hides itself. iconView_MouseMove passes its own 3000 ms duration
            // to Show.
            toolTip1.ReshowDelay = 1000;
            toolTip1.AutoPopDelay = 5000;

            // Force the ToolTip text to be displayed whether or not the form is active. 
            toolTip1.ShowAlways = true;

            //吹き出し形式でToolTipを表示する
            toolTip1.IsBalloon = false;

            // フェードイン、フェードアウトを設定する
            toolTip1.UseFading = false;

            // 非表示にする
            toolTip1.Hide(this);

            // Host名取得
            _ownerHostName = System.Net.Dns.GetHostName();

            // Must run before DrawNetworkImage, which only reads the diagnosis and JSON lists this
            // call fills.
            CreateRegistoredInfo();

            // Icons are laid out against the picture box's current size, which at Load comes from
            // the designer layout.
            DrawNetworkImage();
            return;
        }

        /// <summary>
        /// 診断リスト作成
        /// </summary>
        private void CreateRegistoredInfo()
        {
            // Without the data control there are no groups or projectors, so both result lists
            // keep their previous contents.
            if(_dataControl == null)
            {
                return;
            }

            // プロジェクタAPI応答時間の保管
            for (int projIndex = 0; projIndex < _dataControl.ProjectorInfo.ProjectorList.Count; projIndex++)
            {
                // For each projector, up to three command slots (indices 0–2) are read. At each
                // index the NTControl response is used if present; otherwise the PJLink response
                // is used. Zero response times are left out of the average. Example: 120, 0 and 80
                // give a total of 200 over 2 commands, an average of 100.
                ClsProjectorInfo proj = _dataControl.ProjectorInfo.ProjectorList[projIndex];
                long totalWaitTime = 0, avarageWaitTime = 0;
                int numOfSubmittedCommand = 0, index;
                DateTime updateTime = DateTime.MinValue;
                CommandResponse cmndResponse;
                // updateTime comes only from index 0, and only when that slot has a non-zero
                // response time; otherwise it stays DateTime.MinValue.
                for (index = 0; index < 3; index++)
                {
                    cmndResponse = proj.GetNTControlCommandResponse(index);

                    if (cmndResponse != null)
                    {
                        if (cmndResponse.ResponseTime != 0)
                        {
                            totalWaitTime += cmndResponse.ResponseTime;
                            numOfSubmittedCommand++;
                            if (index == 0)
                            {
                                updateTime = cmndResponse.UpdateTime;
                            }
                        }
                    }
                    else 
                    { 
                        cmndResponse = proj.GetPJLinkCommandResponse(index);

                        if (cmndResponse == null)
                        {
                            // Once neither protocol has a response at this index, later indices
                            // are not examined, so a gap ends the scan.
                            break;
                        }

                        if (cmndResponse.ResponseTime != 0)
                        {
                            totalWaitTime += cmndResponse.ResponseTime;
                            numOfSubmittedCommand++;
                            if (index == 0)
                            {
                                updateTime = cmndResponse.UpdateTime;
                            }
                        }
                    }
                }

                avarageWaitTime = 0;
                if (numOfSubmittedCommand != 0)
                {
                    // Integer division truncates: 250 over 3 commands gives 83. With no counted
                    // commands the average stays 0.
                    avarageWaitTime = totalWaitTime / numOfSubmittedCommand;
                }

                // Stores the averaged time on the projector. The group loop below reads it back
                // through GetAverageResponseTime(INFO1), so this step must come first.
                proj.SetAverageResponseTime(updateTime, avarageWaitTime);
            }

            // Collects one analysis group per entry in GroupList, in GroupList order.
            // CheckRouteInfo may later rename entries or insert extra ones.
            List<ClsNetworkAnalysisGroupInfo> lstNetworkGroupInfo = new List<ClsNetworkAnalysisGroupInfo>();
            // Groups with an empty EwsGroupId are given this id, and the diagnosis build treats
            // any group carrying it as a root node at level 0.
            string rootID = Guid.Empty.ToString();

            for (int networkGroupIndex = 0;networkGroupIndex < _dataControl.ProjectorInfo.GroupList.Count;networkGroupIndex++)
            {
                //グループリスト作成
                ClsGroupInfo groupInfoData = _dataControl.ProjectorInfo.GroupList[networkGroupIndex];
                List<ClsProjectorInfo> lstProjInfoData = new List<ClsProjectorInfo>();
                List<ClsProjectorInfo> lstAllProjInfoData = new List<ClsProjectorInfo>();
                int responseCurrentTime;
                int responseTotalTime;
                int sumResponseCurrentTime = 0;
                int cntCurrentProj = 0;
                int sumResponseTotalTime = 0;
                int cntTotalProj = 0;

                for (int projInfoIndex = 0; projInfoIndex < _dataControl.ProjectorInfo.ProjectorList.Count; projInfoIndex++)
                {
                    ClsProjectorInfo projData = _dataControl.ProjectorInfo.ProjectorList[projInfoIndex];
                    // Direct members are the projectors whose ParentGroupIndex equals this group's
                    // Index. They feed ResponseTimeCurrent and become the group's
                    // CurrentLstProjectorInfo.
                    if (groupInfoData.Index == projData.ParentGroupIndex)
                    {
                        lstProjInfoData.Add(projData);
                    }
                }
                // The list returned for this group index feeds ResponseTimeTotal and
                // TotalLstProjectorInfo.
                lstAllProjInfoData = _dataControl.ProjectorInfo.GetProjListByGroup(groupInfoData.Index);
                responseCurrentTime = 0;
                responseTotalTime = 0;
                sumResponseCurrentTime = 0;
                cntCurrentProj = 0;
                sumResponseTotalTime = 0;
                cntTotalProj = 0;

                for (int lstProjIndex = 0; lstProjIndex < lstProjInfoData.Count; lstProjIndex++)
                {
                    CommandResponse projResponse;
                    projResponse = lstProjInfoData[lstProjIndex].GetAverageResponseTime((int)EnuAPIType.INFO1);
                    // Projectors whose stored average is 0 are skipped, so they neither add time
                    // nor raise the count.
                    if (projResponse.ResponseTime != 0)
                    {
                        sumResponseCurrentTime += (int)projResponse.ResponseTime;
                        cntCurrentProj++;
                    }
                }

                // With no non-zero times, the sum is also 0, so the current response time becomes
                // 0 rather than dividing by zero. Example: 100, 0 and 60 give 160 over 2, which is
                // 80.
                if (cntCurrentProj == 0)
                {
                    responseCurrentTime = sumResponseCurrentTime;
                }
                else 
                { 
                    responseCurrentTime = sumResponseCurrentTime / cntCurrentProj;
                }

                sumResponseCurrentTime = 0;
                cntCurrentProj = 0;

                // Same averaging as above, but over the full list fetched for the group index.
                for (int lstProjIndex = 0; lstProjIndex < lstAllProjInfoData.Count; lstProjIndex++)
                {
                    CommandResponse projResponse;
                    projResponse = lstAllProjInfoData[lstProjIndex].GetAverageResponseTime((int)EnuAPIType.INFO1);
                    if (projResponse.ResponseTime != 0)
                    {
                        sumResponseTotalTime += (int)projResponse.ResponseTime;
                        cntTotalProj++;
                    }
                }

                if (cntTotalProj == 0)
                {
                    responseTotalTime = sumResponseTotalTime;
                }
                else
                {
                    responseTotalTime = sumResponseTotalTime / cntTotalProj;
                }

                ClsNetworkAnalysisGroupInfo groupInfo = new ClsNetworkAnalysisGroupInfo();
                groupInfo.Name = groupInfoData.Name;
                groupInfo.Index = groupInfoData.Index;

                // Only an exactly empty id is swapped for the root id; any other value is used as
                // the group's id as it stands.
                if (groupInfoData.EwsGroupId == string.Empty)
                {
                    groupInfo.EwsGuid = rootID;
                }
                else
                {
                    groupInfo.EwsGuid = groupInfoData.EwsGroupId;
                }

                // A group with no category is treated as a plain network group, so the JSON
                // conversion labels it Root or Hub.
                if (groupInfoData.CategoryStatus == (int)ClsGroupInfo.CATEGORY_STATUS.NONE)
                {
                    groupInfo.Category = (int)ClsGroupInfo.CATEGORY_STATUS.NETWORK;
                }
                else
                {
                    groupInfo.Category = groupInfoData.CategoryStatus;
                }

                // The analysis group holds references to these lists. CheckRouteInfo's Clear on
                // CurrentLstProjectorInfo therefore empties the same list object.
                groupInfo.CurrentLstProjectorInfo = lstProjInfoData;
                groupInfo.TotalLstProjectorInfo = lstAllProjInfoData;
                groupInfo.ResponseTimeCurrent = responseCurrentTime;
                groupInfo.ResponseTimeTotal = responseTotalTime;

                // Looks for the parent among groups already converted, which are only those
                // earlier in GroupList, so the parent's substituted root id is used when it
                // applies.
                for (int chkIndex = 0; chkIndex < lstNetworkGroupInfo.Count; chkIndex++)
                {
                    if (groupInfoData.ParentGroupIndex == lstNetworkGroupInfo[chkIndex].Index)
                    {
                        groupInfo.ParentEwsGuid = lstNetworkGroupInfo[chkIndex].EwsGuid;
                        groupInfo.ParentEwsName = lstNetworkGroupInfo[chkIndex].Name;
                        break;
                    }
                }

                // Fallback for a parent that appears later in GroupList: it takes that group's raw
                // EwsGroupId, which is not replaced by the root id even when empty.
                if(groupInfo.ParentEwsGuid == string.Empty)
                {
                    //グループリスト作成
                    for (int chkIndex = 0; chkIndex < _dataControl.ProjectorInfo.GroupList.Count; chkIndex++)
                    {
                        if (groupInfoData.ParentGroupIndex == _dataControl.ProjectorInfo.GroupList[chkIndex].Index)
                        {
                            groupInfo.ParentEwsGuid = _dataControl.ProjectorInfo.GroupList[chkIndex].EwsGroupId;
                            groupInfo.ParentEwsName = _dataControl.ProjectorInfo.GroupList[chkIndex].Name;
                            break;
                        }
                    }
                }

                // Groups are appended in GroupList order; the diagnosis walk only attaches groups
                // whose parent id matches a node already placed.
                lstNetworkGroupInfo.Add(groupInfo);
            }


            // Groups traceroute hops by host name and host IP together. Each hop's lstPJ holds the
            // destination addresses routed through it, and an address is kept under only one hop:
            // the last one processed.
            List<RouteGroupInfo> lstRouteGroup = new List<RouteGroupInfo>();

            for (int index = 0; index < _lstRouteEntry.Count; index++)
            {
                // Each TracertEntry is one hop (Hostname, HostIP, HopID) on the way to a
                // destination Address.
                TracertEntry Route = _lstRouteEntry[index];
                RouteGroupInfo RouteGroupData = new RouteGroupInfo();
                RouteGroupData.lstPJ = new List<string>();
                bool fSame = false;
                int sameRouteIndex = 0;

                
                // Both the host name and the IP must match for two entries to count as the same
                // hop.
                for (int chkRouteIndex = 0; chkRouteIndex < lstRouteGroup.Count; chkRouteIndex++)
                {
                    if (Route.Hostname == lstRouteGroup[chkRouteIndex].HostName)
                    {
                        if (Route.HostIP == lstRouteGroup[chkRouteIndex].HostIP)
                        {
                            fSame = true;
                            sameRouteIndex = chkRouteIndex;
                            break;
                        }
                    }
                }

                // Known hop: the destination is removed from every group that lists it, and then
                // appended to this hop. It therefore moves to the later hop in list order.
                if (fSame)
                {

                    // Within each group only the first matching address is removed. The matching
                    // hop's own group is included, so the address is not listed twice there.
                    for (int chkGroupIndex = 0; chkGroupIndex < lstRouteGroup.Count; chkGroupIndex++)
                    {
                        bool fPJ = false;
                        int pjIndex = 0;
                        int pjRouteGroupIndex = 0;
                        for (int chkRouteIndex = 0; chkRouteIndex < lstRouteGroup[chkGroupIndex].lstPJ.Count; chkRouteIndex++)
                        {
                            //既に同じPJが登録されていれば上位経路の情報で更新
                            if (Route.Address == lstRouteGroup[chkGroupIndex].lstPJ[chkRouteIndex])
                            {
                                fPJ = true;
                                pjIndex = chkGroupIndex;
                                pjRouteGroupIndex = chkRouteIndex;
                                break;
                            }
                        }
                        if (fPJ)
                        {
                            lstRouteGroup[pjIndex].lstPJ.RemoveAt(pjRouteGroupIndex);
                        }
                    }
                    // Appended after the removals, so the address ends up exactly once, under this
                    // hop.
                    lstRouteGroup[sameRouteIndex].lstPJ.Add(Route.Address);
                }
                else
                {

                    // New hop: it starts with this destination as its only address.
                    RouteGroupData.HostName = Route.Hostname;
                    RouteGroupData.HostIP = Route.HostIP;
                    RouteGroupData.lstPJ.Add(Route.Address);

                    //TracertのHopIDが2以上であれば親が居る
                    if (Route.HopID > 1)
                    {
                        // The parent is taken from the first entry in the whole list with the same
                        // destination address. Example: with destination .10 reached via A (hop 1)
                        // then B (hop 2), B's parent becomes A, and .10 moves from A's list to
                        // B's.
                        for (int chkIndex = 0; chkIndex < _lstRouteEntry.Count; chkIndex++)
                        {
                            // The new group is not yet in lstRouteGroup, so the removal below only
                            // affects existing groups and leaves its own address in place.
                            if (_lstRouteEntry[chkIndex].Address == Route.Address)
                            {
                                RouteGroupData.ParentHostName = _lstRouteEntry[chkIndex].Hostname;
                                RouteGroupData.ParentHostIP = _lstRouteEntry[chkIndex].HostIP;

                                //既に同じPJの登録があれば消しておく
                                for (int chkGroupIndex = 0;chkGroupIndex < lstRouteGroup.Count;chkGroupIndex++)
                                {
                                    bool fPJ = false;
                                    int pjIndex = 0;
                                    int pjRouteGroupIndex = 0;
                                    for (int chkRouteIndex = 0; chkRouteIndex < lstRouteGroup[chkGroupIndex].lstPJ.Count; chkRouteIndex++)
                                    {
                                        
                                        if (Route.Address == lstRouteGroup[chkGroupIndex].lstPJ[chkRouteIndex])
                                        {
                                            fPJ = true;
                                            pjIndex = chkGroupIndex;
                                            pjRouteGroupIndex = chkRouteIndex;
                                            break;
                                        }
                                    }
                                    if (fPJ)
                                    {
                                        lstRouteGroup[pjIndex].lstPJ.RemoveAt(pjRouteGroupIndex);
                                    }
                                }
                                // Only the first entry with this address is used as the parent.
                                break;
                            }
                        }
                    }
                    else
                    {
                        // First-hop entries have no parent host.
                        RouteGroupData.ParentHostIP = String.Empty;
                        RouteGroupData.ParentHostName = String.Empty;
                    }
                    // Added only in the new-hop branch; a known hop reuses its existing entry.
                    lstRouteGroup.Add(RouteGroupData);
                }
            }

            // 通信会社提供のルータを中継する通信経路情報を作成  
            CheckRouteInfo(lstNetworkGroupInfo, lstRouteGroup);


            // CheckRouteInfo has just renamed or inserted groups, so the walk below sees the
            // route-adjusted list. The old results are cleared so a rebuild does not stack on
            // them.
            _lstNetworkDiagInfo.Clear();


            // Builds the diagnosis tree breadth-first. Each root group (id equal to rootID) is
            // added at level 0. A non-root group triggers a walk over the growing list that
            // appends child groups and projectors one level below their parent. If a non-root
            // group comes before any root in the list, there is nothing to walk yet and nothing is
            // added for it.
            for(int groupIndex = 0; groupIndex < lstNetworkGroupInfo.Count; groupIndex++)
            {
                NetworkDiagInfo info = new NetworkDiagInfo();
                ClsNetworkAnalysisGroupInfo target = lstNetworkGroupInfo[groupIndex];
                List<NetworkDiagInfo> lstWorkInfo = new List<NetworkDiagInfo>();

                //Rootの場合は登録
                if (target.EwsGuid == rootID)
                {
                    // Device and line status are worked out per group. Groups marked "Dummy" and
                    // the special index come back normal.
                    NetworkDetailDiagInfo DetailInfo_Device = CheckDeviceStatus(target);
                    NetworkDetailDiagInfo DetailInfo_Line = CheckLineStatus(target);

                    info.MyID = target.EwsGuid;
                    info.MyName = target.Name;
                    info.Category = target.Category;
                    info.DeviceStatus = DetailInfo_Device.Status;
                    info.DetailsDeviceMessage = DetailInfo_Device.Message;
                    info.LineStatus = DetailInfo_Line.Status;
                    info.DetailsLineMessage = DetailInfo_Line.Message;
                    info.TotalLstProjectorInfo = target.TotalLstProjectorInfo;
                    info.CurrentLstProjectorInfo = target.CurrentLstProjectorInfo;
                    info.ParentID = "---";
                    info.ParentName = "---";
                    info.Level = 0;

                    lstWorkInfo.Add(info);
                    // lstWorkInfo holds just this root, so it is added once.
                    for (int loopIndex = 0; loopIndex < lstWorkInfo.Count; loopIndex++)
                    {
                        _lstNetworkDiagInfo.Add(info);
                    }

                }
                else
                {
                    // Non-root groups are not added directly; they are reached as children of
                    // nodes already in the list.
                    lstWorkInfo.Clear();
                    // Items are appended to _lstNetworkDiagInfo during this loop and the bound is
                    // re-read each pass, so newly added children are visited later in the same
                    // loop. This gives breadth-first order: all level 1 entries, then level 2, and
                    // so on.
                    for (int levelIndex = 0; levelIndex < _lstNetworkDiagInfo.Count; levelIndex++)
                    {
                        //GroupInfoからProjectorInfoを作成
                        for (int groupInfoIndex = 0; groupInfoIndex < lstNetworkGroupInfo.Count; groupInfoIndex++)
                        {  
                            NetworkDiagInfo info2 = new NetworkDiagInfo();

                            //すでに診断結果リストに存在するか確認
                            bool fSame = false;
                            // A group already placed is skipped, so it appears only once even if
                            // several nodes would match it.
                            for (int diagIndex = 0; diagIndex < _lstNetworkDiagInfo.Count; diagIndex++)
                            {
                                if (_lstNetworkDiagInfo[diagIndex].MyID == lstNetworkGroupInfo[groupInfoIndex].EwsGuid)
                                {
                                    fSame = true;
                                    break;
                                }
                            }

                            if (fSame)
                            {
                                continue;
                            }

                            //入力されたLevel分CheckListと親名称が一致するものの調査を行う
                            if (_lstNetworkDiagInfo[levelIndex].MyID == lstNetworkGroupInfo[groupInfoIndex].ParentEwsGuid)
                            {
                                // A group becomes a child of the current node when its
                                // ParentEwsGuid equals the node's id. Its level is one more than
                                // the node's.
                                NetworkDetailDiagInfo DetailInfo_Device = CheckDeviceStatus(lstNetworkGroupInfo[groupInfoIndex]);
                                NetworkDetailDiagInfo DetailInfo_Line = CheckLineStatus(lstNetworkGroupInfo[groupInfoIndex]);

                                info2.MyID = lstNetworkGroupInfo[groupInfoIndex].EwsGuid;
                                info2.MyName = lstNetworkGroupInfo[groupInfoIndex].Name;
                                info2.Category = lstNetworkGroupInfo[groupInfoIndex].Category;
                                info2.DeviceStatus = DetailInfo_Device.Status;
                                info2.DetailsDeviceMessage = DetailInfo_Device.Message;
                                info2.LineStatus = DetailInfo_Line.Status;
                                info2.DetailsLineMessage = DetailInfo_Line.Message;
                                info2.TotalLstProjectorInfo = lstNetworkGroupInfo[groupInfoIndex].TotalLstProjectorInfo;
                                info2.CurrentLstProjectorInfo = lstNetworkGroupInfo[groupInfoIndex].CurrentLstProjectorInfo;
                                info2.ParentID = lstNetworkGroupInfo[groupInfoIndex].ParentEwsGuid;
                                info2.ParentName = lstNetworkGroupInfo[groupInfoIndex].ParentEwsName;
                                // Example: a root at level 0 gives its child hubs level 1, and
                                // their projectors level 2.
                                info2.Level = _lstNetworkDiagInfo[levelIndex].Level + 1;
                                lstWorkInfo.Add(info2);
                            }
                        }
                        
                        //GroupInfoから登録されているProjctorを作成
                        for (int projIndex = 0;projIndex < _lstNetworkDiagInfo[levelIndex].CurrentLstProjectorInfo.Count;projIndex++)
                        {
                            // Each projector directly in the node's current list becomes a leaf
                            // whose id is its EWS device id. The empty child lists keep later code
                            // from walking further below it.
                            NetworkDiagInfo info3 = new NetworkDiagInfo();
                            ClsProjectorInfo projInfo = _lstNetworkDiagInfo[levelIndex].CurrentLstProjectorInfo[projIndex];

                            info3.MyID = projInfo.EWSDeviceID;
                            info3.MyName = projInfo.Name;
                            info3.Category = projInfo.CategoryStatus;
                            info3.ParentID = _lstNetworkDiagInfo[levelIndex].MyID;
                            info3.ParentName = _lstNetworkDiagInfo[levelIndex].MyName;
                            info3.CurrentLstProjectorInfo = new List<ClsProjectorInfo>();
                            info3.TotalLstProjectorInfo = new List<ClsProjectorInfo>();
                            info3.DetailsLineMessage = string.Empty;
                            info3.DetailsDeviceMessage = string.Empty;

                            // Device status follows the projector's error state: Error and
                            // NetworkError give an error, Warning gives a warning, and anything
                            // else is normal with an empty message.
                            if (projInfo.ErrorState == EnuErrorStates.Error || projInfo.ErrorState == EnuErrorStates.NetworkError)
                            {
                                info3.DeviceStatus = EnuNetworkDiagStatus.error;
                                info3.DetailsDeviceMessage = "Device information error.";
                            }
                            else if (projInfo.ErrorState == EnuErrorStates.Warning)
                            {
                                info3.DeviceStatus = EnuNetworkDiagStatus.warning;
                                info3.DetailsDeviceMessage = "Device Warning.";
                            }
                            else 
                            { 
                                info3.DeviceStatus = EnuNetworkDiagStatus.normal;
                            }

                            // A NO_INFO info status counts as a line error, the same as
                            // NETWORK_ERROR.
                            if(projInfo.ErrorState == EnuErrorStates.NetworkError
                                || projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR
                                || projInfo.InfoStatus == EnuInfoStatus.NO_INFO)
                            {
                                info3.LineStatus = EnuNetworkDiagStatus.error;
                            }
                            else
                            {
                                info3.LineStatus = EnuNetworkDiagStatus.normal;
                            }

                            info3.Level = _lstNetworkDiagInfo[levelIndex].Level + 1;
                            lstWorkInfo.Add(info3);
                        }

                        // The node's children are appended only after all of its groups and
                        // projectors have been gathered, so siblings stay together in the list.
                        for (int loopIndex = 0; loopIndex < lstWorkInfo.Count; loopIndex++)
                        {
                            _lstNetworkDiagInfo.Add(lstWorkInfo[loopIndex]);
                        }

                        lstWorkInfo.Clear();

                        //すでに全グループ数＋　全PJ数分の結果が入っていたら終了
                        if (_lstNetworkDiagInfo.Count >= (lstNetworkGroupInfo.Count + _dataControl.ProjectorInfo.ProjectorList.Count))
                        {
                            // Stops once the list holds as many entries as there are groups plus
                            // projectors.
                            break;
                        }
                    }
                    // The same bound also ends the outer group loop, so later non-root groups do
                    // not start another walk.
                    if (_lstNetworkDiagInfo.Count >= (lstNetworkGroupInfo.Count + _dataControl.ProjectorInfo.ProjectorList.Count))
                    {
                        break;
                    }
                }
            }


            // Converts each diagnosis node into a JSON entry in the same breadth-first order.
            // DrawNetworkImage and the tooltip work only from these entries.
            _lstNetworkDiagJson.Clear();
            // Counter for numbering hubs in list order: the first hub becomes "HUB:1", the next
            // "HUB:2".
            int hostIndex = 0;
            // Each pass scans the whole diagnosis list, so the conversion takes time proportional
            // to the square of the node count.
            for (int resultIndex = 0; resultIndex < _lstNetworkDiagInfo.Count; resultIndex++)
            {
                NetworkDiagJson result = new NetworkDiagJson();

                // Network-type groups are Root when they have no parent ("---"), otherwise Hub.
                // Other categories map to their device type, with "Other" as the fallback.
                if (_lstNetworkDiagInfo[resultIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.HUB_PROJECTOR
                   || _lstNetworkDiagInfo[resultIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.NETWORK)
                {
                    if (_lstNetworkDiagInfo[resultIndex].ParentID != "---")
                    {
                        result.Type = "Hub";
                    }
                    else
                    {
                        result.Type = "Root";
                    }
                }
                else if (_lstNetworkDiagInfo[resultIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.PJ)
                {
                    result.Type = "Projector";
                }
                else if (_lstNetworkDiagInfo[resultIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.FLNDISP)
                {
                    result.Type = "FlatPanel";
                }
                else if (_lstNetworkDiagInfo[resultIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.INFOLITE)
                {
                    result.Type = "InfoLite";
                }
                else
                {
                    result.Type = "Other";
                }

                // The id is the group id or the projector's EWS device id. DrawNetworkImage stores
                // it in each icon's Tag so icons can be matched back to entries.
                result.Id = _lstNetworkDiagInfo[resultIndex].MyID;

                // An IP is filled in only when the id matches a projector's device id, so Root and
                // Hub entries keep an empty address.
                string iP = string.Empty;
                for (int projIndex = 0; projIndex < _dataControl.ProjectorInfo.ProjectorList.Count; projIndex++)
                {
                    ClsProjectorInfo projData = _dataControl.ProjectorInfo.ProjectorList[projIndex];
                    if (result.Id == projData.EWSDeviceID)
                    {
                        iP = projData.IPAddressStr;
                        break;
                    }
                }
                result.IPAddress = iP;
                // Display name: a root becomes "Computer"; a hub becomes its sequence label, with
                // its group name kept in SubName for the tooltip. Device entries keep their own
                // name.
                string name = _lstNetworkDiagInfo[resultIndex].MyName;
                result.SubName = string.Empty;
                // Example: two hubs named "A" and "" get the names "HUB:1" and "HUB:2", with
                // SubName "A" and "" respectively.
                if (result.Type == "Root")
                {
                    name = "Computer";
                }
                else if(result.Type == "Hub")
                {
                    // The prefix increment makes the first hub "HUB:1", not "HUB:0".
                    name = "HUB:" + (++hostIndex);
                    if(_lstNetworkDiagInfo[resultIndex].MyName != string.Empty)
                    {
                        result.SubName = _lstNetworkDiagInfo[resultIndex].MyName;
                    }
                }

                result.Name = name;
                result.Level = _lstNetworkDiagInfo[resultIndex].Level;
                result.DevStatus = _lstNetworkDiagInfo[resultIndex].DeviceStatus.ToString();
                result.DevMessages = _lstNetworkDiagInfo[resultIndex].DetailsDeviceMessage;
                result.LineStatus = _lstNetworkDiagInfo[resultIndex].LineStatus.ToString();
                result.LineMessages = _lstNetworkDiagInfo[resultIndex].DetailsLineMessage;

                // SubDevice lists every node whose ParentID equals this entry's id, in list order.
                // The drawing code uses it to find the entries to draw lines to.
                List<NetworkDiagJsonBase> lstWorkSubDevice = new List<NetworkDiagJsonBase>();
                for (int loopIndex = 0; loopIndex < _lstNetworkDiagInfo.Count; loopIndex++)
                {
                    NetworkDiagJsonBase workSubDevice = new NetworkDiagJsonBase();
                    // Children keep their raw names and never get a Root type, so a child hub
                    // appears under its group name here rather than as "HUB:n".
                    if (result.Id == _lstNetworkDiagInfo[loopIndex].ParentID)
                    {
                        if (_lstNetworkDiagInfo[loopIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.HUB_PROJECTOR
                           || _lstNetworkDiagInfo[loopIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.NETWORK)
                        {
                            workSubDevice.Type = "Hub";
                        }
                        else if (_lstNetworkDiagInfo[loopIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.PJ)
                        {
                            workSubDevice.Type = "Projector";
                        }
                        else if (_lstNetworkDiagInfo[loopIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.FLNDISP)
                        {
                            workSubDevice.Type = "FlatPanel";
                        }
                        else if (_lstNetworkDiagInfo[loopIndex].Category == (int)ClsGroupInfo.CATEGORY_STATUS.INFOLITE)
                        {
                            workSubDevice.Type = "InfoLite";
                        }
                        else
                        {
                            workSubDevice.Type = "Other";
                        }

                        workSubDevice.Id = _lstNetworkDiagInfo[loopIndex].MyID;

                        iP = string.Empty;
                        for (int projIndex = 0; projIndex < _dataControl.ProjectorInfo.ProjectorList.Count; projIndex++)
                        {
                            ClsProjectorInfo projData = _dataControl.ProjectorInfo.ProjectorList[projIndex];
                            if (_lstNetworkDiagInfo[loopIndex].MyID == projData.EWSDeviceID)
                            {
                                iP = projData.IPAddressStr;
                                break;
                            }
                        }
                        workSubDevice.IPAddress = iP;

                        workSubDevice.Name = _lstNetworkDiagInfo[loopIndex].MyName;
                        workSubDevice.Level = _lstNetworkDiagInfo[loopIndex].Level;
                        workSubDevice.DevStatus = _lstNetworkDiagInfo[loopIndex].DeviceStatus.ToString();
                        workSubDevice.DevMessage = _lstNetworkDiagInfo[loopIndex].DetailsDeviceMessage.ToString();
                        workSubDevice.LineStatus = _lstNetworkDiagInfo[loopIndex].LineStatus.ToString();
                        workSubDevice.LineMessage = _lstNetworkDiagInfo[loopIndex].DetailsLineMessage.ToString();
                        lstWorkSubDevice.Add(workSubDevice);
                    }
                }
                // A leaf gets an empty SubDevice list, which ConnectDiagDrawLine treats as having
                // nothing to draw.
                result.SubDevice = lstWorkSubDevice;

                // The added entry carries the level taken from the diagnosis node;
                // DrawNetworkImage uses it to choose the column.
                _lstNetworkDiagJson.Add(result);
            }

            using (var stream = new MemoryStream())
            using (var reader = new StreamReader(stream))
            {
                try
                {

                    // The file goes in the data control's temp folder under the fixed name
                    // NetworkDiag.json.
                    string fileName = Path.Combine(_dataControl.TempFolderPath, NETWORK_DIAG_JSON_FILE);

                    // An existing file is deleted first so that each build produces a new file.
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    // Writes UTF-8 JSON, indented with two spaces; the writer closes jsonStream
                    // when disposed.
                    using (Stream jsonStream = new FileStream(fileName, FileMode.Create))
                    using (XmlDictionaryWriter writer = System.Runtime.Serialization.Json.JsonReaderWriterFactory.CreateJsonWriter(jsonStream, Encoding.UTF8, true, true, "  "))
                    {
                        // Any exception in the delete or write is swallowed by the empty catch,
                        // and the in-memory lists stay in place.
                        new DataContractJsonSerializer(typeof(List<NetworkDiagJson>)).WriteObject(writer, _lstNetworkDiagJson);
                    }
                }
                catch { }
            }

            // デバッグ用
            var serializer = new DataContractJsonSerializer(typeof(List<NetworkDiagJson>));
            string work = File.ReadAllText(Path.Combine(_dataControl.TempFolderPath, NETWORK_DIAG_JSON_FILE));
            using (var jsonData = new MemoryStream(Encoding.UTF8.GetBytes(work)))
            {
                var result = (List<NetworkDiagJson>)serializer.ReadObject(jsonData);
            }
        }

        /// <summary>
        ///通信会社提供のルータを中継する通信経路情報を作成
        /// </summary>
        /// <param name="lstNetworkGroupInfo">データ作成したNetworkグループ情報</param>
        /// <param name="lstRouteGroup">実際にTracertで取得した情報</param>
        /// <returns></returns>
        private bool CheckRouteInfo(List<ClsNetworkAnalysisGroupInfo> lstNetworkGroupInfo, List<RouteGroupInfo> lstRouteGroup)
        {
            // Changes lstNetworkGroupInfo in place: it renames groups after traceroute hops or
            // inserts relay groups. The caller relies on these side effects and ignores the
            // returned flag.
            bool fResult = false;
            //登録に必要なリスト類（配列）
            List<ClsNetworkAnalysisGroupInfo> lstCreateNetworkGroupInfo = new List<ClsNetworkAnalysisGroupInfo>();
            List<RouteGroupInfo> lstCreateRouteGroup = new List<RouteGroupInfo>();

            //接続している端末のIPを取得する
            string hostIP = string.Empty;
            // Takes the first IPv4 address of this PC. Hops at that address are treated as the PC
            // itself and skipped below.
            IPHostEntry ip = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress address in ip.AddressList)
            {
                // Only IPv4 is compared, since the route hops are matched against IPv4 strings.
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    hostIP = address.ToString();
                    break;
                }
            }

            //自端末をこのアプリケーションがインストールされているPCにする
            for (int index = 0; index < lstRouteGroup.Count; index++)
            {
                RouteGroupInfo RouteGroupData = lstRouteGroup[index];
                if (RouteGroupData.HostIP == hostIP)
                {
                    continue;
                }
                if (RouteGroupData.HostIP == String.Empty)
                {
                    continue;
                }
                lstCreateRouteGroup.Add(RouteGroupData);
            }

            // Skips the PC's own hop and hops with no IP; all other hops are checked against the
            // groups.
            for (int routeIndex = 0; routeIndex < lstRouteGroup.Count; routeIndex++)
            {
                RouteGroupInfo routeInfo = lstRouteGroup[routeIndex];
                if (routeInfo.HostIP == hostIP)
                {
                    continue;
                }
                if (routeInfo.HostIP == String.Empty)
                {
                    continue;
                }

                // The matched group is fixed by the first projector match. Later matches count
                // only if they fall in a group with the same name.
                int sumSameIPAddr = 0;
                string GroupName = string.Empty;
                int GroupIndex = 0;

                //各グループで該当するProjectorIPAddressが存在するかチェック
                for (int routeIPIndex = 0; routeIPIndex < routeInfo.lstPJ.Count; routeIPIndex++)
                {
                    // Each hop address is compared with the IP of every projector directly in
                    // every group.
                    for (int networkGroupIndex = 0; networkGroupIndex < lstNetworkGroupInfo.Count; networkGroupIndex++)
                    {
                        ClsNetworkAnalysisGroupInfo networkGroupInfo = lstNetworkGroupInfo[networkGroupIndex];
                        for (int networkInfoIndex = 0; networkInfoIndex < networkGroupInfo.CurrentLstProjectorInfo.Count; networkInfoIndex++)
                        {
                            ClsProjectorInfo networkProjectorInfo = networkGroupInfo.CurrentLstProjectorInfo[networkInfoIndex];
                            if (routeInfo.lstPJ[routeIPIndex] == networkProjectorInfo.IPAddressStr)
                            {
                                // Example: if a hop lists .10 and .11, with .10 in group G and .11
                                // in group K, the count ends at 1 and G is the matched group.
                                if (GroupName == string.Empty || GroupName == networkGroupInfo.Name)
                                {
                                    GroupName = networkGroupInfo.Name;
                                    GroupIndex = networkGroupIndex;
                                    sumSameIPAddr++;
                                }
                            }
                        }
                    }
                }

                // All of the hop's addresses sit in one group: that group takes the hop's host
                // name. A hop with an empty list also meets this test (0 == 0) and renames the
                // group at index 0.
                if (sumSameIPAddr == routeInfo.lstPJ.Count)
                {
                    lstNetworkGroupInfo[GroupIndex].Name = routeInfo.HostName;
                    continue;
                }
                else if (sumSameIPAddr < routeInfo.lstPJ.Count)
                {
                    // Otherwise a relay group for the hop is inserted. It takes the matched
                    // group's parent, response times, router and status. Its Index "Dummy" makes
                    // CheckDeviceStatus and CheckLineStatus return normal for it.
                    ClsNetworkAnalysisGroupInfo addNetworkAnalyst = new ClsNetworkAnalysisGroupInfo();
                    addNetworkAnalyst.Index = "Dummy";
                    addNetworkAnalyst.Name = routeInfo.HostName;
                    addNetworkAnalyst.EwsGuid = string.Format("Route-{0}", routeInfo.HostName);
                    addNetworkAnalyst.Category = (int)ClsGroupInfo.CATEGORY_STATUS.NETWORK;
                    // When nothing matched, GroupIndex is still 0, so the relay takes its parent
                    // data from the first group in the list.
                    addNetworkAnalyst.ParentEwsName = lstNetworkGroupInfo[GroupIndex].ParentEwsName;
                    addNetworkAnalyst.ParentEwsGuid = lstNetworkGroupInfo[GroupIndex].ParentEwsGuid;
                    addNetworkAnalyst.ResponseTimeCurrent = lstNetworkGroupInfo[GroupIndex].ResponseTimeCurrent;
                    addNetworkAnalyst.ResponseTimeTotal = lstNetworkGroupInfo[GroupIndex].ResponseTimeTotal;
                    addNetworkAnalyst.RouterName = lstNetworkGroupInfo[GroupIndex].RouterName;
                    addNetworkAnalyst.Status = lstNetworkGroupInfo[GroupIndex].Status;
                    // These are new lists, not shared with any other group, because the loop below
                    // fills them.
                    addNetworkAnalyst.CurrentLstProjectorInfo = new List<ClsProjectorInfo>();
                    addNetworkAnalyst.TotalLstProjectorInfo = new List<ClsProjectorInfo>();

                    //親グループからPJインスタンスを移行
                    for (int networkGroupIndex = 0; networkGroupIndex < lstNetworkGroupInfo.Count; networkGroupIndex++)
                    {
                        // The relay takes over the current projectors of the group whose id equals
                        // its parent id.
                        if (lstNetworkGroupInfo[networkGroupIndex].EwsGuid == addNetworkAnalyst.ParentEwsGuid)
                        {
                            for (int networkInfoIndex = 0; networkInfoIndex < lstNetworkGroupInfo[networkGroupIndex].CurrentLstProjectorInfo.Count; networkInfoIndex++)
                            {
                                addNetworkAnalyst.CurrentLstProjectorInfo.Add(lstNetworkGroupInfo[networkGroupIndex].CurrentLstProjectorInfo[networkInfoIndex]);
                            }
                            // The parent group's own current list is emptied, so those projectors
                            // appear under the relay in the diagram. The parent's total list is
                            // copied but kept.
                            lstNetworkGroupInfo[networkGroupIndex].CurrentLstProjectorInfo.Clear();

                            for (int chkIndex = 0; chkIndex < lstNetworkGroupInfo[networkGroupIndex].TotalLstProjectorInfo.Count; chkIndex++)
                            {
                                addNetworkAnalyst.TotalLstProjectorInfo.Add(lstNetworkGroupInfo[networkGroupIndex].TotalLstProjectorInfo[chkIndex]);
                            }
                        }
                    }
                    // Inserting at GroupIndex shifts the matched group to GroupIndex + 1, which
                    // the two lines below rely on.
                    lstNetworkGroupInfo.Insert(GroupIndex, addNetworkAnalyst);

                    //addNetworkAnalystをアイテム追加したことで該当のIndexの１つ後ろになるので変更しておく
                    lstNetworkGroupInfo[GroupIndex + 1].ParentEwsName = routeInfo.HostName;
                    // The matched group becomes a child of the relay. Example: G under R with hop
                    // H gives R, then Route-H, then G.
                    lstNetworkGroupInfo[GroupIndex + 1].ParentEwsGuid = string.Format("Route-{0}", routeInfo.HostName);

                    //中継グループが子グループの親になってないかチェック
                    string ParentEwsGuid = addNetworkAnalyst.ParentEwsGuid;
                    string ParentEwsName = addNetworkAnalyst.Name;
                    string EwsGuid = addNetworkAnalyst.EwsGuid;
                    List<string> lstIPAddr = routeInfo.lstPJ;
                    Guid TempGuid = Guid.Empty;

                    // Moves under the relay any other group that has the relay's original parent
                    // and whose current projectors are all in the hop's address list. A group with
                    // no current projectors passes the all-in test (0 == 0).
                    for (int networkGroupIndex = 0; networkGroupIndex < lstNetworkGroupInfo.Count; networkGroupIndex++)
                    {
                        // Skips groups with an empty id, the Guid.Empty id used for roots, and the
                        // relay itself.
                        if (lstNetworkGroupInfo[networkGroupIndex].EwsGuid == string.Empty
                            || lstNetworkGroupInfo[networkGroupIndex].EwsGuid == TempGuid.ToString()
                            || lstNetworkGroupInfo[networkGroupIndex].EwsGuid == EwsGuid)
                        {
                            continue;
                        }

                        // Counts each of the group's projectors at most once, thanks to the break
                        // on the first address match.
                        int sumIPAddrSame = 0;
                        for (int networkInfoIndex = 0; networkInfoIndex < lstNetworkGroupInfo[networkGroupIndex].CurrentLstProjectorInfo.Count; networkInfoIndex++)
                        {
                            for (int lstIPIndex = 0; lstIPIndex < lstIPAddr.Count; lstIPIndex++)
                            {
                                if (lstNetworkGroupInfo[networkGroupIndex].CurrentLstProjectorInfo[networkInfoIndex].IPAddressStr == lstIPAddr[lstIPIndex])
                                {
                                    sumIPAddrSame++;
                                    break;
                                }
                            }
                        }
                        if (sumIPAddrSame == lstNetworkGroupInfo[networkGroupIndex].CurrentLstProjectorInfo.Count)
                        {
                            // Only siblings of the relay, under the same parent, are moved; groups
                            // elsewhere in the tree keep their parent.
                            if (lstNetworkGroupInfo[networkGroupIndex].ParentEwsGuid == ParentEwsGuid)
                            {
                                if (lstNetworkGroupInfo[networkGroupIndex].ParentEwsGuid != EwsGuid)
                                {
                                    lstNetworkGroupInfo[networkGroupIndex].ParentEwsName = ParentEwsName;
                                    lstNetworkGroupInfo[networkGroupIndex].ParentEwsGuid = EwsGuid;
                                }
                            }
                        }
                    }
                }
            }
            return fResult;
        }

        /// <summary>
        /// ネットワーク図作成
        /// </summary>
        private void DrawNetworkImage()
        {
            //系統図作成
            if (_lstNetworkDiagInfo.Count == 0)
            {
                // Nothing is placed or drawn when the build produced no nodes.
                return;
            }

            // The deepest level sets the number of columns.
            int levelMax = 0;
            for (int index = 0; index < _lstNetworkDiagInfo.Count; index++)
            {
                if (levelMax < _lstNetworkDiagInfo[index].Level)
                {
                    levelMax = _lstNetworkDiagInfo[index].Level;
                }
            }

            // devNumMax is the largest number of entries on any one level; it sets the row height.
            // Example: levels [0,1,1,2] count 1, 2 and 1 for levels 0–2, so devNumMax is 2.
            int devNumMax = 0;
            int currentLevel = 0;
            // currentLevel advances once per entry that is not skipped. Because entries are in
            // breadth-first order, every level from 0 upward gets counted.
            foreach (NetworkDiagInfo info in _lstNetworkDiagInfo)
            {
                if (currentLevel > info.Level)
                {
                    continue;
                }

                int devNum = 0;
                foreach (NetworkDiagInfo workInfo in _lstNetworkDiagInfo)
                {
                    if (currentLevel == workInfo.Level)
                    {
                        devNum++;
                    }
                }

                if (devNumMax < devNum)
                {
                    devNumMax = devNum;
                }

                currentLevel++;
            }

            // Example: a picture 1350 wide with levelMax 2 gives columns 450 wide; a height of 729
            // with devNumMax 2 gives rows 364 high. devNumMax is at least 1, because the list
            // starts with a level 0 root.
            int viewWidth = pbxNetworkDiag.Width / (levelMax + 1);
            int viewHeight = pbxNetworkDiag.Height / devNumMax;

            int levelCount = 0;
            int currentDevNum = 0;
            // Places icons level by level, starting at level 0; i only bounds the loop. The loop
            // stops at the first level that has no entries.
            for (int i = 0; i < _lstNetworkDiagJson.Count; i++)
            {
                // Entries of the current level, in list order; this order sets each icon's row.
                List<NetworkDiagJson> workDiagJson = new List<NetworkDiagJson>();

                //同Level分のデータ作成
                for (int loopIndex = 0; loopIndex < _lstNetworkDiagJson.Count; loopIndex++)
                {
                    if (_lstNetworkDiagJson[loopIndex].Level == levelCount)
                    {
                        workDiagJson.Add(_lstNetworkDiagJson[loopIndex]);
                    }
                }

                // Levels are contiguous, so an empty level means every entry has been placed.
                if (workDiagJson.Count == 0)
                {
                    break;
                }

                for (int devIndex = 0; devIndex < workDiagJson.Count; devIndex++)
                {
                    NetworkDiagIconView iconView = new NetworkDiagIconView();
                    // REPRYTIME_THRESHOLD (10) serves as the pixel margin. Example: level 1, row 2
                    // with 450 by 364 cells is placed at (460, 738).
                    int locationX = REPRYTIME_THRESHOLD + (viewWidth) * levelCount;
                    int locationY = REPRYTIME_THRESHOLD + (viewHeight) * devIndex;
                    iconView.Location = new Point(locationX, locationY);
                    iconView.SetNetworkDiagIcon(workDiagJson[devIndex], _dataControl, true);
                    // The Tag holds the entry id; ConnectDiagDrawLine and iconView_MouseMove use
                    // it to find the icon's entry.
                    iconView.Tag = workDiagJson[devIndex].Id;
                    iconView.MouseMove += new System.Windows.Forms.MouseEventHandler(iconView_MouseMove);
                    pbxNetworkDiag.Controls.Add(iconView);
                }
                levelCount++;
            }

            // 系統図Image作成
            Bitmap btmDiagCanvas = new Bitmap(pbxNetworkDiag.Width, pbxNetworkDiag.Height);

            // Draws connector lines one level at a time onto one bitmap, which is shared across
            // all calls and holds every line.
            currentDevNum = 0;
            // currentDevNum is the level being drawn; the loop ends after levelMax.
            for (int lvIndex = 0; lvIndex < _lstNetworkDiagJson.Count; lvIndex++)
            {
                List<NetworkDiagJson> lstNetworkWord = new List<NetworkDiagJson>();
                List<NetworkDiagJson> lstWorkNetworkWord = new List<NetworkDiagJson>();

                //同Level分のデータ作成
                for (int loopIndex = 0; loopIndex < _lstNetworkDiagJson.Count; loopIndex++)
                {
                    NetworkDiagJson workNetworkWord = new NetworkDiagJson();
                    if (_lstNetworkDiagJson[loopIndex].Level == currentDevNum)
                    {
                        workNetworkWord = _lstNetworkDiagJson[loopIndex];
                        lstNetworkWord.Add(workNetworkWord);
                    }
                }

                //same Level分の線を描写
                for (int wordIndex = 0; wordIndex < lstNetworkWord.Count; wordIndex++)
                {
                    NetworkDiagJson networkWord = lstNetworkWord[wordIndex];
                    lstWorkNetworkWord.Clear();
                    // Turns the node's SubDevice ids into their full JSON entries, keeping
                    // SubDevice order, so the first and last children can be found.
                    for (int loopIndex = 0; loopIndex < networkWord.SubDevice.Count; loopIndex++)
                    {
                        for (int nextCurrentLevelIndex = 0; nextCurrentLevelIndex < _lstNetworkDiagJson.Count; nextCurrentLevelIndex++)
                        {
                            NetworkDiagJson workSubDevice = new NetworkDiagJson();
                            if (networkWord.SubDevice[loopIndex].Id == _lstNetworkDiagJson[nextCurrentLevelIndex].Id)
                            {
                                workSubDevice = _lstNetworkDiagJson[nextCurrentLevelIndex];
                                lstWorkNetworkWord.Add(workSubDevice);
                                break;
                            }
                        }
                    }
                    // Called for every node, including leaves; an empty child list returns at
                    // once.
                    ConnectDiagDrawLine(btmDiagCanvas, pbxNetworkDiag, networkWord, lstWorkNetworkWord);
                }

                // Moves on to the next level.
                currentDevNum++;

                // Stops once the deepest level has been drawn.
                if (levelMax < currentDevNum)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// NetworkDiagで利用JSONのノード用描画
        /// </summary>
        /// <param name="canvas">描画イメージ</param>
        /// <param name="networkDiag">描画場所</param>
        /// <param name="term1">出発地</param>
        /// <param name="lstTerm2">到着地リスト</param>
        private void ConnectDiagDrawLine(Bitmap canvas, PictureBox networkDiag, NetworkDiagJson term1, List<NetworkDiagJson> lstTerm2)
        {
            // A null parent or no children means there is no line to draw.
            if (term1 == null || lstTerm2.Count == 0)
            {
                return;
            }
            NetworkDiagIconView iconView1 = null;
            NetworkDiagIconView iconView2 = null;
            NetworkDiagIconView iconLastItem = null;
            // Looks up the icons for the parent, the first child and the last child by their Tag
            // ids.
            for (int index = 0; index < pbxNetworkDiag.Controls.Count; index++)
            {
                if (term1.Id == (string)pbxNetworkDiag.Controls[index].Tag)
                {
                    iconView1 = (NetworkDiagIconView)pbxNetworkDiag.Controls[index];
                }
                if (lstTerm2[0].Id == (string)pbxNetworkDiag.Controls[index].Tag)
                {
                    iconView2 = (NetworkDiagIconView)pbxNetworkDiag.Controls[index];
                }
                // This check is always true here, since an empty list already returned above.
                if (lstTerm2.Count >= 1)
                {
                    if (lstTerm2[lstTerm2.Count - 1].Id == (string)pbxNetworkDiag.Controls[index].Tag)
                    {
                        iconLastItem = (NetworkDiagIconView)pbxNetworkDiag.Controls[index];
                    }
                }
            }
            // If any of the three icons is missing, nothing is drawn and the picture image is left
            // unchanged.
            if (iconView1 == null || iconView2 == null || iconLastItem == null)
            {
                return;
            }

            //エラーと警告の頻度が半分以上なら線の色を変える
            int errCount = 0;
            // Line colour depends on the children's line status strings. These are enum names, so
            // they compare against "error" and "warning".
            int warnCount = 0;
            for (int index = 0; index < lstTerm2.Count; index++)
            {
                if (lstTerm2[index].LineStatus == "error")
                {
                    errCount++;
                }
                else if (lstTerm2[index].LineStatus == "warning")
                {
                    warnCount++;
                }
            }

            // Each call draws on the same bitmap passed in, so lines from earlier calls stay on
            // it.
            Graphics canvasG = Graphics.FromImage(canvas);
            Pen plNormal = new Pen(Color.Green, 1);
            Pen plWarn = new Pen(Color.Yellow, 2);
            Pen plError = new Pen(Color.Red, 2);
            Pen plCurrent = plNormal;

            // With two or more children, a thin green line joins the first child's left-edge
            // midpoint to the last child's. Children share a column, so this forms a vertical bus.
            if (lstTerm2.Count > 1)
            {
                Point point1 = new Point(iconView2.Location.X,
                                        iconView2.Location.Y + (iconView2.Height / 2));
                Point point2 = new Point(iconLastItem.Location.X,
                                        iconLastItem.Location.Y + (iconLastItem.Height / 2));

                canvasG.DrawLine(plCurrent, point1.X, point1.Y, point2.X, point2.Y);
            }

            // All children in error gives red; all in warning gives yellow. If errors plus
            // warnings exceed half the count (integer half), the line is yellow; otherwise green.
            // Example: 5 children with 2 errors and 1 warning give 3 > 2, so yellow. 4 children
            // with 1 of each give 2 > 2, which is false, so green.
            if (errCount == lstTerm2.Count)
            {
                plCurrent = plError;
            }
            else if (warnCount == lstTerm2.Count)
            {
                plCurrent = plWarn;
            }
            else if ((errCount + warnCount) > lstTerm2.Count / 2)
            {
                plCurrent = plWarn;
            }
            else
            {
                plCurrent = plNormal;
            }

            // The parent's right-edge midpoint is joined to the first child's left-edge midpoint,
            // in the colour chosen above.
            Point pointStart = new Point(iconView1.Location.X + iconView1.Width,
                                        iconView1.Location.Y + (iconView1.Height / 2));
            Point pointEnd = new Point(iconView2.Location.X,
                                        iconView2.Location.Y + (iconView2.Height / 2));

            canvasG.DrawLine(plCurrent, pointStart.X, pointStart.Y, pointEnd.X, pointEnd.Y);

            canvasG.Dispose();

            plNormal.Dispose();
            plWarn.Dispose();
            plError.Dispose();
            // The same bitmap is assigned again on each call, so the picture box shows everything
            // drawn so far.
            networkDiag.Image = canvas;

            return;
        }

        /// <summary>
        /// ネットワーク診断の診断プラグインのデバイス確認
        /// </summary>
        /// <returns>診断結果</returns>
        private NetworkDetailDiagInfo CheckDeviceStatus(ClsNetworkAnalysisGroupInfo target)
        {
            // Starts normal; a reason is returned only for error or warning.
            NetworkDetailDiagInfo result = new NetworkDetailDiagInfo();
            result.Status = EnuNetworkDiagStatus.normal;
            result.Message = string.Empty;

            //現場グループは実機ではないので警告無しにして返す
            //Dummyで追加したものは実機ではないので警告無しにして返す
            if (target.Index == "20000"
                || target.Index == "Dummy")
            {
                return result;
            }

            // Gets this group's projectors from the data control by group index.
            List<ClsProjectorInfo> projInfo = _dataControl.GetProjInfoList(target.Index);
            List<int> responseTime = new List<int>();

            //TracertRouteより応答時間記録
            for (int index = 0; index < projInfo.Count; index++)
            {
                ClsProjectorInfo proj = projInfo[index];
                // Takes the reply time of the first route entry whose destination matches the
                // projector's IP. Projectors with no match add no time.
                for (int routeIndex = 0; routeIndex < _lstRouteEntry.Count; routeIndex++)
                {
                    TracertEntry routeEntry = _lstRouteEntry[routeIndex];
                    //IPアドレスはすでに重複しているので比較するのはアドレスのみでいいので Hostの比較は外す
                    if (routeEntry.Address == proj.IPAddressStr)
                    {
                        responseTime.Add((int)routeEntry.ReplyTime);
                        break;
                    }
                }
            }

            //NetworkErrorの機器の数を数える
            int sumNetworkError = 0;
            // NO_INFO counts the same as NETWORK_ERROR here.
            for (int index = 0; index < projInfo.Count; index++)
            {
                if (projInfo[index].InfoStatus == EnuInfoStatus.NETWORK_ERROR
                    || projInfo[index].InfoStatus == EnuInfoStatus.NO_INFO)
                {
                    sumNetworkError++;
                }
            }

            // Error when every projector is in network error. An empty projector list also meets
            // this (0 == 0) and is reported as an error.
            if (sumNetworkError == projInfo.Count)
            {
                result.Status = EnuNetworkDiagStatus.error;
                result.Message = "Network Error.";
            }
            else
            {
                // Only runs when at least one projector reports information.
                int maxTime = 0;
                int sumTimeoutCheck = 0;

                //タイムアウトの機器の数を数える
                for (int index = 0; index < responseTime.Count; index++)
                {
                    // Tracks the largest reply time.
                    if (maxTime <= responseTime[index])
                    {
                        maxTime = responseTime[index];
                    }

                    //応答時間が閾値を超えていたら、タイムアウトの件数を増やす
                    if (responseTime[index] > REPRYTIME_THRESHOLD)
                    {
                        sumTimeoutCheck++;
                    }
                }

                //タイムアウトしているのが半数以上なら警告になる
                if (sumTimeoutCheck > responseTime.Count / 2)
                {
                    // Warning when more than half of the recorded reply times exceed 10. Example:
                    // 5, 12 and 15 give 2 > 1, so a warning. With no recorded times, 0 > 0 is
                    // false and the status stays normal.
                    result.Status = EnuNetworkDiagStatus.warning;
                    result.Message = "Response Timeout warning.";
                }
            }
            return result;
        }

        /// <summary>
        /// ネットワーク診断の診断プラグインの回線確認
        /// </summary>
        /// <returns>診断結果</returns>
        private NetworkDetailDiagInfo CheckLineStatus(ClsNetworkAnalysisGroupInfo target)
        {
            // Starts normal; the checks below can replace it with an error, a warning or
            // CheckEnvironmentInfo's result.
            NetworkDetailDiagInfo result = new NetworkDetailDiagInfo();
            result.Status = EnuNetworkDiagStatus.normal;
            result.Message = string.Empty;

            //現場グループは実機ではないので警告無しにして返す
            //Dummyで追加したものは実機ではないので警告無しにして返す
            if (target.Index == "20000"
                || target.Index == "Dummy")
            {
                return result;
            }

            // Counts errors over all projectors the data control lists for this group index, and
            // separately over the group's current list.
            List<ClsProjectorInfo> listProjInfo = _dataControl.GetProjInfoList(target.Index);

            //NetworkErrorの機器の数を数える
            int networkErrorCountAll = 0;
            // NETWORK_ERROR and NO_INFO both count as unreachable.
            for (int index = 0; index < listProjInfo.Count; index++)
            {
                ClsProjectorInfo projInfo = listProjInfo[index];
                if (projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR
                    || projInfo.InfoStatus == EnuInfoStatus.NO_INFO)
                {
                    networkErrorCountAll++;
                }
            }

            //接続機器のNetworkErrorの数を数える
            int networkErrorCountConnected = 0;
            // The current list may differ from the fetched list, for instance after CheckRouteInfo
            // moved projectors into a relay group.
            for (int index = 0; index < target.CurrentLstProjectorInfo.Count; index++)
            {
                ClsProjectorInfo projInfo = target.CurrentLstProjectorInfo[index];
                if (projInfo.InfoStatus == EnuInfoStatus.NETWORK_ERROR
                    || projInfo.InfoStatus == EnuInfoStatus.NO_INFO)
                {
                    networkErrorCountConnected++;
                }
            }

            // Error when none of the group's projectors can be reached; an empty fetched list also
            // counts as an error. If only the current (connected) ones all fail, the result is a
            // warning. An empty current list meets that test too.
            if (networkErrorCountAll == listProjInfo.Count)
            {
                result.Status = EnuNetworkDiagStatus.error;
                result.Message = "(All devices)Information cannot be obtained.";
            }
            else if (networkErrorCountConnected == target.CurrentLstProjectorInfo.Count)
            {
                result.Status = EnuNetworkDiagStatus.warning;
                result.Message = "(Connected device)Information cannot be obtained.";
            }
            else
            {
                // Only when some projectors respond does the environment check decide the status.
                result = CheckEnvironmentInfo(target);
            }
            return result;
        }

        /// <summary>
        /// ネットワーク診断の診断プラグインの環境確認
        /// </summary>
        /// <returns>診断結果</returns>
        private NetworkDetailDiagInfo CheckEnvironmentInfo(ClsNetworkAnalysisGroupInfo target)
        {
            // Checks run in order: response load, then packet resend and discard ratios, then CPU
            // and memory headroom. A later warning replaces an earlier one.
            NetworkDetailDiagInfo result = new NetworkDetailDiagInfo();
            result.Status = EnuNetworkDiagStatus.normal;
            result.Message = string.Empty;

            try
            {
                // An empty current list returns normal here, which also keeps the average below
                // from dividing by zero.
                if (target.CurrentLstProjectorInfo.Count == 0)
                {
                    return result;
                }

                // Unlike the group averaging, zero averages are included here, which pulls the
                // mean down.
                long resSumTotal = 0;
                for (int projIndex = 0; projIndex < target.CurrentLstProjectorInfo.Count; projIndex++)
                {
                    ClsProjectorInfo tempProjInfo = target.CurrentLstProjectorInfo[projIndex];

                    // A missing average for a projector adds nothing but still counts in the
                    // divisor.
                    if (tempProjInfo.GetAverageResponseTime((int)EnuAPIType.INFO1) != null)
                    {
                        CommandResponse resData = tempProjInfo.GetAverageResponseTime((int)EnuAPIType.INFO1);
                        resSumTotal += resData.ResponseTime;
                    }
                }
                // Example: averages 100, 0 and 200 over 3 projectors give 300 / 3 = 100.
                int averageResponse = (int)(resSumTotal / target.CurrentLstProjectorInfo.Count);

                // Load estimate: 31500 × count × average × (count / 100 + 1), using integer
                // division for count / 100. Example: 10 projectors at 100 give 31,500,000, below
                // the threshold. 50 at 300 give 472,500,000, which warns. The product is int, so
                // values past int.MaxValue wrap and can come out negative.
                int sendPacketBits = 31500
                                    * target.CurrentLstProjectorInfo.Count
                                    * averageResponse
                                    * (target.CurrentLstProjectorInfo.Count / 100 + 1);
                // Reaching or passing this threshold sets a warning, but the function does not
                // return yet. A resend, discard or CPU warning below can replace it.
                int thresholdValue = 375000000;
                if (sendPacketBits >= thresholdValue)
                {
                    result.Status = EnuNetworkDiagStatus.warning;
                    result.Message = "Response time threshold warning.";
                }

                // Totals for each counter kind, summed over all network data entries.
                long TCPSegmentsSentData = 0;
                long TCPSegmentsReceivedData = 0;
                long TCPSegmentsResentData = 0;
                long TCPSegmentsResetSentData = 0;
                long TCPSegmentsResetConnectedData = 0;
                long TCPSegmentsConnectAcceptedData = 0;
                long TCPSegmentsFailedConnectAttemptsData = 0;
                long ReceivedDeliveredData = 0;
                long ReceivedDiscardedData = 0;

                // "TCP:SegmentsSent" and "TCP:SegmentsReceived" must match exactly; the other
                // counters match on substrings. A value that long.Parse rejects throws, and the
                // catch returns whatever the result holds at that point.
                for (int index = 0; index < _lstNetworkPCDataInfo.Count; index++)
                {
                    NetworkDataInfo info = _lstNetworkPCDataInfo[index];
                    if (info.NetworkInfo == "Speed(Mbps)")
                    {
                        long workData = long.Parse(info.NetworkInfoData) / 8;
                    }

                    // Sent segments are the divisor for the resend ratio.
                    if (info.NetworkInfo == "TCP:SegmentsSent")
                    {
                        TCPSegmentsSentData += long.Parse(info.NetworkInfoData);
                    }

                    if (info.NetworkInfo == "TCP:SegmentsReceived")
                    {
                        TCPSegmentsReceivedData += long.Parse(info.NetworkInfoData);
                    }

                    // Substring match, so any key containing this text is added to the total.
                    if (info.NetworkInfo.IndexOf("TCP:SegmentsResent") >= 0)
                    {
                        TCPSegmentsResentData += long.Parse(info.NetworkInfoData);
                    }
                    if (info.NetworkInfo.IndexOf("TCP:ResetSent") >= 0)
                    {
                        TCPSegmentsResetSentData += long.Parse(info.NetworkInfoData);
                    }
                    if (info.NetworkInfo.IndexOf("TCP:ResetConnect") >= 0)
                    {
                        TCPSegmentsResetConnectedData += long.Parse(info.NetworkInfoData);
                    }
                    if (info.NetworkInfo.IndexOf("TCP:ConnectAccepted") >= 0)
                    {
                        TCPSegmentsConnectAcceptedData += long.Parse(info.NetworkInfoData);
                    }
                    if (info.NetworkInfo.IndexOf("TCP:FailedConnectAttempts") >= 0)
                    {
                        TCPSegmentsFailedConnectAttemptsData += long.Parse(info.NetworkInfoData);
                    }
                    if (info.NetworkInfo.IndexOf("Received Delivered") >= 0)
                    {
                        ReceivedDeliveredData += long.Parse(info.NetworkInfoData);
                    }
                    if (info.NetworkInfo.IndexOf("Received Discarded") >= 0)
                    {
                        ReceivedDiscardedData += long.Parse(info.NetworkInfoData);
                    }

                }

                // Without sent or delivered counts the ratios cannot be formed. The result,
                // including any load warning, is returned as it stands.
                if (TCPSegmentsSentData == 0 || ReceivedDeliveredData == 0)
                {
                    return result;
                }

                // Ratios are per mille with truncation. Example: 1,500 resent of 10,000 sent gives
                // 150, above 100. 300 discarded of 1,000 delivered gives 300, above 200.
                int Resend = (int)((TCPSegmentsResentData * 1000) / TCPSegmentsSentData);
                int Discarded = (int)((ReceivedDiscardedData * 1000) / ReceivedDeliveredData);

                // Either ratio over its threshold gives a warning. When both are over, the resend
                // message wins.
                if (Resend > RESENTRATIO_THRESHOLD || Discarded > DISCARDEDRATIO_THRESHOLD)
                {
                    result.Status = EnuNetworkDiagStatus.warning;
                    if (Resend > RESENTRATIO_THRESHOLD)
                    {
                        result.Message = "Network environment(resend packet) threshold warning.";
                    }
                    else
                    {
                        result.Message = "Network environment(discarded packet) threshold warning.";
                    }

                    return result;
                }
                else if (((100 - _cpuUsage) * 8 / REPRYTIME_THRESHOLD) + ((100 - _memoryUsage) * 2 / REPRYTIME_THRESHOLD) < CPUPERFORM_THRESHOLD)
                {
                    // Headroom score: (100 − cpu) × 8 / 10 + (100 − memory) × 2 / 10, with each
                    // term truncated. Example: cpu 80 and memory 50 give 16 + 10 = 26, which is
                    // below 30 and warns. cpu 50 and memory 50 give 40 + 10 = 50, with no warning.
                    result.Status = EnuNetworkDiagStatus.warning;
                    result.Message = "CPU load threshold warning.";
                    return result;
                }
            }
            catch
            {
                // Any exception returns the result as built so far, so a load warning set earlier
                // survives.
                return result;
            }
            return result;
        }

        /// <summary>
        /// Shows a tooltip for the icon under the cursor, built from its JSON entry. It skips
        /// showing again while the cursor stays near where the last tooltip appeared.
        /// </summary>
        private void iconView_MouseMove(object sender, MouseEventArgs e)
        {
            // Only NetworkDiagIconView controls subscribe to this handler, in DrawNetworkImage.
            NetworkDiagIconView iconView = (NetworkDiagIconView)sender;
            // Screen coordinates; the old position below is stored in the same space.
            int mousePos_X = System.Windows.Forms.Cursor.Position.X;
            int mousePos_Y = System.Windows.Forms.Cursor.Position.Y;

            // Suppresses re-showing while the cursor is within half the icon's width and half its
            // height of the last shown point. Example: a 100-wide icon last shown at x 500 stays
            // quiet for x 450–550. The first position starts at (0, 0).
            if ((_mousePos_X_Old - iconView.Width / 2 <= mousePos_X && _mousePos_X_Old + iconView.Width / 2 >= mousePos_X) &&
                (_mousePos_Y_Old - iconView.Height / 2 <= mousePos_Y && _mousePos_Y_Old + iconView.Height / 2 >= mousePos_Y))
            {
                return;
            }

            // The Tag holds the entry id that DrawNetworkImage stored.
            string id = (string)iconView.Tag;
            string msg = string.Empty;
            // Uses the first entry with this id; if none matches, the tooltip text stays empty.
            foreach (NetworkDiagJson results in _lstNetworkDiagJson)
            {
                if (id == results.Id)
                {
                    string devst = string.Empty;
                    if (results.DevStatus == EnuNetworkDiagStatus.error.ToString())
                    {
                        devst = "Error";
                    }
                    else if (results.DevStatus == EnuNetworkDiagStatus.warning.ToString())
                    {
                        devst = "Warning";
                    }
                    // Starts with the display name, which is "Computer", "HUB:n" or the device
                    // name.
                    msg = results.Name;

                    // Devices get their IP from the projector list; Root and Hub entries show
                    // their group name instead, when SubName is set.
                    if (results.Type != "Root" && results.Type != "Hub")
                    {
                        msg += "\n";
                        for (int projIndex = 0; projIndex < _dataControl.ProjectorInfo.ProjectorList.Count; projIndex++)
                        {
                            ClsProjectorInfo projData = _dataControl.ProjectorInfo.ProjectorList[projIndex];
                            if (results.Id == projData.EWSDeviceID)
                            {
                                msg += string.Format("(IP:{0})", projData.IPAddressStr);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Example: a hub with SubName "A" shows "HUB:1" followed by "(Group:A)" on
                        // the next line.
                        if (results.SubName != string.Empty)
                        {
                            msg += string.Format("\n(Group:{0})", results.SubName);
                        }
                    }


                    // Only error and warning device states add a status line; normal adds none.
                    if (devst != string.Empty)
                    {
                        msg += "\n";
                        msg += devst;
                    }

                    // Device and line messages appear in one bracket, separated by a comma when
                    // both are set.
                    if (results.DevMessages != string.Empty || results.LineMessages != string.Empty)
                    {
                        msg += "\n";
                        msg += " [";
                        if (results.DevMessages != string.Empty)
                        {
                            msg += results.DevMessages;
                            if (results.LineMessages != string.Empty)
                            {
                                msg += ", ";
                                msg += results.LineMessages;
                            }
                        }
                        else if (results.LineMessages != string.Empty)
                        {
                            msg += results.LineMessages;
                        }
                        msg += "]";
                    }
                    break;
                }
            }

            // Converts the screen position into the icon's client space, so the tooltip can sit 20
            // px to the right of the cursor for 3000 ms.
            Point pos = System.Windows.Forms.Cursor.Position;
            Point posClient = iconView.PointToClient(pos);
            toolTip1.Show(msg, iconView, posClient.X + 20, posClient.Y, 3000);

            // Stored only after a tooltip is shown; this is the point the proximity test above
            // compares against.
            _mousePos_X_Old = mousePos_X;
            _mousePos_Y_Old = mousePos_Y;
        }
    }
}
