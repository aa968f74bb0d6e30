/*
 * Collects network diagnostics for the local PC and for each projector, shows them in a WinForms
 * view and exports them to CSV. On load, a background thread samples CPU and memory, gathers
 * interface, IP and TCP counters into _lstNetworkDiagInfo and traces routes to powered-on
 * projectors. It then queries every projector through worker threads that fill
 * _lstNetworkDiagPJStatusInfo, and SetTabControl runs on the UI thread to fill the Local PC grid
 * and build one tab per projector. Update buttons repeat either the local part or one projector's
 * part. _bProgressInfoFlag marks a run in progress, and the update and local save handlers return
 * early while it is set. A one-shot timer that re-arms itself animates the progress label until
 * the run ends, and worker code reaches controls only through the _Set...Invoke wrappers.
 */
namespace BRIROREN.View
{
    using BRIROREN.Controls;
    using BRIROREN.Proc;
    using BRIROREN.Resource;
    using BRIROREN.Window;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Management;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Call SetProjectorListInfo before the view loads, because the Load handler starts collection
    /// with whatever _lstProjInfo holds at that moment. An empty list skips the projector queries,
    /// so no projector tabs are built. SetClosingRequest(true) before load suppresses collection
    /// entirely.
    /// </summary>
    public class NetworkDiagView : UserControl
    {
        #region フィールド
        /// <summary>
        /// Given to the worker runner's ThreadMax in the constructor.
        /// </summary>
        private const int THREAD_MAX = 0x80;
        /// <summary>
        /// Length in milliseconds of one wait slice in GetProjectorNetworkInfo. The wait repeats
        /// while the runner still reports IsDoing, so this bounds one slice, not the whole wait.
        /// </summary>
        private const int FAILSAFE_THREAD_TIMEOUT = 30000;
        /// <summary>
        /// One second, used three ways: as the progress timer's due time, as the gap between the
        /// two CPU counter samples in CheckPCDiagInfo, and as the per-hop ping timeout that
        /// GetNetworkInformation passes to Tracert.
        /// </summary>
        private const int PROGRESS_TIMER = 1000;

        /// <summary>
        /// Shared data singleton. GetNetworkInformation reads its projector list for route tracing
        /// and skips tracing when it is null.
        /// </summary>
        private ClsBRIRORENDataControl _brirorenDataControl;
        /// <summary>
        /// Static, so all instances share one reference, and each constructor reassigns it from
        /// GetInstance. Every projector request in this view goes through it.
        /// </summary>
        private static ClsBRIRORENCommand _BRIRORENCommand;

        /// <summary>終了要求フラグ</summary>
        private bool _bCloseRequest = false;
        /// <summary>This Thread</summary>
        private Thread _thread;
        /// <summary>
        /// Thread for the Update button's local refresh or for a per-projector refresh. A new
        /// thread object is created on each click.
        /// </summary>
        private Thread _pjDatathread;
        /// <summary>
        /// One-shot threading timer. It is created stopped, armed with Change(PROGRESS_TIMER,
        /// Infinite) when a run starts, and re-armed by its own callback, so it fires about once
        /// per second until Change(Infinite, Infinite) stops it.
        /// </summary>
        private System.Threading.Timer _processTimer;
        /// <summary>
        /// True while a collection run is in progress. It is set on the UI thread when a run starts
        /// and cleared when the run ends, either in SetTabControl on the UI thread or at the end of
        /// GetProjectorNetworkInfo on the worker thread.
        /// </summary>
        private bool _bProgressInfoFlag;
        /// <summary>
        /// Projector list supplied by the host. Projectors are matched to tabs by comparing their
        /// IPAddressStr with a tab's text.
        /// </summary>
        private List<ClsProjectorInfo> _lstProjInfo = new List<ClsProjectorInfo>();
        /// <summary>
        /// Name/value pairs from the current local collection, appended by CreateListData in the
        /// order the collectors run, not in NETWORK_INFO order. CreateGridData matches them to grid
        /// rows by name.
        /// </summary>
        private List<NetworkDataInfo> _lstNetworkDiagInfo = new List<NetworkDataInfo>();
        /// <summary>
        /// Copy of the previous run's pairs. SetTabControl rebuilds it after the grid is filled, so
        /// it feeds the Last Data and Diff columns on the following run.
        /// </summary>
        private List<NetworkDataInfo> _lstLastNetworkDiagInfo = new List<NetworkDataInfo>();
        /// <summary>
        /// Runs _multiThreading_ThreadStarted once for each queued projector and raises Finished
        /// when all are done. GetProjectorNetworkInfo drives it.
        /// </summary>
        protected MultiThreadingProcess _multiThreading = new MultiThreadingProcess();
        /// <summary>
        /// Signalled by _multiThreading_Finished. GetProjectorNetworkInfo resets it before starting
        /// the workers, so a signal left from an earlier run cannot end the new wait at once.
        /// </summary>
        protected AutoResetEvent _waitFinish = new AutoResetEvent(false);
        /// <summary>
        /// Latest status per projector address. Worker threads write it under a lock on the list
        /// itself; the tab fill, packet log and projector save code read it.
        /// </summary>
        private List<NetworkDiagPJStatus> _lstNetworkDiagPJStatusInfo = new List<NetworkDiagPJStatus>();
        /// <summary>
        /// Route hops from the last GetNetworkInformation run, plus routes reported by projectors
        /// that were not reached. It is handed to the topology dialog and to GetNetworkDiagLogInfo.
        /// </summary>
        private List<TracertEntry> _lstRouteEntry = new List<TracertEntry>();
        /// <summary>
        /// Text shown before the animated '&gt;' marks while a run is active.
        /// </summary>
        private string DATA_MESSAGE = "Data is being acquired.  Please wait.";
        /// <summary>
        /// Tab whose buttons GetProjectorNetworkInfo re-enables when a run ends. btnPJUpdate_Click
        /// sets it; during the first load it is still null, and SetButtonEnable ignores a null tab.
        /// </summary>
        private TabPage _targetTab = null;
        /// <summary>
        /// CPU percent rounded up, and below it memory percent, both from the last CheckPCDiagInfo
        /// call.
        /// </summary>
        private int _cpuUsage;
        private int _memoryUsage;
        /// <summary>
        /// Number of '&gt;' marks in the next progress text. SetProgressMessage cycles it from 1 to
        /// 10.
        /// </summary>
        private int _iProgressMessageCnt = 1;
        #endregion フィールド
        #region プロパティ
        #endregion プロパティ

        /// <summary>
        /// Stores the caller's list reference as is. Call this before the view loads so the load
        /// thread sees the projectors.
        /// </summary>
        public void SetProjectorListInfo(List<ClsProjectorInfo> info)
        {
            this._lstProjInfo = info;
        }

        /// <summary>
        /// Only NetworkDiagView_Load reads this flag, so setting it after load does not stop work
        /// that is already running.
        /// </summary>
        public void SetClosingRequest(bool flag)
        {
            this._bCloseRequest = flag;
        }

        /// <summary>
        /// Lets the host ask whether a collection run is still in progress.
        /// </summary>
        public bool GetProgressInfo()
        {
            return this._bProgressInfoFlag;
        }

        /// <summary>
        /// Row labels of the Local PC grid, in row order. The order matters: GetNetworkStatistics
        /// and GetIPStatictics pick labels by index, and CreateGridData writes '---' in the Diff
        /// column for rows 0 to 2. DateTime, Speed and NumberOfIPAddress must therefore stay first,
        /// and new labels should be appended.
        /// </summary>
        public string[] NETWORK_INFO =
        {
            "DateTime",
            "Speed(Mbps)",
            "NumberOfIPAddress",
            "NumberOfRoutes",
            "Send Packets",
            "Received Packets",
            "Received Delivered",
            "Received Discarded",
            "Received Forwarded",
            "Send Packets(Unicast)",
            "Received Packets(Unicast)",
            "Received Header Errors",
            "Received Address Errors",
            "Received Unknown Protocol Errors",
            "Output Routing Discarded",
            "Output Discarded",
            "Output No Routing Discarded",
            "Reassembly Timeout(msec)",
            "Reassembly Failures",
            "Reassemblies Required",
            "Packets Reassembled",
            "Packets Fragmented",
            "Fragment Failures",
            "TCP:MinTransTimeout",
            "TCP:MaxTransTimeout",
            "TCP:ErrorReceived",
            "TCP:CurrentConnect",
            "TCP:CumulativeConnect",
            "TCP:ConnectInitiated",
            "TCP:ConnectAccepted",
            "TCP:FailedConnectAttempts",
            "TCP:ResetConnect",
            "TCP:ResetSent",
            "TCP:SegmentsReceived",
            "TCP:SegmentsSent",
            "TCP:SegmentsResent"
        };

        /// <summary>
        /// Row labels of each projector tab's PacketInfo grid. SetPJInfoData writes rows 0 to 11 by
        /// index: MAC address in row 0, collisions in row 1, RX counters in rows 2 to 6 and TX
        /// counters in rows 7 to 11.
        /// </summary>
        public string[] PACKET_INFO_ROW =
        {
            "Mac Address",
            "Collision",
            "RX : Packets",
            "RX : Errors",
            "RX : Dropped",
            "RX : Overruns",
            "RX : Frame",
            "TX : Packets",
            "TX : Errors",
            "TX : Dropped",
            "TX : Overruns",
            "TX : Carrier",
        };

        /// <summary>
        /// Column headers of the PacketInfo grid: labels in column 0, wired values in column 1 and
        /// wireless values in column 2.
        /// </summary>
        public string[] PACKET_INFO_COLUMN =
        {
            "Packet Info.",
            "Wired",
            "Wireless"
        };

        /// <summary>
        /// Column headers of the PJInfo grid. SetPJInfoData writes PJLink values to column 1 and
        /// MIS values to column 2.
        /// </summary>
        public string[] NETWORK_PJ_INFO_COLUMN =
        {
            "Item",
            "PJLink",
            "MIS"
        };

        /// <summary>
        /// Row labels of the PJInfo grid. SetPJInfoData writes them by index: port in row 0,
        /// connection limit in row 1 and connections in row 2.
        /// </summary>
        public string[] NETWORK_PJ_INFO_ROW =
        {
            "Port No",
            "Connection Max",
            "Connection Data"
        };

        /// <summary>
        /// Column headers of the hidden packet log grid on each projector tab. CreatePJTabControl
        /// gives column 0 and column 4 smaller fill weights.
        /// </summary>
        public string[] NETWORK_PJ_PACKET_LOG =
        {
            "No.",
            "Time",
            "Source",
            "Destination",
            "Protocol",
            "Info"
        };

        #region コンストラクタ
        /// <summary>
        /// Sets up in this order: the designer builds the controls, the captions are replaced, the
        /// singletons are fetched, and then the worker runner and timer are wired. The timer starts
        /// with both times Infinite, so it stays silent until a run arms it.
        /// </summary>
        public NetworkDiagView()
        {
            InitializeComponent();
            this.SetLocalizeString();
            this._brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();

            this._multiThreading.ThreadMax = THREAD_MAX;
            // The runner passes each queued projector object to this handler on a worker thread.
            this._multiThreading.ThreadStarted += new ParameterizedThreadStart(_multiThreading_ThreadStarted);
            this._multiThreading.Finished += new EventHandler(_multiThreading_Finished);
            // The callback runs on a thread-pool thread, which is why ProcessTimerMethod marshals
            // its work to the UI thread.
            _processTimer = new System.Threading.Timer(this.ProcessTimerMethod, null, Timeout.Infinite, Timeout.Infinite);
        }
        #endregion コンストラクタ

        #region メソッド

        /// <summary>
        /// Runs local collection synchronously on the calling thread. It samples CPU with a
        /// one-second sleep, appends counter entries to the current list, traces routes and updates
        /// the trace grid through Invoke.
        /// </summary>
        public void GetNetworkDiag()
        {
            GetNetworkInformation();
        }

        /// <summary>
        /// Returns new lists holding the current entries, so a later Clear of the view's own lists
        /// does not empty the returned ones. CPU and memory are the values from the last sample.
        /// </summary>
        public NetworkDiagLogInfo GetNetworkDiagLogInfo()
        {
            NetworkDiagLogInfo logInfo = new NetworkDiagLogInfo();

            // The returned lists are independent containers that hold the same entries the view
            // holds right now.
            logInfo.LstNetworkDiagInfo = new List<NetworkDataInfo>();
            logInfo.LstRouteEntry = new List<TracertEntry>();

            for (int i = 0; i < this._lstNetworkDiagInfo.Count; i++)
            {
                logInfo.LstNetworkDiagInfo.Add(this._lstNetworkDiagInfo[i]);
            }

            for (int i = 0; i < this._lstRouteEntry.Count; i++)
            {
                logInfo.LstRouteEntry.Add(this._lstRouteEntry[i]);
            }

            logInfo.CpuUsage = this._cpuUsage;
            logInfo.MemoryUsage = this._memoryUsage;

            return logInfo;
        }

        #region プライベートメソッド

        /// <summary>
        /// Replaces the designer captions with English text. The Local PC tab's text becomes 'Local
        /// PC', which never equals a projector address in the tab-to-projector lookups.
        /// </summary>
        private void SetLocalizeString()
        {
            this.pnlNetworkDiag.Text = "Network diagnostics";
            this.TabPage_PC.Text = "Local PC";
            this.Column_Info.HeaderText = "Information";
            this.Column_Data.HeaderText = "Current Data";
            this.Column_LastData.HeaderText = "Last Data";
            this.Column_Diff.HeaderText = "Diff";
            this.Column_HopID.HeaderText = "HopID";
            this.Column_Address.HeaderText = "Target";
            this.Column_HostName.HeaderText = "HostName";
            this.Column_ReplyTime.HeaderText = "Reply(msec)";
            this.Column_ReplyStatus.HeaderText = "Status";
        }

