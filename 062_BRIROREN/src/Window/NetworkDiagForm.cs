using System.Collections.Generic;
using System.Windows.Forms;
using BRIROREN.View;

namespace BRIROREN.Window
{
    /// <summary>
    /// ネットワーク診断画面: NetworkDiagView を載せたダイアログ。
    /// 表示時（View の Load）に指定プロジェクタの診断を開始する。
    /// </summary>
    public class NetworkDiagForm : Form
    {
        private NetworkDiagView ucnNetworkDiag;

        public NetworkDiagForm()
        {
            InitializeComponent();
        }

        /// <summary>診断対象のプロジェクタ一覧を設定する（表示前に呼ぶ）</summary>
        public void SetProjectorListInfo(List<ClsProjectorInfo> info)
        {
            this.ucnNetworkDiag.SetProjectorListInfo(info);
        }

        /// <summary>指定プロジェクタの診断情報を集める（画面は表示しない）</summary>
        public void GetNetworkDiag()
        {
            this.ucnNetworkDiag.GetNetworkDiag();
        }

        /// <summary>診断結果（ローカル PC 情報、経路、CPU/メモリ使用率）を返す</summary>
        public NetworkDiagLogInfo GetNetworkDiagLogInfo()
        {
            return this.ucnNetworkDiag.GetNetworkDiagLogInfo();
        }

        private void NetworkDiagForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a fetch is running its worker still writes to the view, so the form stays open.
            if (this.ucnNetworkDiag.GetProgressInfo())
            {
                e.Cancel = true;
                return;
            }
            this.ucnNetworkDiag.SetClosingRequest(true);
        }

        private void InitializeComponent()
        {
            this.ucnNetworkDiag = new NetworkDiagView();
            this.SuspendLayout();
            // 
            // ucnNetworkDiag
            // 
            this.ucnNetworkDiag.Dock = DockStyle.Fill;
            this.ucnNetworkDiag.Name = "ucnNetworkDiag";
            // 
            // NetworkDiagForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
            this.ForeColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.ucnNetworkDiag);
            this.Name = "NetworkDiagForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Network diagnostics";
            this.FormClosing += new FormClosingEventHandler(this.NetworkDiagForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
