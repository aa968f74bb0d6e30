namespace RmLMService
{
    partial class ProjectInstaller
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.RmLMServiceInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.RmLMService = new System.ServiceProcess.ServiceInstaller();
            // 
            // RmLMServiceInstaller
            // 
            this.RmLMServiceInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.RmLMServiceInstaller.Password = null;
            this.RmLMServiceInstaller.Username = null;
            // 
            // RmLMService
            // 
            this.RmLMService.Description = SERVICE_NAME;
            this.RmLMService.DisplayName = SERVICE_NAME;
            this.RmLMService.ServiceName = SERVICE_NAME;
            this.RmLMService.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.RmLMServiceInstaller,
            this.RmLMService});

        }

        #endregion

        private System.ServiceProcess.ServiceProcessInstaller RmLMServiceInstaller;
        private System.ServiceProcess.ServiceInstaller RmLMService;
    }
}
