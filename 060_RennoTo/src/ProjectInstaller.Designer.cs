namespace RennoTo
{
    partial class ProjectInstaller
    {
        private System.ComponentModel.IContainer components = null;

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
            this.RennoToInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.RennoTo = new System.ServiceProcess.ServiceInstaller();
            // 
            // RennoToInstaller
            // 
            this.RennoToInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.RennoToInstaller.Password = null;
            this.RennoToInstaller.Username = null;
            // 
            // RennoTo
            // 
            this.RennoTo.Description = "RennoTo";
            this.RennoTo.DisplayName = "RennoTo";
            this.RennoTo.ServiceName = "RennoTo";
            this.RennoTo.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.RennoToInstaller,
            this.RennoTo});
        }

        private System.ServiceProcess.ServiceProcessInstaller RennoToInstaller;
        private System.ServiceProcess.ServiceInstaller RennoTo;
    }
}
