using System.Windows.Forms;

namespace BRIROREN.Window
{
    /// <summary>
    /// プロジェクタから取得したパケットログの一覧表示
    /// </summary>
    public class NetworkDiagPacketLogForm : Form
    {
        private DataGridView dgvPacketLog;
        private Button btnClose;

        public NetworkDiagPacketLogForm()
        {
            InitializeComponent();
        }

        /// <summary>表示するプロジェクタの診断情報（パケットログ）を設定する</summary>
        public void SetNetworkPJStatus(NetworkDiagPJStatus status)
        {
            this.Text = string.Format("Packet log [{0}]", status.TargetPJIPAddress);
            this.dgvPacketLog.Rows.Clear();
            if (status.PacketLogInfo == null || status.PacketLogInfo.packet_log == null)
            {
                return;
            }
            for (int i = 0; i < status.PacketLogInfo.packet_log.Length; i++)
            {
                NetworkDiagPacketLog log = status.PacketLogInfo.packet_log[i];
                this.dgvPacketLog.Rows.Add((i + 1).ToString(), dispText(log.time), dispText(log.src), dispText(log.dst), dispText(log.method), dispText(log.note));
            }
        }

        private static string dispText(string value)
        {
            return string.IsNullOrEmpty(value) ? "---" : value;
        }

        private void InitializeComponent()
        {
            this.dgvPacketLog = new DataGridView();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPacketLog)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPacketLog
            // 
            this.dgvPacketLog.AllowUserToAddRows = false;
            this.dgvPacketLog.AllowUserToDeleteRows = false;
            this.dgvPacketLog.ReadOnly = true;
            this.dgvPacketLog.RowHeadersVisible = false;
            this.dgvPacketLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvPacketLog.Location = new System.Drawing.Point(10, 10);
            this.dgvPacketLog.Size = new System.Drawing.Size(780, 440);
            this.dgvPacketLog.Name = "dgvPacketLog";
            this.dgvPacketLog.Columns.Add("No", "No.");
            this.dgvPacketLog.Columns.Add("Time", "Time");
            this.dgvPacketLog.Columns.Add("Src", "Source");
            this.dgvPacketLog.Columns.Add("Dst", "Destination");
            this.dgvPacketLog.Columns.Add("Method", "Method");
            this.dgvPacketLog.Columns.Add("Note", "Note");
            this.dgvPacketLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(690, 460);
            this.btnClose.Size = new System.Drawing.Size(100, 28);
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "OK";
            // 
            // NetworkDiagPacketLogForm
            // 
            this.AcceptButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.dgvPacketLog);
            this.Controls.Add(this.btnClose);
            this.Name = "NetworkDiagPacketLogForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Packet log";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPacketLog)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
