/*
 * Registers the service for installation. One installer runs it under the LocalSystem account, and
 * the other installs it under GSThat.cSvcName, the same name Service uses as its ServiceName and
 * event-log source.
 */
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace TG_Hat
{
	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{
		private System.ComponentModel.IContainer components;
		private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
		private System.ServiceProcess.ServiceInstaller serviceInstaller1;

		public ProjectInstaller()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
		  if ( disposing && ( components != null ) )
		  {
		    components.Dispose();
		  } //if 
		  base.Dispose( disposing );
		} //Dispose()

		private void InitializeComponent()
		{
			this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
			this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
			// 
			// serviceProcessInstaller1
			// 
			this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
			this.serviceProcessInstaller1.Password = null;
			this.serviceProcessInstaller1.Username = null;
			// 
			// serviceInstaller1
			// 
			this.serviceInstaller1.Description = "Thermoguard Service for ANEL devices";
			this.serviceInstaller1.DisplayName = "Thermoguard Hat";
			this.serviceInstaller1.ServiceName = GSThat.cSvcName;
			// 
			// ProjectInstaller
			// 
			this.Installers.AddRange(new Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});

		}
	} //class
}