        /// <summary>
        /// Re-arms the one-shot timer first, so the next tick is scheduled even though this
        /// callback then blocks on Invoke. The ticking stops only when other code calls
        /// Change(Infinite, Infinite).
        /// </summary>
        protected void ProcessTimerMethod(object obj)
        {
            _processTimer.Change(PROGRESS_TIMER, Timeout.Infinite);

            // While a run is active, complete=false shows the animated text. Once the flag clears,
            // complete=true hides the label.
            if (this._bProgressInfoFlag)
            {
                this._SetProgressMessageInvoke(false);
            }
            else
            {
                this._SetProgressMessageInvoke(true);
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the calling thread waits until SetProgressMessage has run on
        /// the UI thread. The other _Set...Invoke wrappers follow the same pattern with their own
        /// delegate types.
        /// </summary>
        private void _SetProgressMessageInvoke(bool complete)
        {
            if (this.InvokeRequired)
            {
                Invoke(new SetProgressMessageDelegate(this.SetProgressMessage), complete);
            }
            else
            {
                this.SetProgressMessage(complete);
            }
        }

        /// <summary>
        /// Builds a space followed by _iProgressMessageCnt '&gt;' marks, then steps the count. For
        /// example, a count of 3 gives ' &gt;&gt;&gt;' and leaves 4. The label is visible only when
        /// a run is active and complete is false; every other combination hides it.
        /// </summary>
        private void SetProgressMessage(bool complete)
        {
            string strProgress = " ";
            int i;

            for (i = 0; i < this._iProgressMessageCnt; i++)
            {
                strProgress += ">";
            }
            // Increments first and then compares, so 10 becomes 11 and is reset to 1, giving a
            // cycle of 1 to 10. The update handlers set the count to 0, so their first text is a
            // single space and the count then becomes 1.
            if (++this._iProgressMessageCnt > 10)
            {
                this._iProgressMessageCnt = 1;
            }

            if (this._bProgressInfoFlag)
            {
                if (!complete)
                {
                    this.lblProgressMessage.Text = this.DATA_MESSAGE + strProgress;
                    this.lblProgressMessage.Visible = true;
                }
                else
                {
                    this.lblProgressMessage.Visible = false;
                }
            }
            else
            {
                this.lblProgressMessage.Visible = false;
            }
        }

        /// <summary>
        /// Called on the collector thread by CheckPCDiagInfo with preformatted label texts.
        /// </summary>
        private void _SetCPUInfoInvoke(string cpu, string memory)
        {
            if (this.InvokeRequired)
            {
                Invoke(new SetCPUInfoDelegate(this.SetCPUInfo), cpu, memory);
            }
            else
            {
                this.SetCPUInfo(cpu, memory);
            }
        }

        private void SetCPUInfo(string cpu, string memory)
        {
            this.lblCPUUsage.Text = cpu;
            this.lblMemoryUsage.Text = memory;
        }

        /// <summary>
        /// Called by the load and local-update threads once collection has ended. The thread blocks
        /// until the grids are filled.
        /// </summary>
        private void _SetTabControlInvoke(List<NetworkDataInfo> lstNetworkDiag, List<NetworkDiagPJStatus> lstStatus)
        {
            if (this.InvokeRequired)
            {
                Invoke(new SetTabControllDelegate(this.SetTabControl), lstNetworkDiag, lstStatus);
            }
            else
            {
                this.SetTabControl(lstNetworkDiag, lstStatus);
            }
        }

        /// <summary>
        /// Runs on the UI thread at the end of a load or local update. Order matters:
        /// CreateGridData fills Current Data from _lstNetworkDiagInfo and Last Data from the old
        /// snapshot before the snapshot is replaced, so Last Data always shows the run before this
        /// one.
        /// </summary>
        private void SetTabControl(List<NetworkDataInfo> lstNetworkDiag, List<NetworkDiagPJStatus> lstStatus)
        {
            this.CreateGridData();

            // Rebuilds the snapshot from new NetworkDataInfo objects that hold this run's names
            // and values, in the same order as the current list.
            this._lstLastNetworkDiagInfo.Clear();
            for (int i = 0; i < this._lstNetworkDiagInfo.Count; i++)
            {
                NetworkDataInfo data = new NetworkDataInfo();
                data.NetworkInfo = this._lstNetworkDiagInfo[i].NetworkInfo;
                data.NetworkInfoData = this._lstNetworkDiagInfo[i].NetworkInfoData;
                this._lstLastNetworkDiagInfo.Add(data);
            }

            // Only the load thread passes projector statuses. The local update passes an empty
            // list, so projector tabs are built only on load.
            if (lstStatus.Count > 0)
            {
                this.CreatePJTabControl(lstStatus);
                this.SetPJInfoData(lstStatus);
            }

            // Stops the progress timer, hides the label and re-enables the three top buttons with
            // the black and white scheme that SetButtonEnable also uses. The flag is cleared last,
            // which lets the update handlers run again.
            this._processTimer.Change(Timeout.Infinite, Timeout.Infinite);
            this.SetProgressMessage(true);
            this.btnUpdate.Enabled = true;
            this.btnUpdate.BackColor = Color.Black;
            this.btnUpdate.ForeColor = Color.White;
            this.btnLocalPCSave.Enabled = true;
            this.btnLocalPCSave.BackColor = Color.Black;
            this.btnLocalPCSave.ForeColor = Color.White;
            this.btnNetworkDiag.Enabled = true;
            this.btnNetworkDiag.BackColor = Color.Black;
            this.btnNetworkDiag.ForeColor = Color.White;
            this._bProgressInfoFlag = false;
        }

        /// <summary>
        /// Called on the collector thread by GetNetworkInformation once the route traces finish.
        /// </summary>
        private void _SetPJTraceInvoke(List<TracertEntry> lstEntry)
        {
            if (this.InvokeRequired)
            {
                Invoke(new SetPJTraceDelegate(this.SetPJTrace), lstEntry);
            }
            else
            {
                this.SetPJTrace(lstEntry);
            }
        }

        /// <summary>
        /// Clears and refills the trace grid. Row i is added before its cells are set, so grid rows
        /// and list indexes stay equal.
        /// </summary>
        private void SetPJTrace(List<TracertEntry> lstEntry)
        {
            this.DataGridView_Tracert.Rows.Clear();
            for (int i = 0; i < lstEntry.Count; i++)
            {
                DataGridView_Tracert.Rows.Add();
                DataGridView_Tracert[0, i].Value = lstEntry[i].HopID.ToString();
                DataGridView_Tracert[1, i].Value = lstEntry[i].Address.ToString();
                DataGridView_Tracert[2, i].Value = lstEntry[i].Hostname.ToString();
                // Stopwatch times under one millisecond read as 0 and are shown as '< 1'. For
                // example, 0 gives '< 1' and 4 gives '4'.
                DataGridView_Tracert[3, i].Value = (lstEntry[i].ReplyTime == 0) ? "< 1" : lstEntry[i].ReplyTime.ToString();
                DataGridView_Tracert[4, i].Value = lstEntry[i].ReplyStatus.ToString();
            }
        }

        /// <summary>
        /// Builds one tab per non-null status, titled with the projector address and laid out from
        /// page 0's geometry. Each tab gets an Update button, a PJInfo grid, a hidden PacketLog
        /// grid, a PacketInfo grid, and Packet Log and Save buttons. Controls are found later by
        /// Name, so the names set here are what SetPJInfoData and SetButtonEnable depend on. Any
        /// exception is swallowed and ends the loop.
        /// </summary>
        public void CreatePJTabControl(List<NetworkDiagPJStatus> list)
        {
            // Page 0 supplies the location and size, so nothing is built when the tab control has
            // no pages or the list is empty.
            if ((list.Count == 0) || (this.TabControl_NetworkDiag.TabPages.Count == 0))
            {
                return;
            }

            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != null)
                    {
                        // The address string is the tab text. The click handlers later compare
                        // that text with IPAddressStr and TargetPJIPAddress.
                        string ipAddr = string.Format("{0}", list[i].TargetPJIPAddress);
                        TabPage tabPage = new TabPage(ipAddr);
                        tabPage.Location = new Point(this.TabControl_NetworkDiag.TabPages[0].Location.X, this.TabControl_NetworkDiag.TabPages[0].Location.Y);
                        // Set to the current page count plus one. After the page is added at index
                        // TabCount, TabIndex minus 1 equals that index. For example, with only the
                        // Local PC page present, TabIndex is 2 and the new page sits at index 1.
                        tabPage.TabIndex = this.TabControl_NetworkDiag.TabCount + 1;
                        tabPage.BackColor = Color.FromArgb(38, 38, 38);
                        tabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
                        tabPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        tabPage.Padding = new System.Windows.Forms.Padding(3);

                        // タブの内容
                        for (int j = 0; j < this._lstProjInfo.Count; j++)
                        {
                            if (ipAddr == this._lstProjInfo[j].IPAddressStr)
                            {
                                tabPage.Tag = this._lstProjInfo[j];
                                break;
                            }
                        }

                        Button btn = new Button();
                        btn.BackColor = Color.FromArgb(26, 26, 26);
                        btn.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
                        btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                        btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                        // Placed 125 px left of page 0's right edge, so the 120 px button leaves a
                        // 5 px margin.
                        btn.Location = new Point(TabControl_NetworkDiag.TabPages[0].Size.Width - 125, 3);
                        btn.Name = "btnPJUpdate";
                        btn.Size = new Size(120, 28);
                        btn.Text = "Update";
                        btn.UseVisualStyleBackColor = false;
                        btn.Click += new EventHandler(this.btnPJUpdate_Click);

                        DataGridView dataGridView = new DataGridView();
                        dataGridView.Location = new Point(50, 40);
                        // The width leaves 50 px on each side, which matches the x position of 50.
                        dataGridView.Size = new Size(this.TabControl_NetworkDiag.Size.Width - 100, 85);
                        dataGridView.AllowUserToAddRows = false;
                        dataGridView.ColumnHeadersHeight = 20;
                        dataGridView.AllowUserToDeleteRows = false;
                        dataGridView.AllowUserToResizeRows = false;
                        dataGridView.ReadOnly = true;
                        dataGridView.RowHeadersVisible = false;
                        dataGridView.BackgroundColor = Color.FromArgb(26, 26, 26);
                        dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                        dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                        dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
                        dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                        dataGridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
                        dataGridView.DefaultCellStyle.SelectionForeColor = Color.FloralWhite;
                        dataGridView.DefaultCellStyle.BackColor = Color.FromArgb(26, 26, 26);
                        dataGridView.DefaultCellStyle.ForeColor = Color.White;
                        dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridView.EnableHeadersVisualStyles = false;
                        dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                        dataGridView.Name = "PJInfo";
                        // Each header text serves as both the column name and the header.
                        for (int k = 0; k < this.NETWORK_PJ_INFO_COLUMN.Length; k++)
                        {
                            string str = this.NETWORK_PJ_INFO_COLUMN[k];
                            dataGridView.Columns.Add(str, str);
                            dataGridView.Columns[k].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        }
                        for (int k = 0; k < this.NETWORK_PJ_INFO_ROW.Length; k++)
                        {
                            // Each row gets only its label in column 0. SetPJInfoData fills
                            // columns 1 and 2.
                            dataGridView.Rows.Add(new object[] { this.NETWORK_PJ_INFO_ROW[k] });
                        }

                        DataGridView dataGridView2 = new DataGridView();
                        dataGridView2.Location = new Point(50, 140);
                        dataGridView2.Size = new Size(this.TabControl_NetworkDiag.Size.Width - 100, 100);
                        dataGridView2.ColumnHeadersHeight = 20;
                        dataGridView2.AllowUserToAddRows = false;
                        dataGridView2.AllowUserToDeleteRows = false;
                        dataGridView2.AllowUserToResizeRows = false;
                        dataGridView2.ReadOnly = true;
                        dataGridView2.RowHeadersVisible = false;
                        dataGridView2.BackgroundColor = Color.FromArgb(26, 26, 26);
                        dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                        dataGridView2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                        dataGridView2.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
                        dataGridView2.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                        dataGridView2.DefaultCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
                        dataGridView2.DefaultCellStyle.SelectionForeColor = Color.FloralWhite;
                        dataGridView2.DefaultCellStyle.BackColor = Color.FromArgb(26, 26, 26);
                        dataGridView2.DefaultCellStyle.ForeColor = Color.White;
                        dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridView2.EnableHeadersVisualStyles = false;
                        dataGridView2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                        dataGridView2.Name = "PacketLog";
                        // Created hidden. It sits at the same location as the PacketInfo grid,
                        // which stays visible.
                        dataGridView2.Visible = false;
                        for (int k = 0; k < this.NETWORK_PJ_PACKET_LOG.Length; k++)
                        {
                            string str = this.NETWORK_PJ_PACKET_LOG[k];
                            dataGridView2.Columns.Add(str, str);
                            dataGridView2.Columns[k].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            // Fill weights are relative. The No. column gets 30, Protocol gets 50
                            // and the other four get 100 each, so out of a total of 480 the No.
                            // column takes about 6 percent of the width.
                            int iWeight = 100;
                            if (k == 0)
                            {
                                iWeight = 30;
                            }
                            else if (k == 4)
                            {
                                iWeight = 50;
                            }
                            dataGridView2.Columns[k].FillWeight = iWeight;
                        }

                        DataGridView dataGridView3 = new DataGridView();
                        dataGridView3.Location = new Point(50, 140);
                        // Taller than the packet log grid (210 px against 100) to fit the twelve
                        // PACKET_INFO_ROW rows below the PJInfo grid.
                        dataGridView3.Size = new Size(this.TabControl_NetworkDiag.Size.Width - 100, 210);
                        dataGridView3.ColumnHeadersHeight = 20;
                        dataGridView3.AllowUserToAddRows = false;
                        dataGridView3.AllowUserToDeleteRows = false;
                        dataGridView3.AllowUserToResizeRows = false;
                        dataGridView3.ReadOnly = true;
                        dataGridView3.RowHeadersVisible = false;
                        dataGridView3.BackgroundColor = Color.FromArgb(26, 26, 26);
                        dataGridView3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                        dataGridView3.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                        dataGridView3.ColumnHeadersDefaultCellStyle.BackColor = Color.Black;
                        dataGridView3.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                        dataGridView3.DefaultCellStyle.SelectionBackColor = Color.FromArgb(109, 103, 33);
                        dataGridView3.DefaultCellStyle.SelectionForeColor = Color.FloralWhite;
                        dataGridView3.DefaultCellStyle.BackColor = Color.FromArgb(26, 26, 26);
                        dataGridView3.DefaultCellStyle.ForeColor = Color.White;
                        dataGridView3.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridView3.EnableHeadersVisualStyles = false;
                        dataGridView3.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                        dataGridView3.Name = "PacketInfo";
                        for (int k = 0; k < this.PACKET_INFO_COLUMN.Length; k++)
                        {
                            string str = this.PACKET_INFO_COLUMN[k];
                            dataGridView3.Columns.Add(str, str);
                            dataGridView3.Columns[k].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        }
                        for (int k = 0; k < this.PACKET_INFO_ROW.Length; k++)
                        {
                            dataGridView3.Rows.Add(new object[] { this.PACKET_INFO_ROW[k] });
                        }

                        Button btnPacketLog = new Button();
                        btnPacketLog.BackColor = Color.FromArgb(26, 26, 26);
                        btnPacketLog.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
                        btnPacketLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                        btnPacketLog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                        // The bottom-right button pair: Packet Log sits 250 px and Save 125 px
                        // left of page 0's right edge, both 31 px above its bottom.
                        btnPacketLog.Location = new Point(TabControl_NetworkDiag.TabPages[0].Size.Width - 250, TabControl_NetworkDiag.TabPages[0].Size.Height - 31);
                        btnPacketLog.Name = "btnPJPacketLog";
                        btnPacketLog.Size = new Size(120, 28);
                        btnPacketLog.Text = "Packet Log";
                        btnPacketLog.UseVisualStyleBackColor = false;
                        btnPacketLog.Click += new EventHandler(this.btnPJPacketLog_Click);

                        Button btnSave = new Button();
                        btnSave.BackColor = Color.FromArgb(26, 26, 26);
                        btnSave.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
                        btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                        btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                        btnSave.Location = new Point(TabControl_NetworkDiag.TabPages[0].Size.Width - 125, TabControl_NetworkDiag.TabPages[0].Size.Height - 31);
                        btnSave.Name = "btnPJDataSave";
                        btnSave.Size = new Size(120, 28);
                        btnSave.Text = "Save";
                        btnSave.UseVisualStyleBackColor = false;
                        btnSave.Click += new EventHandler(this.btnPJDataSave_Click);

                        tabPage.Controls.Add(btn);
                        tabPage.Controls.Add(dataGridView);
                        tabPage.Controls.Add(dataGridView2);
                        tabPage.Controls.Add(dataGridView3);
                        tabPage.Controls.Add(btnPacketLog);
                        tabPage.Controls.Add(btnSave);

                        this.TabControl_NetworkDiag.TabPages.Add(tabPage);

                        // Index of the page just added. The Tag set here replaces the projector
                        // object assigned earlier with the address string, which is what
                        // SetPJInfoData compares against.
                        int tabIndex = tabPage.TabIndex - 1;
                        this.TabControl_NetworkDiag.TabPages[tabIndex].Tag = list[i].TargetPJIPAddress;
                    }
                }
            }
            catch
            {
            }
        }

