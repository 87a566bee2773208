using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Where to install: local IIS, a folder for Visual Studio, a remote server's folder, an FTP
    /// server, or modify an existing installation.
    /// </summary>
    public partial class StepLocation : AbstractStep
    {
        #region "Constructors"

        public StepLocation()
        {
            InitializeComponent();
            lblInfo.Text = ResHelper.GetString("StepLocation.lblInfo");
            radLocalIIS.Text = ResHelper.GetString("StepLocation.radLocalIIS");
            radVisualStudio.Text = ResHelper.GetString("StepLocation.radVisualStudio");
            radRemoteServer.Text = ResHelper.GetString("StepLocation.radRemoteServer");
            radFTP.Text = ResHelper.GetString("StepLocation.radFTP");
            radModify.Text = ResHelper.GetString("StepLocation.radModify");
        }

        #endregion


        #region "Public properties"

        /// <summary>
        /// Step label
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepLocation.Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepLocation.Description");
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Sets the target and the modify choice on the installer.
        /// </summary>
        public override string CheckStep()
        {
            Installer.ModifyCurrentInstallation = radModify.Checked;
            if (radVisualStudio.Checked)
            {
                Installer.Target = TargetLocationEnum.VS2005;
            }
            else if (radRemoteServer.Checked)
            {
                Installer.Target = TargetLocationEnum.Remote;
            }
            else if (radFTP.Checked)
            {
                Installer.Target = TargetLocationEnum.FTP;
            }
            else
            {
                Installer.Target = TargetLocationEnum.LocalIIS;
            }
            return null;
        }

        #endregion
    }
}
