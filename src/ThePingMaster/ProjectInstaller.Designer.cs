using System.ServiceProcess;
using System.Configuration.Install;

namespace ThePingMaster
{
    [global::System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller thePingMasterProcessInstaller;
        private ServiceInstaller thePingMasterInstaller;

        private global::System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        public ProjectInstaller()
        {
           InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            thePingMasterProcessInstaller = new ServiceProcessInstaller();
            thePingMasterInstaller = new ServiceInstaller();
            // 
            // thePingMasterProcessInstaller
            // 
            thePingMasterProcessInstaller.Account = ServiceAccount.LocalSystem;
            thePingMasterProcessInstaller.Password = null;
            thePingMasterProcessInstaller.Username = null;
            //
            // thePingMasterInstaller
            // 
            thePingMasterInstaller.Description = "Pings things and lets you do something based on the result";
            thePingMasterInstaller.DisplayName = "The Ping Master";
            thePingMasterInstaller.ServiceName = "ThePingMaster";
            // 
            // ProjectInstaller
            // 
            Installers.AddRange(new Installer[] { thePingMasterProcessInstaller, thePingMasterInstaller });
        }

        #endregion
    }
}