        private void _SetPJInfoDataInvoke(List<NetworkDiagPJStatus> lstStatus)
        {
            if (this.InvokeRequired)
            {
                Invoke(new SetPJInfoDataDelegate(this.SetPJInfoData), lstStatus);
            }
            else
            {
                this.SetPJInfoData(lstStatus);
            }
        }

        /// <summary>
        /// Fills each projector tab from its status. The page is found by casting its Tag to string
        /// and comparing it with the status address. The Local PC page's Tag is not set here, and
        /// casting null to string is allowed. Within the page, grids are told apart by Name, and
        /// empty strings and missing sections are shown as '---'.
        /// </summary>
        private void SetPJInfoData(List<NetworkDiagPJStatus> list)
        {
            if (list.Count == 0)
            {
                return;
            }

            for (int i = 0; i < list.Count; i++)
            {
                NetworkDiagPJStatus info = list[i];
                if (info != null)
                {
                    int tabIndex = -1;
                    for (int j = 0; j < this.TabControl_NetworkDiag.TabCount; j++)
                    {
                        if ((string)this.TabControl_NetworkDiag.TabPages[j].Tag == info.TargetPJIPAddress)
                        {
                            tabIndex = j;
                            break;
                        }
                    }
                    // A status with no matching page ends the whole loop, so statuses after it are
                    // not shown.
                    if (tabIndex == -1)
                    {
                        break;
                    }
                    for (int j = 0; j < this.TabControl_NetworkDiag.TabPages[tabIndex].Controls.Count; j++)
                    {
                        string ctlName = this.TabControl_NetworkDiag.TabPages[tabIndex].Controls[j].Name;
                        if (ctlName == "PJInfo")
                        {
                            DataGridView dataGridView = (DataGridView)this.TabControl_NetworkDiag.TabPages[tabIndex].Controls[j];
                            // PJLink values go to column 1: port and connection limit in rows 0
                            // and 1, connections in row 2. A missing PJLink section fills all
                            // three cells with '---'.
                            if (list[i].SessionInfo.PJLink != null)
                            {
                                dataGridView[1, 0].Value = (list[i].SessionInfo.PJLink.port_no != string.Empty) ? list[i].SessionInfo.PJLink.port_no : "---";
                                dataGridView[1, 1].Value = (list[i].SessionInfo.PJLink.connection_max != string.Empty) ? list[i].SessionInfo.PJLink.connection_max : "---";
                                string strConnect = string.Empty;
                                if (list[i].SessionInfo.PJLink.connection != null)
                                {
                                    for (int k = 0; k < list[i].SessionInfo.PJLink.connection.Length; k++)
                                    {
                                        // Connections are joined as foreign/state pairs, with a
                                        // separator added before every pair after the first. An
                                        // empty connection array leaves the text empty, and the
                                        // cell then shows '---'.
                                        if (strConnect != string.Empty) { strConnect += "\\r\\n"; }
                                        strConnect += list[i].SessionInfo.PJLink.connection[k].foreign;
                                        strConnect += "/";
                                        strConnect += list[i].SessionInfo.PJLink.connection[k].state;
                                    }

                                    dataGridView[1, 2].Value = (strConnect != string.Empty) ? strConnect : "---";
                                }
                                else
                                {
                                    dataGridView[1, 2].Value = "---";
                                }
                            }
                            else
                            {
                                dataGridView[1, 0].Value = "---";
                                dataGridView[1, 1].Value = "---";
                                dataGridView[1, 2].Value = "---";
                            }

                            // The MIS block mirrors the PJLink block in column 2.
                            if (list[i].SessionInfo.MIS != null)
                            {
                                dataGridView[2, 0].Value = (list[i].SessionInfo.MIS.port_no != string.Empty) ? list[i].SessionInfo.MIS.port_no : "---";
                                dataGridView[2, 1].Value = (list[i].SessionInfo.MIS.connection_max != string.Empty) ? list[i].SessionInfo.MIS.connection_max : "---";
                                string strConnect = string.Empty;
                                if (list[i].SessionInfo.MIS.connection != null)
                                {
                                    for (int k = 0; k < list[i].SessionInfo.MIS.connection.Length; k++)
                                    {
                                        if (strConnect != string.Empty) { strConnect += "\\r\\n"; }
                                        strConnect += list[i].SessionInfo.MIS.connection[k].foreign;
                                        strConnect += "/";
                                        strConnect += list[i].SessionInfo.MIS.connection[k].state;
                                    }

                                    dataGridView[2, 2].Value = (strConnect != string.Empty) ? strConnect : "---";
                                }
                                else
                                {
                                    dataGridView[2, 2].Value = "---";
                                }
                            }
                            else
                            {
                                dataGridView[2, 0].Value = "---";
                                dataGridView[2, 1].Value = "---";
                                dataGridView[2, 2].Value = "---";
                            }
                        }
                        else if (ctlName == "PacketLog")
                        {
                            DataGridView dataGridView = (DataGridView)this.TabControl_NetworkDiag.TabPages[tabIndex].Controls[j];
                            // Packet log
                            if (list[i].PacketLogInfo.packet_log != null)
                            {
                                for (int k = 0; k < list[i].PacketLogInfo.packet_log.Length; k++)
                                {
                                    dataGridView.Rows.Add();
                                    dataGridView[0, k].Value = (k+1).ToString();
                                    dataGridView[1, k].Value = (list[i].PacketLogInfo.packet_log[k].time != string.Empty) ? list[i].PacketLogInfo.packet_log[k].time : "---";
                                    dataGridView[2, k].Value = (list[i].PacketLogInfo.packet_log[k].src != string.Empty) ? list[i].PacketLogInfo.packet_log[k].src : "---";
                                    dataGridView[3, k].Value = (list[i].PacketLogInfo.packet_log[k].dst != string.Empty) ? list[i].PacketLogInfo.packet_log[k].dst : "---";
                                    dataGridView[4, k].Value = (list[i].PacketLogInfo.packet_log[k].method != string.Empty) ? list[i].PacketLogInfo.packet_log[k].method : "---";
                                    dataGridView[5, k].Value = (list[i].PacketLogInfo.packet_log[k].note != string.Empty) ? list[i].PacketLogInfo.packet_log[k].note : "---";
                                }
                            }
                            else
                            {
                                dataGridView.Rows.Add();
                                dataGridView[0, 0].Value = "---";
                                dataGridView[1, 0].Value = "---";
                                dataGridView[2, 0].Value = "---";
                                dataGridView[3, 0].Value = "---";
                                dataGridView[4, 0].Value = "---";
                                dataGridView[5, 0].Value = "---";
                            }
                        }
                        else if (ctlName == "PacketInfo")
                        {
                            DataGridView dataGridView = (DataGridView)this.TabControl_NetworkDiag.TabPages[tabIndex].Controls[j];
                            // Wired packets
                            if (list[i].WiredStatus.wired_lan != null)
                            {
                                // Wired adapter values go to column 1. The RX and TX groups are
                                // each checked for null and fall back to '---' as a group. A
                                // missing adapter fills all twelve rows with '---'.
                                dataGridView[1, 0].Value = (list[i].WiredStatus.wired_lan.MAC_address != string.Empty) ? list[i].WiredStatus.wired_lan.MAC_address : "---";
                                dataGridView[1, 1].Value = (list[i].WiredStatus.wired_lan.packets_info.collisions != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.collisions : "---";
                                if (list[i].WiredStatus.wired_lan.packets_info.RX != null)
                                {
                                    dataGridView[1, 2].Value = (list[i].WiredStatus.wired_lan.packets_info.RX.packets != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.RX.packets : "---";
                                    dataGridView[1, 3].Value = (list[i].WiredStatus.wired_lan.packets_info.RX.errors != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.RX.errors : "---";
                                    dataGridView[1, 4].Value = (list[i].WiredStatus.wired_lan.packets_info.RX.dropped != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.RX.dropped : "---";
                                    dataGridView[1, 5].Value = (list[i].WiredStatus.wired_lan.packets_info.RX.overruns != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.RX.overruns : "---";
                                    dataGridView[1, 6].Value = (list[i].WiredStatus.wired_lan.packets_info.RX.frame != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.RX.frame : "---";
                                }
                                else
                                {
                                    dataGridView[1, 2].Value = "---";
                                    dataGridView[1, 3].Value = "---";
                                    dataGridView[1, 4].Value = "---";
                                    dataGridView[1, 5].Value = "---";
                                    dataGridView[1, 6].Value = "---";
                                }
                                if (list[i].WiredStatus.wired_lan.packets_info.TX != null)
                                {
                                    dataGridView[1, 7].Value = (list[i].WiredStatus.wired_lan.packets_info.TX.packets != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.TX.packets : "---";
                                    dataGridView[1, 8].Value = (list[i].WiredStatus.wired_lan.packets_info.TX.errors != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.TX.errors : "---";
                                    dataGridView[1, 9].Value = (list[i].WiredStatus.wired_lan.packets_info.TX.dropped != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.TX.dropped : "---";
                                    dataGridView[1, 10].Value = (list[i].WiredStatus.wired_lan.packets_info.TX.overruns != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.TX.overruns : "---";
                                    dataGridView[1, 11].Value = (list[i].WiredStatus.wired_lan.packets_info.TX.carrier != string.Empty) ? list[i].WiredStatus.wired_lan.packets_info.TX.carrier : "---";
                                }
                                else
                                {
                                    dataGridView[1, 7].Value = "---";
                                    dataGridView[1, 8].Value = "---";
                                    dataGridView[1, 9].Value = "---";
                                    dataGridView[1, 10].Value = "---";
                                    dataGridView[1, 11].Value = "---";
                                }
                            }
                            else
                            {
                                dataGridView[1, 0].Value = "---";
                                dataGridView[1, 1].Value = "---";
                                dataGridView[1, 2].Value = "---";
                                dataGridView[1, 3].Value = "---";
                                dataGridView[1, 4].Value = "---";
                                dataGridView[1, 5].Value = "---";
                                dataGridView[1, 6].Value = "---";
                                dataGridView[1, 7].Value = "---";
                                dataGridView[1, 8].Value = "---";
                                dataGridView[1, 9].Value = "---";
                                dataGridView[1, 10].Value = "---";
                                dataGridView[1, 11].Value = "---";
                            }

                            // Wireless pakcets
                            if (list[i].WirelessStatus.wireless_lan != null)
                            {
                                // The wireless block mirrors the wired one in column 2, with the
                                // same null checks and fallbacks.
                                dataGridView[2, 0].Value = (list[i].WirelessStatus.wireless_lan.MAC_address != string.Empty) ? list[i].WirelessStatus.wireless_lan.MAC_address : "---";
                                dataGridView[2, 1].Value = (list[i].WirelessStatus.wireless_lan.packets_info.collisions != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.collisions : "---";
                                if (list[i].WirelessStatus.wireless_lan.packets_info.RX != null)
                                {
                                    dataGridView[2, 2].Value = (list[i].WirelessStatus.wireless_lan.packets_info.RX.packets != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.RX.packets : "---";
                                    dataGridView[2, 3].Value = (list[i].WirelessStatus.wireless_lan.packets_info.RX.errors != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.RX.errors : "---";
                                    dataGridView[2, 4].Value = (list[i].WirelessStatus.wireless_lan.packets_info.RX.dropped != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.RX.dropped : "---";
                                    dataGridView[2, 5].Value = (list[i].WirelessStatus.wireless_lan.packets_info.RX.overruns != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.RX.overruns : "---";
                                    dataGridView[2, 6].Value = (list[i].WirelessStatus.wireless_lan.packets_info.RX.frame != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.RX.frame : "---";
                                }
                                else
                                {
                                    dataGridView[2, 2].Value = "---";
                                    dataGridView[2, 3].Value = "---";
                                    dataGridView[2, 4].Value = "---";
                                    dataGridView[2, 5].Value = "---";
                                    dataGridView[2, 6].Value = "---";
                                }
                                if (list[i].WirelessStatus.wireless_lan.packets_info.TX != null)
                                {
                                    dataGridView[2, 7].Value = (list[i].WirelessStatus.wireless_lan.packets_info.TX.packets != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.TX.packets : "---";
                                    dataGridView[2, 8].Value = (list[i].WirelessStatus.wireless_lan.packets_info.TX.errors != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.TX.errors : "---";
                                    dataGridView[2, 9].Value = (list[i].WirelessStatus.wireless_lan.packets_info.TX.dropped != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.TX.dropped : "---";
                                    dataGridView[2, 10].Value = (list[i].WirelessStatus.wireless_lan.packets_info.TX.overruns != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.TX.overruns : "---";
                                    dataGridView[2, 11].Value = (list[i].WirelessStatus.wireless_lan.packets_info.TX.carrier != string.Empty) ? list[i].WirelessStatus.wireless_lan.packets_info.TX.carrier : "---";
                                }
                                else
                                {
                                    dataGridView[2, 7].Value = "---";
                                    dataGridView[2, 8].Value = "---";
                                    dataGridView[2, 9].Value = "---";
                                    dataGridView[2, 10].Value = "---";
                                    dataGridView[2, 11].Value = "---";
                                }
                            }
                            else
                            {
                                dataGridView[2, 0].Value = "---";
                                dataGridView[2, 1].Value = "---";
                                dataGridView[2, 2].Value = "---";
                                dataGridView[2, 3].Value = "---";
                                dataGridView[2, 4].Value = "---";
                                dataGridView[2, 5].Value = "---";
                                dataGridView[2, 6].Value = "---";
                                dataGridView[2, 7].Value = "---";
                                dataGridView[2, 8].Value = "---";
                                dataGridView[2, 9].Value = "---";
                                dataGridView[2, 10].Value = "---";
                                dataGridView[2, 11].Value = "---";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used by GetProjectorNetworkInfo on the worker thread to re-enable the refreshed tab's
        /// buttons.
        /// </summary>
        private void _SetButtonEnableInvoke(TabPage targetTab, bool bEnable)
        {
            if (this.InvokeRequired)
            {
                Invoke(new SetButtonEnableDelegate(this.SetButtonEnable), targetTab, bEnable);
            }
            else
            {
                this.SetButtonEnable(targetTab, bEnable);
            }
        }

        /// <summary>
        /// Matches the three per-tab buttons by Name. Disabled buttons get the system control
        /// colour with dim grey text; enabled ones get black with white text, the same scheme as
        /// the top buttons. A null tab is ignored, which covers the first load when _targetTab is
        /// unset.
        /// </summary>
        private void SetButtonEnable(TabPage targetTab, bool bEnable)
        {
            if (targetTab == null) { return; }
            for (int i = 0; i < targetTab.Controls.Count; i++)
            {
                if ((targetTab.Controls[i].Name == "btnPJUpdate") || (targetTab.Controls[i].Name == "btnPJPacketLog") || (targetTab.Controls[i].Name == "btnPJDataSave"))
                {
                    if (!bEnable)
                    {
                        targetTab.Controls[i].Enabled = false;
                        targetTab.Controls[i].BackColor = SystemColors.Control;
                        targetTab.Controls[i].ForeColor = Color.DimGray;
                    }
                    else
                    {
                        targetTab.Controls[i].Enabled = true;
                        targetTab.Controls[i].BackColor = Color.Black;
                        targetTab.Controls[i].ForeColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Viewがロードされたときに発生します。データの取得を開始します。
        /// </summary>
        private void NetworkDiagView_Load(object sender, EventArgs e)
        {
            // A close request made before load skips all collection, and the buttons stay in their
            // designer state.
            if (this._bCloseRequest)
            {
                return;
            }
            // Marks the run active and greys out the three top buttons before any work starts. The
            // update and local save handlers return early until SetTabControl re-enables them.
            this._bProgressInfoFlag = true;
            this.btnUpdate.Enabled = false;
            this.btnUpdate.BackColor = SystemColors.Control;
            this.btnUpdate.ForeColor = Color.DimGray;
            this.btnLocalPCSave.Enabled = false;
            this.btnLocalPCSave.BackColor = SystemColors.Control;
            this.btnLocalPCSave.ForeColor = Color.DimGray;
            this.btnNetworkDiag.Enabled = false;
            this.btnNetworkDiag.BackColor = SystemColors.Control;
            this.btnNetworkDiag.ForeColor = Color.DimGray;
            // Arms the progress timer. The first tick, about one second later, shows the animated
            // text.
            this._processTimer.Change(PROGRESS_TIMER, Timeout.Infinite);
            // Both lists start empty for the new run. Status entries from a previous load are
            // dropped so only fresh results build tabs.
            this._lstNetworkDiagInfo.Clear();
            this._lstNetworkDiagPJStatusInfo.Clear();

            try
            {
                // Pre-fills one row per NETWORK_INFO label with '---' in the three value columns.
                // CreateGridData later matches collected entries to these rows by label.
                this.DataGridView_LocalPC.Rows.Clear();

                for (int i = 0; i < this.NETWORK_INFO.Length; i++)
                {
                    DataGridView_LocalPC.Rows.Add();
                    DataGridView_LocalPC[0, i].Value = this.NETWORK_INFO[i];
                    DataGridView_LocalPC[1, i].Value = "---";
                    DataGridView_LocalPC[2, i].Value = "---";
                    DataGridView_LocalPC[3, i].Value = "---";
                }

                // A background thread does not keep the process alive on exit. The exceptions the
                // surrounding catch handles come only from filling the grid or starting the
                // thread, not from the work itself.
                this._thread = new Thread(new ParameterizedThreadStart(this.CreateNetworkInfoThread));
                this._thread.IsBackground = true;
                this._thread.Start(this._lstProjInfo);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes only the local data on a background thread. Projector tabs are left as they
        /// are.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (this._bProgressInfoFlag)
            {
                return;
            }
            // Cleared here and again by the worker, so the new run starts from an empty list while
            // the snapshot keeps the previous run.
            this._lstNetworkDiagInfo.Clear();
            this._bProgressInfoFlag = true;
            // Reset to 0 so that the immediate SetProgressMessage shows just a space and steps the
            // count to 1.
            this._iProgressMessageCnt = 0;

            this.btnUpdate.Enabled = false;
            this.btnUpdate.BackColor = SystemColors.Control;
            this.btnUpdate.ForeColor = Color.DimGray;
            this.btnLocalPCSave.Enabled = false;
            this.btnLocalPCSave.BackColor = SystemColors.Control;
            this.btnLocalPCSave.ForeColor = Color.DimGray;
            this.btnNetworkDiag.Enabled = false;
            this.btnNetworkDiag.BackColor = SystemColors.Control;
            this.btnNetworkDiag.ForeColor = Color.DimGray;

            this.SetProgressMessage(false);
            this._processTimer.Change(PROGRESS_TIMER, Timeout.Infinite);

            this._pjDatathread = new Thread(new ThreadStart(CreateLocalPCDataInfoThread));
            this._pjDatathread.IsBackground = true;
            this._pjDatathread.Start();
        }

        /// <summary>
        /// Does nothing while a run is active; otherwise it writes whatever the Local PC and trace
        /// grids show now.
        /// </summary>
        private void btnLocalPCSave_Click(object sender, EventArgs e)
        {
            if (this._bProgressInfoFlag)
            {
                return;
            }

            SaveNetworkDiagInfo();
        }

        /// <summary>
        /// Refreshes one projector. The selected tab's text is its address, which is matched
        /// against _lstProjInfo. The tab is remembered in _targetTab so GetProjectorNetworkInfo can
        /// re-enable its buttons when the workers finish.
        /// </summary>
        private void btnPJUpdate_Click(object sender, EventArgs e)
        {
            if (this._bProgressInfoFlag)
            {
                return;
            }

            this._bProgressInfoFlag = true;
            this._iProgressMessageCnt = 0;
            this.SetProgressMessage(false);
            
            List<ClsProjectorInfo> lstPJData = new List<ClsProjectorInfo>();
            TabPage targetTab = this.TabControl_NetworkDiag.SelectedTab;
            this._targetTab = targetTab;
            string ipAddr = targetTab.Text;
            for (int i = 0; i < this._lstProjInfo.Count; i++)
            {
                if (ipAddr == this._lstProjInfo[i].IPAddressStr)
                {
                    lstPJData.Add(this._lstProjInfo[i]);
                    break;
                }
            }
            // When no projector matches, for example with the Local PC tab selected, no thread is
            // started and the tab's buttons stay as they are.
            if (lstPJData.Count > 0)
            {
                this._processTimer.Change(PROGRESS_TIMER, Timeout.Infinite);
                this.SetButtonEnable(targetTab, false);
                this._pjDatathread = new Thread(new ParameterizedThreadStart(CreatePJDataInfoThread));
                this._pjDatathread.IsBackground = true;
                this._pjDatathread.Start(lstPJData);
            }
        }

        /// <summary>
        /// Runs the whole capture sequence on the UI thread: start a capture with count '100' aimed
        /// at this PC's first IPv4 address, wait five seconds, stop, fetch the log, then delete the
        /// capture. The view does not respond during the wait. The log replaces PacketLogInfo on
        /// the stored status and, if it holds packets, is shown in a dialog.
        /// </summary>
        private void btnPJPacketLog_Click(object sender, EventArgs e)
        {
            TabPage targetTab = this.TabControl_NetworkDiag.SelectedTab;

            ClsProjectorInfo targetPJ = null;
            for (int i = 0; i < this._lstProjInfo.Count; i++)
            {
                if (targetTab.Text == this._lstProjInfo[i].IPAddressStr)
                {
                    targetPJ = this._lstProjInfo[i];
                    break;
                }
            }
            // Tabs that match no projector, such as Local PC, send nothing.
            if (targetPJ == null)
            {
                return;
            }

            NetworkDiagRequestSetting request = new NetworkDiagRequestSetting();
            request.request = "packet_capture_start";
            CaputureParam captureParam = new CaputureParam();
            string myip = string.Empty;
            // ローカルにおけるIPv4アドレスを取得する
            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    // IPv4のアドレスが見つかったら、それを自分のアドレスとする
                    myip = ip.ToString();
                    break;
                }
            }
            // Empty when the host has no IPv4 address. pj_port, protocol and timeout are sent as
            // empty strings.
            captureParam.host = myip;
            captureParam.pj_port = string.Empty;
            captureParam.protocol = string.Empty;
            captureParam.count = "100";
            captureParam.timeout = string.Empty;
            NetworkDiagPacketCaptureResponse capture = _BRIRORENCommand.requestGetNetworkDiagPacketCaptureCommand(targetPJ, request, captureParam);

            // Wait 
            Thread.Sleep(5000);

            // Packet Capture stop
            request.request = "packet_capture_stop";
            // Stop, log and delete reuse the same request object, with only its request string
            // changed between calls.
            capture = _BRIRORENCommand.requestGetNetworkDiagPacketCaptureCommand(targetPJ, request, captureParam);

            // Packet Log
            request.request = "packet_log";
            // The log request is sent with an empty host.
            TargetHost targetHost = new TargetHost();
            targetHost.host = string.Empty;
            NetworkDiagPacketLogResponse log = _BRIRORENCommand.requestGetNetworkDiagPacketLogCommand(targetPJ, request, targetHost);

            // Packet Capture delete
            request.request = "packet_capture_delete";
            capture = _BRIRORENCommand.requestGetNetworkDiagPacketCaptureCommand(targetPJ, request, captureParam);

            // Only a projector that already has a status entry keeps the fetched log. Otherwise,
            // or when the log has no packet_log array, the 'No packet log data.' message appears.
            NetworkDiagPJStatus logDisp = null;
            for (int i = 0; i < this._lstNetworkDiagPJStatusInfo.Count; i++)
            {
                if (targetTab.Text == this._lstNetworkDiagPJStatusInfo[i].TargetPJIPAddress)
                {
                    this._lstNetworkDiagPJStatusInfo[i].PacketLogInfo = log;
                    logDisp = this._lstNetworkDiagPJStatusInfo[i];
                    break;
                }
            }

            if ((logDisp != null) && (logDisp.PacketLogInfo.packet_log != null))
            {
                // Modal dialog. It is disposed when closed.
                using (var frm = new NetworkDiagPacketLogForm())
                {
                    frm.SetNetworkPJStatus(logDisp);
                    frm.ShowDialog();
                }
            }
            else
            {
                IxritecMessageBox.Show("No packet log data.",ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The selected tab's text is the projector address that SavePJDataInfo looks up.
        /// </summary>
        private void btnPJDataSave_Click(object sender, EventArgs e)
        {
            TabPage targetTab = this.TabControl_NetworkDiag.SelectedTab;
            SavePJDataInfo(targetTab.Text);
        }

        private void btnNetworkDiag_Click(object sender, EventArgs e)
        {
            // Passes the current route list, local entries and CPU and memory values to the
            // topology dialog. The designer creates this button hidden.
            using (var frm = new NetworkTopologyForm())
            {
                frm.SetRouteEntry(this._lstRouteEntry);
                frm.SetNetworkPCDataInfo(this._lstNetworkDiagInfo);
                frm.SetCPUInfo(this._cpuUsage, this._memoryUsage);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Load-time worker. It collects local data first, then queries all projectors, then makes
        /// one marshalled call that fills the grids and builds the tabs. The DateTime entry is
        /// added first, so it records the start of the run.
        /// </summary>
        private void CreateNetworkInfoThread(object obj)
        {
            CreateListData("DateTime", DateTime.Now.ToString());

            GetNetworkInformation();

            // Blocks until every projector worker has finished or the wait gives up. For a
            // non-empty list it also stops the progress display before SetTabControl runs.
            GetProjectorNetworkInfo(this._lstProjInfo);

            // 処理が完了したので、親クラスに通知する(はず)
            _SetTabControlInvoke(this._lstNetworkDiagInfo, this._lstNetworkDiagPJStatusInfo);
        }

        /// <summary>
        /// Local-only worker. The empty status list makes SetTabControl skip the projector tabs.
        /// </summary>
        private void CreateLocalPCDataInfoThread()
        {
            this._lstNetworkDiagInfo.Clear();
            CreateListData("DateTime", DateTime.Now.ToString());

            GetNetworkInformation();

            List<NetworkDiagPJStatus> lstPJ = new List<NetworkDiagPJStatus>();

            // 処理が完了したので、親クラスに通知する(はず)
            _SetTabControlInvoke(this._lstNetworkDiagInfo, lstPJ);
        }

        /// <summary>
        /// Per-projector refresh: re-queries the given projectors, replaces their status entries
        /// and refills their pages' grids.
        /// </summary>
        private void CreatePJDataInfoThread(object obj)
        {
            // The list holds the single projector chosen in btnPJUpdate_Click.
            List<ClsProjectorInfo> lstProjData = (List<ClsProjectorInfo>)obj;

            GetProjectorNetworkInfo(lstProjData);

            // Passes the whole status list, so every projector tab is refilled, not only the
            // refreshed one.
            _SetPJInfoDataInvoke(this._lstNetworkDiagPJStatusInfo);
        }

        /// <summary>
        /// Appends one name/value pair. Duplicate names are kept, and the grid shows the first
        /// match.
        /// </summary>
        private void CreateListData(string name, string data)
        {
            NetworkDataInfo info = new NetworkDataInfo();
            info.NetworkInfo = name;
            info.NetworkInfoData = data;
            this._lstNetworkDiagInfo.Add(info);
        }

        /// <summary>
        /// For each grid row, finds the first entry whose name equals the row label and writes its
        /// value to Current Data. When a snapshot exists, Last Data and Diff come from the snapshot
        /// at the same list index i, which relies on both runs appending entries in the same order.
        /// Rows with no matching entry keep their previous cells.
        /// </summary>
        private void CreateGridData()
        {
            try
            {
                for (int j = 0; j < this.DataGridView_LocalPC.Rows.Count; j++)
                {
                    string rowName = (string)this.DataGridView_LocalPC[0, j].Value;

                    for (int i = 0; i < this._lstNetworkDiagInfo.Count; i++)
                    {
                        if (this._lstNetworkDiagInfo[i].NetworkInfo == rowName)
                        {
                            this.DataGridView_LocalPC[1, j].Value = this._lstNetworkDiagInfo[i].NetworkInfoData;

                            if (this._lstLastNetworkDiagInfo.Count > 0)
                            {
                                this.DataGridView_LocalPC[2, j].Value = this._lstLastNetworkDiagInfo[i].NetworkInfoData;

                                // Rows 0 to 2 (DateTime, Speed and NumberOfIPAddress) show '---'.
                                // From row 3 on, Diff is the current value minus the last one; for
                                // example, Send Packets of 1500 now and 1200 before gives 300. A
                                // value that long.Parse rejects throws, and the catch below then
                                // stops filling all later rows.
                                if (j > 2)
                                {
                                    string strDiff = (long.Parse(this._lstNetworkDiagInfo[i].NetworkInfoData) - long.Parse(this._lstLastNetworkDiagInfo[i].NetworkInfoData)).ToString();
                                    this.DataGridView_LocalPC[3, j].Value = strDiff;
                                }
                                else
                                {
                                    this.DataGridView_LocalPC[3, j].Value = "---";
                                }
                            }
                            else
                            {
                                // No snapshot exists on the first run, so Last Data and Diff show
                                // '---'.
                                this.DataGridView_LocalPC[2, j].Value = "---";
                                this.DataGridView_LocalPC[3, j].Value = "---";
                            }

                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Collects in this order: CPU and memory, per-interface values, global IP and TCP
        /// counters, then route traces. Any exception silently skips the remaining steps, so later
        /// entries and the trace grid may be missing.
        /// </summary>
        private void GetNetworkInformation()
        {
            try
            {
                this.CheckPCDiagInfo();

                this.GetNetworkStatistics();

                this.GetIPStatictics(NetworkInterfaceComponent.IPv4);

                // Without the data singleton there are no projectors to trace. The local counters
                // already gathered are kept and routes are skipped.
                if (this._brirorenDataControl == null)
                {
                    return;
                }

                List<TracertEntry> lstEntry = new List<TracertEntry>();
                // lstEntry feeds the trace grid. _lstRouteEntry also receives the
                // projector-reported routes added below.
                this._lstRouteEntry.Clear();
                for (int j = 0; j < this._brirorenDataControl.ProjectorInfo.ProjectorList.Count; j++)
                {
                    // 電源オンの場合のみルートを取得
                    if (this._brirorenDataControl.ProjectorInfo.ProjectorList[j].PowerInfo != EnmPowerInfos.POWER_OFF)
                    {
                        // Traces up to 10 hops per projector, each ping waiting up to one second.
                        // For example, a projector that stops answering after hop 1 yields hop 1
                        // and a timed-out hop 2, and the check below then stops the trace.
                        foreach (var Entry in Tracert(this._brirorenDataControl.ProjectorInfo.ProjectorList[j].IPAddressStr, 10, PROGRESS_TIMER))
                        {
                            TracertEntry entry = new TracertEntry();
                            entry.Address = Entry.Address;
                            entry.HopID = Entry.HopID;
                            entry.Hostname = Entry.Hostname;
                            entry.HostIP = Entry.HostIP;
                            entry.ReplyStatus = Entry.ReplyStatus;
                            entry.ReplyTime = Entry.ReplyTime;

                            lstEntry.Add(entry);
                            this._lstRouteEntry.Add(entry);

                            // Stops at the first timed-out hop. Leaving the foreach also ends the
                            // iterator early.
                            if (entry.ReplyStatus == IPStatus.TimedOut)
                            {
                                break;
                            }
                        }
                    }
                }
                // Shows only the traced hops. The projector-reported routes added next go to
                // _lstRouteEntry only.
                this._SetPJTraceInvoke(lstEntry);

                // プロジェクタ自身へのルートが取得されなかった場合、プロジェクタに問い合わせた内容を表示
                for (int i = 0; i < this._brirorenDataControl.ProjectorInfo.ProjectorList.Count; i++)
                {
                    // For every projector, powered on or not, whose address never appears as a hop
                    // address, appends the routes the projector itself reported in LstRouteEntry.
                    bool bFind = false;
                    ClsProjectorInfo pjInfo = this._brirorenDataControl.ProjectorInfo.ProjectorList[i];

                    for (int j = 0; j < this._lstRouteEntry.Count; j++)
                    {
                        if (pjInfo.IPAddressStr == this._lstRouteEntry[j].Address)
                        {
                            bFind = true;
                            break;
                        }
                    }

                    if (!bFind)
                    {
                        for (int index = 0; index < pjInfo.LstRouteEntry.Count; index++)
                        {
                            TracertEntry routeEntry = pjInfo.LstRouteEntry[index];
                            this._lstRouteEntry.Add(routeEntry);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds Speed and the unicast counts for each IPv4-capable interface that is up and is
        /// neither loopback nor tunnel. With two such adapters there are two entries per label, and
        /// CreateGridData shows the first.
        /// </summary>
        private void GetNetworkStatistics()
        {
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                if ((n.OperationalStatus == OperationalStatus.Up) && (n.NetworkInterfaceType != NetworkInterfaceType.Loopback) && (n.NetworkInterfaceType != NetworkInterfaceType.Tunnel))
                {
                    IPInterfaceProperties adapterProperties = n.GetIPProperties();

                    if (adapterProperties != null)
                    {
                        foreach (UnicastIPAddressInformation info in adapterProperties.UnicastAddresses)
                        {
                        }

                        foreach (IPAddress address in adapterProperties.DnsAddresses)
                        {
                        }

                        foreach (IPAddress dhcp in adapterProperties.DhcpServerAddresses)
                        {
                        }

                        foreach (GatewayIPAddressInformation gateway in adapterProperties.GatewayAddresses)
                        {
                        }

                        foreach (IPAddress wins in adapterProperties.WinsServersAddresses)
                        {
                        }
                    }

                    if ((n.Supports(NetworkInterfaceComponent.IPv4)) == true)
                    {
                        IPv4InterfaceStatistics v4Stat = n.GetIPv4Statistics();
                        // Speed is bits per second divided by 1,000,000 with integer division. For
                        // example, 1,000,000,000 becomes 1000 and 54,000,000 becomes 54.
                        CreateListData(this.NETWORK_INFO[1], (n.Speed / 1000000).ToString());
                        CreateListData(this.NETWORK_INFO[9], v4Stat.UnicastPacketsSent.ToString());
                        CreateListData(this.NETWORK_INFO[10], v4Stat.UnicastPacketsReceived.ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Adds the global IP and TCP counters, each under the NETWORK_INFO label picked by index.
        /// The calls are not in label order; rows are matched by name later, so this order only
        /// decides list order, which must stay the same between runs. Any version other than IPv4
        /// or IPv6 throws ArgumentException.
        /// </summary>
        private void GetIPStatictics(NetworkInterfaceComponent version)
        {
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();
            IPGlobalStatistics ipPerInfo = null;

            switch (version)
            {
                case NetworkInterfaceComponent.IPv4:
                    ipPerInfo = ipGlobalProperties.GetIPv4GlobalStatistics();
                    break;
                case NetworkInterfaceComponent.IPv6:
                    ipPerInfo = ipGlobalProperties.GetIPv4GlobalStatistics();
                    break;
                default:
                    throw new ArgumentException("version");
            }

            IcmpV4Statistics icmpv4Stat = ipGlobalProperties.GetIcmpV4Statistics();

            TcpStatistics tcpInfo = ipGlobalProperties.GetTcpIPv4Statistics();

            if (ipPerInfo != null)
            {
                // Each label index here must match the meaning of its NETWORK_INFO entry. For
                // example, index 4 ('Send Packets') takes OutputPacketRequests.
                CreateListData(this.NETWORK_INFO[2], ipPerInfo.NumberOfIPAddresses.ToString());
                CreateListData(this.NETWORK_INFO[3], ipPerInfo.NumberOfRoutes.ToString());
                CreateListData(this.NETWORK_INFO[5], ipPerInfo.ReceivedPackets.ToString());
                CreateListData(this.NETWORK_INFO[6], ipPerInfo.ReceivedPacketsDelivered.ToString());
                CreateListData(this.NETWORK_INFO[7], ipPerInfo.ReceivedPacketsDiscarded.ToString());
                CreateListData(this.NETWORK_INFO[8], ipPerInfo.ReceivedPacketsForwarded.ToString());
                CreateListData(this.NETWORK_INFO[13], ipPerInfo.ReceivedPacketsWithUnknownProtocol.ToString());
                CreateListData(this.NETWORK_INFO[12], ipPerInfo.ReceivedPacketsWithAddressErrors.ToString());
                CreateListData(this.NETWORK_INFO[11], ipPerInfo.ReceivedPacketsWithHeadersErrors.ToString());
                CreateListData(this.NETWORK_INFO[4], ipPerInfo.OutputPacketRequests.ToString());
                CreateListData(this.NETWORK_INFO[14], ipPerInfo.OutputPacketRoutingDiscards.ToString());
                CreateListData(this.NETWORK_INFO[15], ipPerInfo.OutputPacketsDiscarded.ToString());
                CreateListData(this.NETWORK_INFO[16], ipPerInfo.OutputPacketsWithNoRoute.ToString());
                CreateListData(this.NETWORK_INFO[19], ipPerInfo.PacketReassembliesRequired.ToString());
                CreateListData(this.NETWORK_INFO[18], ipPerInfo.PacketReassemblyFailures.ToString());
                CreateListData(this.NETWORK_INFO[17], ipPerInfo.PacketReassemblyTimeout.ToString());
                CreateListData(this.NETWORK_INFO[21], ipPerInfo.PacketsFragmented.ToString());
                CreateListData(this.NETWORK_INFO[22], ipPerInfo.PacketFragmentFailures.ToString());
                CreateListData(this.NETWORK_INFO[20], ipPerInfo.PacketsReassembled.ToString());
            }

            if (tcpInfo != null)
            {
                // TCP counters fill labels 23 to 35, in label order.
                CreateListData(this.NETWORK_INFO[23], tcpInfo.MinimumTransmissionTimeout.ToString());
                CreateListData(this.NETWORK_INFO[24], tcpInfo.MaximumTransmissionTimeout.ToString());
                CreateListData(this.NETWORK_INFO[25], tcpInfo.ErrorsReceived.ToString());
                CreateListData(this.NETWORK_INFO[26], tcpInfo.CurrentConnections.ToString());
                CreateListData(this.NETWORK_INFO[27], tcpInfo.CumulativeConnections.ToString());
                CreateListData(this.NETWORK_INFO[28], tcpInfo.ConnectionsInitiated.ToString());
                CreateListData(this.NETWORK_INFO[29], tcpInfo.ConnectionsAccepted.ToString());
                CreateListData(this.NETWORK_INFO[30], tcpInfo.FailedConnectionAttempts.ToString());
                CreateListData(this.NETWORK_INFO[31], tcpInfo.ResetConnections.ToString());
                CreateListData(this.NETWORK_INFO[32], tcpInfo.ResetsSent.ToString());
                CreateListData(this.NETWORK_INFO[33], tcpInfo.SegmentsReceived.ToString());
                CreateListData(this.NETWORK_INFO[34], tcpInfo.SegmentsSent.ToString());
                CreateListData(this.NETWORK_INFO[35], tcpInfo.SegmentsResent.ToString());
            }
        }

        /// <summary>
        /// Iterator method, so the argument checks run on the first MoveNext, not at the call, and
        /// a bad address throws inside the caller's foreach. Each pass pings with a one-byte buffer
        /// and Don't Fragment set, starting at TTL 1, and yields one entry per hop with the TTL
        /// used as HopID. The loop ends on a Success reply or once TTL passes maxHops; for example,
        /// a target three hops away yields hops 1, 2 and 3.
        /// </summary>
        private IEnumerable<TracertEntry> Tracert(string ipAddress, int maxHops, int timeout)
        {
            IPAddress address;

            if (!IPAddress.TryParse(ipAddress, out address))
            {
                throw new ArgumentException(string.Format("{0} is not a valid IP address.", ipAddress));
            }

            if (maxHops < 1)
            {
                throw new ArgumentException("Max hops can't be lower than 1.");
            }

            if (timeout < 1)
            {
                throw new ArgumentException("Timeout value must be higher than 0.");
            }

            Ping pingSender = new Ping();
            // TTL 1 makes the first router reply. Each later probe allows one more hop.
            PingOptions pingOptions = new PingOptions(1, true);
            Stopwatch pingReplyTime = new Stopwatch();
            PingReply reply;

            do
            {
                pingReplyTime.Start();
                // Reply time is wall time measured around Send, so a timed-out hop reads close to
                // the timeout value.
                reply = pingSender.Send(address, timeout, new byte[1], pingOptions);
                pingReplyTime.Stop();

                string hostname = string.Empty;
                string hostIP = string.Empty;

                // Reverse DNS lookup for the replying address. If the lookup throws
                // SocketException, hostname and hostIP both stay empty; if the entry has no IPv4
                // address, hostIP becomes '---'.
                if (reply.Address != null)
                {
                    try
                    {
                        IPHostEntry host = Dns.GetHostEntry(reply.Address);
                        hostname = host.HostName;

                        for (int i = 0; i < host.AddressList.Length; i++)
                        {
                            if (host.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                            {
                                hostIP = host.AddressList[i].ToString();
                                break;
                            }
                        }

                        hostIP = (hostIP != string.Empty) ? hostIP : "---";

                    }
                    catch (SocketException)
                    {
                        // The specified IP address has no host entry.
                    }
                }

                // Address is 'N/A' when the reply carries no address, for example on a timeout.
                yield return new TracertEntry
                {
                    HopID = pingOptions.Ttl,
                    Address = reply.Address == null ? "N/A" : reply.Address.ToString(),
                    Hostname = hostname,
                    HostIP = hostIP,
                    ReplyTime = pingReplyTime.ElapsedMilliseconds,
                    ReplyStatus = reply.Status
                };

                // TTL grows by one per hop, and the stopwatch is cleared so each hop is timed on
                // its own.
                pingOptions.Ttl++;
                pingReplyTime.Reset();
            }
            while (reply.Status != IPStatus.Success && pingOptions.Ttl <= maxHops);

            if (pingSender != null)
            {
                pingSender.Dispose();
            }

        }

        /// <summary>
        /// PC情報を取得する。
        /// </summary>
        private void CheckPCDiagInfo()
        {
            // The first NextValue of a processor counter returns 0, so it is read once, one second
            // passes, and the second reading is kept.
            PerformanceCounter cpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
            float firstValue = 0;
            firstValue = cpuCounter.NextValue();
            System.Threading.Thread.Sleep(PROGRESS_TIMER);

            firstValue = cpuCounter.NextValue();
            // The label truncates while _cpuUsage rounds up. For example, 12.4 shows '12%' and
            // stores 13.
            string cpuInfo = string.Format("{0}%", ((int)firstValue).ToString());
            this._cpuUsage = (int)Math.Ceiling(firstValue);

            // Reads memory figures from WMI's Win32_OperatingSystem class. The loop keeps the
            // values from the last instance returned.
            ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
            ManagementObjectCollection moc = mc.GetInstances();
            string memoryInfo = string.Empty;

            // メモリ使用量の取得
            foreach (ManagementObject item in moc)
            {
                object TotalVisibleMemorySize = item["TotalVisibleMemorySize"];
                object FreePhysicalMemory = item["FreePhysicalMemory"];
                // Used percentage of visible memory, with integer division. For example, a total
                // of 8,000,000 and 2,000,000 free give 6,000,000 used, and 6,000,000 * 100 /
                // 8,000,000 = 75, shown as '75% = (6000000/8000000)'. Unboxing to ulong succeeds
                // only for boxed UInt64 values.
                UInt64 apmap = ((ulong)TotalVisibleMemorySize - (ulong)FreePhysicalMemory) * 100 / (ulong)TotalVisibleMemorySize;
                memoryInfo = string.Format("{0}% = ({1}/{2})", ((ulong)apmap).ToString(), ((ulong)TotalVisibleMemorySize - (ulong)FreePhysicalMemory).ToString(), ((ulong)TotalVisibleMemorySize).ToString());

                this._memoryUsage = (int)apmap;
            }
            // Marshalled to the UI thread to update the CPU and memory labels.
            this._SetCPUInfoInvoke(cpuInfo, memoryInfo);

            cpuCounter.Dispose();
            mc.Dispose();
        }

        /// <summary>
        /// ローカルPCのネットワーク診断情報をCSVファイルに保存する。
        /// </summary>
        /// <returns>
        /// DialogResult.OK   : 保存選択時<br />
        /// DialogResult.No   : キャンセル押下時<br />
        /// </returns>
        public DialogResult SaveNetworkDiagInfo()
        {
            // Stays OK on every path except cancel, which returns No, so a failed write still
            // returns OK.
            DialogResult result = DialogResult.OK;

            // フォルダ指定のため
            SaveFileDialog saveDig = new SaveFileDialog();
            // デフォルトファイル名セット
            saveDig.FileName = string.Format("NetworkDiagInfo_{0:yyyyMMddHHmmss}.csv", DateTime.Now);
            // デフォルトフォルダセット
            saveDig.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // The filter offers only CSV files.
            saveDig.Filter = "Network Information File (*.csv)|*.csv";
            saveDig.FilterIndex = 1;
            string filename = string.Empty;
            // Cancel disposes the dialog and returns before any file work.
            if (DialogResult.Cancel == saveDig.ShowDialog())
            {
                saveDig.Dispose();
                // キャンセル
                return DialogResult.No;
            }
            else
            {
                // 拡張子の補完(デフォルトはCSV形式)
                bool bSave = false;
                // Prefix for the specific failure texts chosen in the catch blocks.
                string strMessage = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_LogInfo");
                string PathTooLongMessageInFailed = string.Empty;
                try
                {
                    // ユーザーが選択したファイルを優先する。
                    filename = saveDig.FileName;
                    // Appends .csv unless the extension is already .csv in any letter case. For
                    // example, 'log.txt' becomes 'log.txt.csv', while 'LOG.CSV' stays as it is.
                    if (System.IO.Path.GetExtension(filename).ToLower() != ".csv")
                    {
                        filename = filename + ".csv";
                    }

                    int DgvRowCount = this.DataGridView_LocalPC.Rows.Count;
                    // With no grid rows nothing is written and bSave stays false, so the failure
                    // message appears.
                    if (DgvRowCount > 0)
                    {
                        // Overwrites any existing file and writes UTF-8.
                        using (StreamWriter sw = new System.IO.StreamWriter(filename, false, System.Text.Encoding.UTF8))
                        {
                            StringBuilder sbLine = new StringBuilder();
                            // The first line carries the label texts, such as 'Cpu
                            // usage:12%,Memory usage:75% = (...)'. Values are written unquoted.
                            sbLine.Append(string.Format("Cpu usage:{0}", this.lblCPUUsage.Text));
                            sbLine.Append(",");
                            sbLine.Append(string.Format("Memory usage:{0}", this.lblMemoryUsage.Text));
                            sw.WriteLine(sbLine.ToString());

                            // Passing NewLine to WriteLine writes two line breaks, which leaves
                            // blank lines between sections.
                            sw.WriteLine(Environment.NewLine);

                            // ヘッダ行ID付与なしで出力する
                            StringBuilder sbHeader = new StringBuilder();
                            sbHeader.Append("Item");
                            sbHeader.Append(",");
                            sbHeader.Append("Current Data");
                            sbHeader.Append(",");
                            sbHeader.Append("Last Data");
                            sbHeader.Append(",");
                            sbHeader.Append("Diff");
                            sw.WriteLine(sbHeader.ToString());

                            // One line per Local PC grid row: label, current, last and diff, read
                            // from the cells as strings.
                            for (int intRw = 0; intRw < DgvRowCount; intRw++)
                            {
                                StringBuilder sbDataLine = new StringBuilder();
                                sbDataLine.Append((string)DataGridView_LocalPC[0, intRw].Value);
                                sbDataLine.Append(",");
                                sbDataLine.Append((string)DataGridView_LocalPC[1, intRw].Value);
                                sbDataLine.Append(",");
                                sbDataLine.Append((string)DataGridView_LocalPC[2, intRw].Value);
                                sbDataLine.Append(",");
                                sbDataLine.Append((string)DataGridView_LocalPC[3, intRw].Value);
                                sw.WriteLine(sbDataLine.ToString());
                            }

                            // The trace section is written only when the trace grid has rows.
                            DgvRowCount = this.DataGridView_Tracert.Rows.Count;
                            if (DgvRowCount > 0)
                            {
                                sw.WriteLine(Environment.NewLine);
                                sw.WriteLine("Trace root");
                                sw.WriteLine(Environment.NewLine);

                                sbHeader.Clear();
                                sbHeader.Append("HopID");
                                sbHeader.Append(",");
                                sbHeader.Append("Targrt Address");
                                sbHeader.Append(",");
                                sbHeader.Append("Host name");
                                sbHeader.Append(",");
                                sbHeader.Append("Reply Time(msec)");
                                sbHeader.Append(",");
                                sbHeader.Append("Reply Status");
                                sw.WriteLine(sbHeader.ToString());
                                for (int intRw = 0; intRw < DgvRowCount; intRw++)
                                {
                                    StringBuilder sbDataLine = new StringBuilder();
                                    sbDataLine.Append((string)DataGridView_Tracert[0, intRw].Value);
                                    sbDataLine.Append(",");
                                    sbDataLine.Append((string)DataGridView_Tracert[1, intRw].Value);
                                    sbDataLine.Append(",");
                                    sbDataLine.Append((string)DataGridView_Tracert[2, intRw].Value);
                                    sbDataLine.Append(",");
                                    sbDataLine.Append((string)DataGridView_Tracert[3, intRw].Value);
                                    sbDataLine.Append(",");
                                    sbDataLine.Append((string)DataGridView_Tracert[4, intRw].Value);
                                    sw.WriteLine(sbDataLine.ToString());
                                }
                            }
                        }

                        bSave = true;
                    }
                }
                catch (System.IO.PathTooLongException)
                {
                    // PathTooLongException derives from IOException, so it is caught first.
                    // IOException gets the disk-space text, and any other exception leads to the
                    // plain failure message.
                    PathTooLongMessageInFailed = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");
                }
                catch (System.IO.IOException)
                {
                    PathTooLongMessageInFailed = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorSpace");
                }
                catch
                {
                }

                if (bSave == true)
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.Success_LogInfo", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (PathTooLongMessageInFailed == string.Empty)
                    {
                        ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.Failed_LogInfo", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        IxritecMessageBox.Show(strMessage + PathTooLongMessageInFailed, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            saveDig.Dispose();
            return result;
        }

        /// <summary>
        /// 指定したプロジェクターのネットワーク診断情報をCSVファイルに保存する。
        /// </summary>
        /// <returns>
        /// DialogResult.OK   : 保存選択時<br />
        /// DialogResult.No   : キャンセル押下時<br />
        /// </returns>
        public DialogResult SavePJDataInfo(string targetIP)
        {
            // Writes the stored status for targetIP to CSV. The dialog, cancel and failure
            // handling match SaveNetworkDiagInfo.
            DialogResult result = DialogResult.OK;

            // フォルダ指定のため
            SaveFileDialog saveDig = new SaveFileDialog();
            // デフォルトファイル名セット
            saveDig.FileName = string.Format("NetworkDiagPJDataInfo_{0}_{1:yyyyMMddHHmmss}.csv", targetIP, DateTime.Now);
            // デフォルトフォルダセット
            saveDig.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            saveDig.Filter = "Network Information File (*.csv)|*.csv";
            saveDig.FilterIndex = 1;
            string filename = string.Empty;
            if (DialogResult.Cancel == saveDig.ShowDialog())
            {
                saveDig.Dispose();
                // キャンセル
                return DialogResult.No;
            }
            else
            {
                // 拡張子の補完(デフォルトはCSV形式)
                bool bSave = false;
                string strMessage = ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_LogInfo");
                string PathTooLongMessageInFailed = string.Empty;
                try
                {
                    // ユーザーが選択したファイルを優先する。
                    filename = saveDig.FileName;
                    if (System.IO.Path.GetExtension(filename).ToLower() != ".csv")
                    {
                        filename = filename + ".csv";
                    }

                    // Only a status whose address equals targetIP is written. If none matches,
                    // bSave stays false and the failure message shows. Each match rewrites the
                    // file from the start.
                    for (int index = 0; index < this._lstNetworkDiagPJStatusInfo.Count; index++)
                    {
                        if (targetIP == this._lstNetworkDiagPJStatusInfo[index].TargetPJIPAddress)
                        {
                            NetworkDiagPJStatus pjInfo = this._lstNetworkDiagPJStatusInfo[index];

                            using (StreamWriter sw = new System.IO.StreamWriter(filename, false, System.Text.Encoding.UTF8))
                            {
                                StringBuilder sbLine = new StringBuilder();
                                // Writes the version line, then a session table with PJLink and
                                // MIS columns. A null section gives '---'.
                                if (pjInfo.SessionInfo.version != string.Empty)
                                {
                                    sbLine.Append(string.Format("Version,{0}", pjInfo.SessionInfo.version));
                                }
                                else
                                {
                                    sbLine.Append("Version,---");
                                }
                                sw.WriteLine(sbLine.ToString());

                                sw.WriteLine(Environment.NewLine);
                                sbLine.Clear();

                                // セッション情報
                                StringBuilder sbHeader = new StringBuilder();
                                // The header matches the PJInfo grid columns on the tab.
                                sbHeader.Append("Item,PJLink,MIS");
                                sw.WriteLine(sbHeader.ToString());

                                StringBuilder sbDataLine = new StringBuilder();
                                sbDataLine.Append("PortNo");
                                sbDataLine.Append(",");
                                if (pjInfo.SessionInfo.PJLink != null)
                                {
                                    sbDataLine.Append(pjInfo.SessionInfo.PJLink.port_no);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.SessionInfo.MIS != null)
                                {
                                    sbDataLine.Append(pjInfo.SessionInfo.MIS.port_no);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Connection Max");
                                sbDataLine.Append(",");
                                if (pjInfo.SessionInfo.PJLink != null)
                                {
                                    sbDataLine.Append(pjInfo.SessionInfo.PJLink.connection_max);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.SessionInfo.MIS != null)
                                {
                                    sbDataLine.Append(pjInfo.SessionInfo.MIS.connection_max);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Connection");
                                sbDataLine.Append(",");
                                if ((pjInfo.SessionInfo.PJLink != null) && (pjInfo.SessionInfo.PJLink.connection != null))
                                {
                                    // Connections are written as foreign:state pairs joined by
                                    // '/', for example 'a:x/b:y', so all pairs share one CSV
                                    // field.
                                    for (int j = 0; j < pjInfo.SessionInfo.PJLink.connection.Length; j++)
                                    {
                                        if (j != 0) { sbDataLine.Append("/"); }
                                        string strConnect = string.Format("{0}:{1}", pjInfo.SessionInfo.PJLink.connection[j].foreign, pjInfo.SessionInfo.PJLink.connection[j].state);
                                        sbDataLine.Append(strConnect);
                                    }
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if ((pjInfo.SessionInfo.MIS != null) && (pjInfo.SessionInfo.MIS.connection != null))
                                {
                                    for (int j = 0; j < pjInfo.SessionInfo.MIS.connection.Length; j++)
                                    {
                                        if (j != 0) { sbDataLine.Append("/"); }
                                        string strConnect = string.Format("{0}:{1}", pjInfo.SessionInfo.MIS.connection[j].foreign, pjInfo.SessionInfo.MIS.connection[j].state);
                                        sbDataLine.Append(strConnect);
                                    }
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sw.WriteLine(Environment.NewLine);

                                sbHeader.Clear();
                                sbHeader.Append("<Open Port State>");
                                sw.WriteLine(sbHeader.ToString());

                                sbHeader.Clear();
                                sbHeader.Append("TCP,");
                                // Open ports follow the TCP or UDP label as separate
                                // comma-separated fields, for example 'TCP,80,443'. A missing list
                                // or array gives '---'.
                                if (pjInfo.PortStateInfo.open_port_list != null)
                                {
                                    if (pjInfo.PortStateInfo.open_port_list.tcp != null)
                                    {
                                        for (int j = 0; j < pjInfo.PortStateInfo.open_port_list.tcp.Length; j++)
                                        {
                                            if (j > 0) { sbHeader.Append(","); }
                                            sbHeader.Append(pjInfo.PortStateInfo.open_port_list.tcp[j]);
                                        }
                                    }
                                    else
                                    {
                                        sbHeader.Append("---");
                                    }
                                }
                                else
                                {
                                    sbHeader.Append("---");
                                }
                                sw.WriteLine(sbHeader.ToString());

                                sbHeader.Clear();
                                sbHeader.Append("UDP,");
                                if (pjInfo.PortStateInfo.open_port_list != null)
                                {
                                    if (pjInfo.PortStateInfo.open_port_list.udp != null)
                                    {
                                        for (int j = 0; j < pjInfo.PortStateInfo.open_port_list.udp.Length; j++)
                                        {
                                            if (j > 0) { sbHeader.Append(","); }
                                            sbHeader.Append(pjInfo.PortStateInfo.open_port_list.udp[j]);
                                        }
                                    }
                                    else
                                    {
                                        sbHeader.Append("---");
                                    }
                                }
                                else
                                {
                                    sbHeader.Append("---");
                                }
                                sw.WriteLine(sbHeader.ToString());

                                sw.WriteLine(Environment.NewLine);

                                // Packet Info
                                sbHeader.Clear();
                                sbHeader.Append("<PacketInfo>");
                                sw.WriteLine(sbHeader.ToString());

                                sbHeader.Clear();
                                sbHeader.Append("Item,Wired,Wireless");
                                sw.WriteLine(sbHeader.ToString());

                                sbDataLine.Clear();
                                // These rows read wired_lan and wireless_lan fields directly;
                                // "---" stands in only when the whole adapter object (for the TX
                                // rows, also its TX counters) is null.
                                sbDataLine.Append("Collision,");
                                if (pjInfo.WiredStatus.wired_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.collisions);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.WirelessStatus.wireless_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.collisions);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Packets(RX),");
                                if (pjInfo.WiredStatus.wired_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.RX.packets);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.WirelessStatus.wireless_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.RX.packets);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Errors(RX),");
                                if (pjInfo.WiredStatus.wired_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.RX.errors);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.WirelessStatus.wireless_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.RX.errors);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Dropped(RX),");
                                if (pjInfo.WiredStatus.wired_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.RX.dropped);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.WirelessStatus.wireless_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.RX.dropped);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Overruns(RX),");
                                if (pjInfo.WiredStatus.wired_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.RX.overruns);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.WirelessStatus.wireless_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.RX.overruns);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Frame(RX),");
                                if (pjInfo.WiredStatus.wired_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.RX.frame);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if (pjInfo.WirelessStatus.wireless_lan != null)
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.RX.frame);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Packets(TX),");
                                if ((pjInfo.WiredStatus.wired_lan != null) && (pjInfo.WiredStatus.wired_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.TX.packets);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if ((pjInfo.WirelessStatus.wireless_lan != null) && (pjInfo.WirelessStatus.wireless_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.TX.packets);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Errors(TX),");
                                if ((pjInfo.WiredStatus.wired_lan != null) && (pjInfo.WiredStatus.wired_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.TX.errors);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if ((pjInfo.WirelessStatus.wireless_lan != null) && (pjInfo.WirelessStatus.wireless_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.TX.errors);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Dropped(TX),");
                                if ((pjInfo.WiredStatus.wired_lan != null) && (pjInfo.WiredStatus.wired_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.TX.dropped);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if ((pjInfo.WirelessStatus.wireless_lan != null) && (pjInfo.WirelessStatus.wireless_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.TX.dropped);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Overruns(TX),");
                                if ((pjInfo.WiredStatus.wired_lan != null) && (pjInfo.WiredStatus.wired_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.TX.overruns);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if ((pjInfo.WirelessStatus.wireless_lan != null) && (pjInfo.WirelessStatus.wireless_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.TX.overruns);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sbDataLine.Clear();
                                sbDataLine.Append("Carrier(TX),");
                                if ((pjInfo.WiredStatus.wired_lan != null) && (pjInfo.WiredStatus.wired_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WiredStatus.wired_lan.packets_info.TX.carrier);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sbDataLine.Append(",");
                                if ((pjInfo.WirelessStatus.wireless_lan != null) && (pjInfo.WirelessStatus.wireless_lan.packets_info.TX != null))
                                {
                                    sbDataLine.Append(pjInfo.WirelessStatus.wireless_lan.packets_info.TX.carrier);
                                }
                                else
                                {
                                    sbDataLine.Append("---");
                                }
                                sw.WriteLine(sbDataLine.ToString());

                                sw.WriteLine(Environment.NewLine);

                                sbHeader.Clear();
                                sbHeader.Append("<Packet Log>");
                                sw.WriteLine(sbHeader.ToString());

                                sbHeader.Clear();
                                // Column header for the packet log lines below.
                                sbHeader.Append("No,Time,Source, Destination, Protocol, Infomation");
                                sw.WriteLine(sbHeader.ToString());

                                // Log lines are numbered from 0, while the grid starts at 1. A
                                // missing packet_log gives one row of '---'.
                                if (pjInfo.PacketLogInfo.packet_log != null)
                                {
                                    for (int j = 0; j < pjInfo.PacketLogInfo.packet_log.Length; j++)
                                    {
                                        StringBuilder sbLogLine = new StringBuilder();
                                        string strLine = string.Format("{0},{1},{2},{3},{4},{5}", (j).ToString(), pjInfo.PacketLogInfo.packet_log[j].time, pjInfo.PacketLogInfo.packet_log[j].src, pjInfo.PacketLogInfo.packet_log[j].dst, pjInfo.PacketLogInfo.packet_log[j].method, pjInfo.PacketLogInfo.packet_log[j].note);
                                        sbLogLine.Append(strLine);
                                        sw.WriteLine(sbLogLine.ToString());
                                    }
                                }
                                else
                                {
                                    StringBuilder sbLogLine = new StringBuilder();
                                    sbLogLine.Append("---,---,---,---,---,---");
                                    sw.WriteLine(sbLogLine.ToString());
                                }
                            }

                            bSave = true;
                        }
                    }
                }
                catch (System.IO.PathTooLongException)
                {
                    PathTooLongMessageInFailed = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");
                }
                catch (System.IO.IOException)
                {
                    PathTooLongMessageInFailed = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorSpace");
                }
                catch
                {
                }

                if (bSave == true)
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.Success_LogInfo", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    if (PathTooLongMessageInFailed == string.Empty)
                    {
                        ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.Failed_LogInfo", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        IxritecMessageBox.Show(strMessage + PathTooLongMessageInFailed, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            saveDig.Dispose();
            return result;
        }


        /// <summary>
        /// プロジェクター毎の情報を取得する。
        /// </summary>
        /// <param name="lstProjData">プロジェクター情報リスト</param>
        private bool GetProjectorNetworkInfo(List<ClsProjectorInfo> lstProjData)
        {
            // Clears any signal left from an earlier run before the workers start.
            this._waitFinish.Reset();

            bool bTreatmentSuccess = true;

            // PJ情報がある分だけループ
            if (0 < lstProjData.Count)
            {
                // Every projector is queued at once; each is handed to
                // _multiThreading_ThreadStarted.
                this._multiThreading.Start(new List<object>(lstProjData));

                // 全PJから応答が帰ってくるまで待つ
                while (!this._waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false) && this._multiThreading.IsDoing);
                // The wait above repeats while a 30-second slice times out and the runner still
                // reports IsDoing. It ends when Finished signals the event or when a slice times
                // out with no work left. The progress display then stops, _targetTab's buttons
                // come back and the run flag clears; this runs on the worker thread, and only the
                // label and buttons go through Invoke.
                this._processTimer.Change(Timeout.Infinite, Timeout.Infinite);
                this._SetProgressMessageInvoke(true);
                this._SetButtonEnableInvoke(this._targetTab, true);
                this._bProgressInfoFlag = false;
            }

            // With an empty list nothing is queued, and the timer, buttons and flag are not
            // touched here. On the load path SetTabControl handles them afterwards.
            return bTreatmentSuccess;
        }

        // 各スレッドの処理：非同期で処理される（実装者依存）
        private void _multiThreading_ThreadStarted(object obj)
        {
            // Runs on a worker thread, once per projector. Objects that are not ClsProjectorInfo
            // are ignored.
            ClsProjectorInfo projInfo = obj as ClsProjectorInfo;

            if (projInfo == null)
            {
                return;
            }

            NetworkDiagPJStatus status = new NetworkDiagPJStatus();

            // Session
            NetworkDiagRequestSetting request = new NetworkDiagRequestSetting();
            // Sends four requests in sequence: session, port state, wired packet counters and
            // wireless packet counters. Any exception skips the status update for this projector,
            // so its old entry stays in place.
            try
            {
                request.request = "session";
                NetworkDiagSessionResponse session = _BRIRORENCommand.requestGetNetworkDiagSessionCommand(projInfo, request);
                // Port State
                request.request = "port_state";
                NetworkDiagPortStateResponse portState = _BRIRORENCommand.requestGetNetworkDiagPortStateCommand(projInfo, request);
                // Packet Info
                NetworkDiagWiredStatusResponse wiredStatus = _BRIRORENCommand.requestGetNetworkDiagWiredPacketInfoCommand(projInfo);
                NetworkDiagWirelessStatusResponse wirelessStatus = _BRIRORENCommand.requestGetNetworkDiagWirelessPacketInfoCommand(projInfo);

                // The workers run at once, so the list is changed under its lock.
                lock (this._lstNetworkDiagPJStatusInfo)
                {
                    // Drops earlier entries for this address before adding the new one, so a
                    // refresh replaces the stored status rather than adding another.
                    for (int i = 0; i < this._lstNetworkDiagPJStatusInfo.Count; i++)
                    {
                        if (this._lstNetworkDiagPJStatusInfo[i].TargetPJIPAddress == projInfo.IPAddressStr)
                        {
                            this._lstNetworkDiagPJStatusInfo.RemoveAt(i);
                        }
                    }

                    // The address links this status to its tab and to the save and packet log
                    // lookups.
                    status.TargetPJIPAddress = projInfo.IPAddressStr;
                    status.SessionInfo = session;
                    status.PortStateInfo = portState;
                    // The packet log starts as a fresh response object; btnPJPacketLog_Click
                    // replaces it later.
                    status.PacketLogInfo = new NetworkDiagPacketLogResponse();
                    status.WiredStatus = wiredStatus;
                    status.WirelessStatus = wirelessStatus;

                    this._lstNetworkDiagPJStatusInfo.Add(status);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Signals the wait in GetProjectorNetworkInfo, which then ends on the worker thread.
        /// </summary>
        private void _multiThreading_Finished(object sender, EventArgs e)
        {
            this._waitFinish.Set();
        }
        #endregion プライベートメソッド
        #endregion メソッド

        /// <summary>
        /// 必要なリソースの取得(Dispose)
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then lets the base control dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region クラス内フィールド情報
        /// <summary>
        /// Designer container for components such as the tab control; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ColoredBorderPanel pnlNetworkDiag;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn Column_Info;
        private DataGridViewTextBoxColumn Column_Data;
        private DataGridViewTextBoxColumn Column_LastData;
        private DataGridViewTextBoxColumn Column_Diff;
        /// <summary>
        /// Page 0 is the designer's Local PC page. CreatePJTabControl appends one page per
        /// projector after it and copies page 0's position and size.
        /// </summary>
        private TALTEREL.Gui.Control.ColoredTabControl TabControl_NetworkDiag;
        private TabPage TabPage_PC;
        /// <summary>
        /// One row per NETWORK_INFO label. The columns are label, current value, last value and
        /// difference.
        /// </summary>
        private DataGridView DataGridView_LocalPC;
        private Button btnUpdate;
        /// <summary>
        /// Columns in order: hop, address, host name, reply time and status, as written by
        /// SetPJTrace and saved by SaveNetworkDiagInfo.
        /// </summary>
        private DataGridView DataGridView_Tracert;
        private DataGridViewTextBoxColumn Column_HopID;
        private DataGridViewTextBoxColumn Column_Address;
        private DataGridViewTextBoxColumn Column_HostName;
        private DataGridViewTextBoxColumn Column_ReplyTime;
        private DataGridViewTextBoxColumn Column_ReplyStatus;
        private Label lblMemoryUsage;
        private Label lblMemory;
        private Label lblCPUUsage;
        private Label lblCPU;
        /// <summary>
        /// Animated progress text, shown while a run is active.
        /// </summary>
        private Label lblProgressMessage;
        private Button btnLocalPCSave;
        private Button btnNetworkDiag;
        #endregion クラス内フィールド情報

        #region InitialInitialize
        /// <summary>
        /// 【Designerで作成】Viewの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkDiagView));
            DataGridViewCellStyle dataGridViewCellStyleTracert = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleTracert2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleTracert3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleTracert4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleTracert5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleTracert6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleLocalPC = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyleLocalPC2 = new DataGridViewCellStyle();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlNetworkDiag = new BRIROREN.Controls.ColoredBorderPanel();
            this.btnNetworkDiag = new System.Windows.Forms.Button();
            this.lblProgressMessage = new System.Windows.Forms.Label();
            this.TabControl_NetworkDiag = new TALTEREL.Gui.Control.ColoredTabControl(this.components);
            this.TabPage_PC = new System.Windows.Forms.TabPage();
            this.btnLocalPCSave = new System.Windows.Forms.Button();
            this.lblMemoryUsage = new System.Windows.Forms.Label();
            this.lblMemory = new System.Windows.Forms.Label();
            this.lblCPUUsage = new System.Windows.Forms.Label();
            this.lblCPU = new System.Windows.Forms.Label();
            this.DataGridView_Tracert = new System.Windows.Forms.DataGridView();
            this.Column_HopID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_HostName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ReplyTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ReplyStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.DataGridView_LocalPC = new System.Windows.Forms.DataGridView();
            this.Column_Info = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_LastData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Diff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlNetworkDiag.SuspendLayout();
            this.TabControl_NetworkDiag.SuspendLayout();
            this.TabPage_PC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Tracert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_LocalPC)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // pnlNetworkDiag
            // 
            this.pnlNetworkDiag.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlNetworkDiag.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlNetworkDiag.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(174)))), ((int)(((byte)(11)))));
            this.pnlNetworkDiag.BorderVisible = true;
            this.pnlNetworkDiag.Controls.Add(this.btnNetworkDiag);
            this.pnlNetworkDiag.Controls.Add(this.lblProgressMessage);
            this.pnlNetworkDiag.Controls.Add(this.TabControl_NetworkDiag);
            this.pnlNetworkDiag.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlNetworkDiag.ForeColor = System.Drawing.Color.White;
            this.pnlNetworkDiag.Location = new System.Drawing.Point(20, 20);
            this.pnlNetworkDiag.Name = "pnlNetworkDiag";
            this.pnlNetworkDiag.Size = new System.Drawing.Size(760, 480);
            this.pnlNetworkDiag.TabIndex = 0;
            this.pnlNetworkDiag.Text = "ねっとわーくしんだん";
            // 
            // btnNetworkDiag
            // 
            this.btnNetworkDiag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnNetworkDiag.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnNetworkDiag.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNetworkDiag.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNetworkDiag.Location = new System.Drawing.Point(612, 16);
            this.btnNetworkDiag.Name = "btnNetworkDiag";
            this.btnNetworkDiag.Size = new System.Drawing.Size(120, 28);
            this.btnNetworkDiag.TabIndex = 4;
            this.btnNetworkDiag.Text = "NetworkDiag";
            this.btnNetworkDiag.UseVisualStyleBackColor = false;
            this.btnNetworkDiag.Visible = false;
            this.btnNetworkDiag.Click += new System.EventHandler(this.btnNetworkDiag_Click);
            // 
            // lblProgressMessage
            // 
            this.lblProgressMessage.AutoSize = true;
            this.lblProgressMessage.Location = new System.Drawing.Point(261, 29);
            this.lblProgressMessage.Name = "lblProgressMessage";
            this.lblProgressMessage.Size = new System.Drawing.Size(55, 13);
            this.lblProgressMessage.TabIndex = 3;
            this.lblProgressMessage.Text = "progress";
            this.lblProgressMessage.Visible = false;
            // 
            // TabControl_NetworkDiag
            // 
            this.TabControl_NetworkDiag.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControl_NetworkDiag.BackgroundMode = TALTEREL.Gui.Control.ColoredTabControl.BackgroundKind.Solid;
            this.TabControl_NetworkDiag.ControlBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.TabControl_NetworkDiag.Controls.Add(this.TabPage_PC);
            this.TabControl_NetworkDiag.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControl_NetworkDiag.Location = new System.Drawing.Point(16, 45);
            this.TabControl_NetworkDiag.Name = "TabControl_NetworkDiag";
            this.TabControl_NetworkDiag.SelectedIndex = 0;
            this.TabControl_NetworkDiag.SelectTabBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(30)))), ((int)(((byte)(37)))));
            this.TabControl_NetworkDiag.SelectTabForeColor = System.Drawing.Color.WhiteSmoke;
            this.TabControl_NetworkDiag.SelectTabGradTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(75)))), ((int)(((byte)(87)))));
            this.TabControl_NetworkDiag.Size = new System.Drawing.Size(725, 420);
            this.TabControl_NetworkDiag.TabIcon = ((System.Drawing.Image)(resources.GetObject("TabControl_NetworkDiag.TabIcon")));
            this.TabControl_NetworkDiag.TabIndex = 2;
            this.TabControl_NetworkDiag.UnSelectTabBackColor = System.Drawing.Color.Black;
            this.TabControl_NetworkDiag.UnSelectTabForeColor = System.Drawing.Color.DarkGray;
            this.TabControl_NetworkDiag.UnselectTabGradTopColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(56)))), ((int)(((byte)(68)))));
            // 
            // TabPage_PC
            // 
            this.TabPage_PC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.TabPage_PC.Controls.Add(this.btnLocalPCSave);
            this.TabPage_PC.Controls.Add(this.lblMemoryUsage);
            this.TabPage_PC.Controls.Add(this.lblMemory);
            this.TabPage_PC.Controls.Add(this.lblCPUUsage);
            this.TabPage_PC.Controls.Add(this.lblCPU);
            this.TabPage_PC.Controls.Add(this.DataGridView_Tracert);
            this.TabPage_PC.Controls.Add(this.btnUpdate);
            this.TabPage_PC.Controls.Add(this.DataGridView_LocalPC);
            this.TabPage_PC.Location = new System.Drawing.Point(4, 28);
            this.TabPage_PC.Name = "TabPage_PC";
            this.TabPage_PC.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_PC.Size = new System.Drawing.Size(717, 388);
            this.TabPage_PC.TabIndex = 0;
            this.TabPage_PC.Text = "LocalPC";
            // 
            // btnLocalPCSave
            // 
            this.btnLocalPCSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnLocalPCSave.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnLocalPCSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnLocalPCSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnLocalPCSave.Location = new System.Drawing.Point(592, 357);
            this.btnLocalPCSave.Name = "btnLocalPCSave";
            this.btnLocalPCSave.Size = new System.Drawing.Size(120, 28);
            this.btnLocalPCSave.TabIndex = 7;
            this.btnLocalPCSave.Text = "Save";
            this.btnLocalPCSave.UseVisualStyleBackColor = false;
            this.btnLocalPCSave.Click += new System.EventHandler(this.btnLocalPCSave_Click);
            // 
            // lblMemoryUsage
            // 
            this.lblMemoryUsage.AutoSize = true;
            this.lblMemoryUsage.Location = new System.Drawing.Point(280, 12);
            this.lblMemoryUsage.Name = "lblMemoryUsage";
            this.lblMemoryUsage.Size = new System.Drawing.Size(0, 13);
            this.lblMemoryUsage.TabIndex = 6;
            // 
            // lblMemory
            // 
            this.lblMemory.AutoSize = true;
            this.lblMemory.Location = new System.Drawing.Point(218, 12);
            this.lblMemory.Name = "lblMemory";
            this.lblMemory.Size = new System.Drawing.Size(55, 13);
            this.lblMemory.TabIndex = 5;
            this.lblMemory.Text = "Memory:";
            // 
            // lblCPUUsage
            // 
            this.lblCPUUsage.AutoSize = true;
            this.lblCPUUsage.Location = new System.Drawing.Point(112, 12);
            this.lblCPUUsage.Name = "lblCPUUsage";
            this.lblCPUUsage.Size = new System.Drawing.Size(0, 13);
            this.lblCPUUsage.TabIndex = 4;
            // 
            // lblCPU
            // 
            this.lblCPU.AutoSize = true;
            this.lblCPU.Location = new System.Drawing.Point(71, 12);
            this.lblCPU.Name = "lblCPU";
            this.lblCPU.Size = new System.Drawing.Size(35, 13);
            this.lblCPU.TabIndex = 3;
            this.lblCPU.Text = "CPU:";
            // 
            // DataGridView_Tracert
            // 
            this.DataGridView_Tracert.AllowUserToAddRows = false;
            this.DataGridView_Tracert.AllowUserToDeleteRows = false;
            this.DataGridView_Tracert.AllowUserToResizeRows = false;
            this.DataGridView_Tracert.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_Tracert.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView_Tracert.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_Tracert.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataGridView_Tracert.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGridView_Tracert.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyleTracert.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleTracert.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyleTracert.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyleTracert.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyleTracert.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyleTracert.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyleTracert.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_Tracert.ColumnHeadersDefaultCellStyle = dataGridViewCellStyleTracert;
            this.DataGridView_Tracert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_Tracert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_HopID,
            this.Column_Address,
            this.Column_HostName,
            this.Column_ReplyTime,
            this.Column_ReplyStatus});
            dataGridViewCellStyleTracert2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleTracert2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyleTracert2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyleTracert2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyleTracert2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyleTracert2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyleTracert2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_Tracert.DefaultCellStyle = dataGridViewCellStyleTracert2;
            this.DataGridView_Tracert.EnableHeadersVisualStyles = false;
            this.DataGridView_Tracert.Location = new System.Drawing.Point(71, 237);
            this.DataGridView_Tracert.MultiSelect = false;
            this.DataGridView_Tracert.Name = "DataGridView_Tracert";
            this.DataGridView_Tracert.ReadOnly = true;
            dataGridViewCellStyleTracert3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleTracert3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(64)))));
            dataGridViewCellStyleTracert3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyleTracert3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyleTracert3.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyleTracert3.SelectionForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyleTracert3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_Tracert.RowHeadersDefaultCellStyle = dataGridViewCellStyleTracert3;
            this.DataGridView_Tracert.RowHeadersVisible = false;
            this.DataGridView_Tracert.RowTemplate.Height = 24;
            this.DataGridView_Tracert.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_Tracert.Size = new System.Drawing.Size(580, 106);
            this.DataGridView_Tracert.StandardTab = true;
            this.DataGridView_Tracert.TabIndex = 2;
            // 
            // Column_HopID
            // 
            this.Column_HopID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyleTracert4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_HopID.DefaultCellStyle = dataGridViewCellStyleTracert4;
            this.Column_HopID.FillWeight = 15F;
            this.Column_HopID.HeaderText = "";
            this.Column_HopID.Name = "Column_HopID";
            this.Column_HopID.ReadOnly = true;
            // 
            // Column_Address
            // 
            this.Column_Address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Address.FillWeight = 30F;
            this.Column_Address.HeaderText = "";
            this.Column_Address.Name = "Column_Address";
            this.Column_Address.ReadOnly = true;
            // 
            // Column_HostName
            // 
            this.Column_HostName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_HostName.FillWeight = 60F;
            this.Column_HostName.HeaderText = "";
            this.Column_HostName.Name = "Column_HostName";
            this.Column_HostName.ReadOnly = true;
            // 
            // Column_ReplyTime
            // 
            this.Column_ReplyTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyleTracert5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column_ReplyTime.DefaultCellStyle = dataGridViewCellStyleTracert5;
            this.Column_ReplyTime.FillWeight = 30F;
            this.Column_ReplyTime.HeaderText = "";
            this.Column_ReplyTime.Name = "Column_ReplyTime";
            this.Column_ReplyTime.ReadOnly = true;
            // 
            // Column_ReplyStatus
            // 
            this.Column_ReplyStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_ReplyStatus.FillWeight = 30F;
            this.Column_ReplyStatus.HeaderText = "";
            this.Column_ReplyStatus.Name = "Column_ReplyStatus";
            this.Column_ReplyStatus.ReadOnly = true;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.btnUpdate.BackgroundImage = global::BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUpdate.Location = new System.Drawing.Point(592, 3);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(120, 28);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // DataGridView_LocalPC
            // 
            this.DataGridView_LocalPC.AllowUserToAddRows = false;
            this.DataGridView_LocalPC.AllowUserToDeleteRows = false;
            this.DataGridView_LocalPC.AllowUserToResizeRows = false;
            this.DataGridView_LocalPC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView_LocalPC.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView_LocalPC.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.DataGridView_LocalPC.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.DataGridView_LocalPC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGridView_LocalPC.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyleLocalPC.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleLocalPC.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyleLocalPC.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyleLocalPC.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyleLocalPC.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyleLocalPC.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyleLocalPC.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_LocalPC.ColumnHeadersDefaultCellStyle = dataGridViewCellStyleLocalPC;
            this.DataGridView_LocalPC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_LocalPC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Info,
            this.Column_Data,
            this.Column_LastData,
            this.Column_Diff});
            dataGridViewCellStyleLocalPC2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleLocalPC2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            dataGridViewCellStyleLocalPC2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyleLocalPC2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyleLocalPC2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(103)))), ((int)(((byte)(33)))));
            dataGridViewCellStyleLocalPC2.SelectionForeColor = System.Drawing.Color.FloralWhite;
            dataGridViewCellStyleLocalPC2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridView_LocalPC.DefaultCellStyle = dataGridViewCellStyleLocalPC2;
            this.DataGridView_LocalPC.EnableHeadersVisualStyles = false;
            this.DataGridView_LocalPC.Location = new System.Drawing.Point(71, 37);
            this.DataGridView_LocalPC.MultiSelect = false;
            this.DataGridView_LocalPC.Name = "DataGridView_LocalPC";
            this.DataGridView_LocalPC.ReadOnly = true;
            dataGridViewCellStyleTracert6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleTracert6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(32)))), ((int)(((byte)(64)))));
            dataGridViewCellStyleTracert6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyleTracert6.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyleTracert6.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyleTracert6.SelectionForeColor = System.Drawing.Color.Yellow;
            dataGridViewCellStyleTracert6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridView_LocalPC.RowHeadersDefaultCellStyle = dataGridViewCellStyleTracert6;
            this.DataGridView_LocalPC.RowHeadersVisible = false;
            this.DataGridView_LocalPC.RowTemplate.Height = 24;
            this.DataGridView_LocalPC.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView_LocalPC.Size = new System.Drawing.Size(580, 185);
            this.DataGridView_LocalPC.StandardTab = true;
            this.DataGridView_LocalPC.TabIndex = 0;
            // 
            // Column_Info
            // 
            this.Column_Info.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Info.HeaderText = "";
            this.Column_Info.Name = "Column_Info";
            this.Column_Info.ReadOnly = true;
            // 
            // Column_Data
            // 
            this.Column_Data.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Data.FillWeight = 80F;
            this.Column_Data.HeaderText = "";
            this.Column_Data.Name = "Column_Data";
            this.Column_Data.ReadOnly = true;
            // 
            // Column_LastData
            // 
            this.Column_LastData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_LastData.FillWeight = 80F;
            this.Column_LastData.HeaderText = "";
            this.Column_LastData.Name = "Column_LastData";
            this.Column_LastData.ReadOnly = true;
            // 
            // Column_Diff
            // 
            this.Column_Diff.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Diff.FillWeight = 60F;
            this.Column_Diff.HeaderText = "";
            this.Column_Diff.Name = "Column_Diff";
            this.Column_Diff.ReadOnly = true;
            // 
            // NetworkDiagView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.Controls.Add(this.pnlNetworkDiag);
            this.Name = "NetworkDiagView";
            this.Size = new System.Drawing.Size(800, 520);
            this.Load += new System.EventHandler(this.NetworkDiagView_Load);
            this.pnlNetworkDiag.ResumeLayout(false);
            this.pnlNetworkDiag.PerformLayout();
            this.TabControl_NetworkDiag.ResumeLayout(false);
            this.TabPage_PC.ResumeLayout(false);
            this.TabPage_PC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Tracert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_LocalPC)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion InitialInitialize

        /// <summary>
        /// Delegate types used by the _Set...Invoke wrappers to marshal calls onto the UI thread.
        /// </summary>
        private delegate void SetButtonEnableDelegate(TabPage targetTab, bool bEnable);
        private delegate void SetCPUInfoDelegate(string cpu, string memory);
        private delegate void SetPJTraceDelegate(List<TracertEntry> lstEntry);
        private delegate void SetPJInfoDataDelegate(List<NetworkDiagPJStatus> lstStatus);
        private delegate void SetProgressMessageDelegate(bool complete);
        private delegate void SetTabControllDelegate(List<NetworkDataInfo> lstNetworkDiag, List<NetworkDiagPJStatus> lstStatus);
    }
}
