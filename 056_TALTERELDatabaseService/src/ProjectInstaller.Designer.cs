namespace TALTEREL.DatabaseService
{
    partial class ProjectInstaller
    {
        private System.ComponentModel.IContainer components = null;

        private System.ServiceProcess.ServiceProcessInstaller MeldaNoInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MeldaNoInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // MeldaNoInstaller
            // 
            this.MeldaNoInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.MeldaNoInstaller.Password = null;
            this.MeldaNoInstaller.Username = null;
            // 
            // serviceInstaller
            // 
            this.serviceInstaller.Description = SERVICE_NAME;
            this.serviceInstaller.DisplayName = SERVICE_NAME;
            this.serviceInstaller.ServiceName = SERVICE_NAME;
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                this.MeldaNoInstaller,
                this.serviceInstaller});
        }
    }
}
