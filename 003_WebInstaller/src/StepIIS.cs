using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Local IIS: the web site, the target folder, root installation and the application pool mode;
    /// asks to allow ASP.NET in the ISAPI and CGI restrictions where it is not allowed.
    /// </summary>
    public partial class StepIIS : AbstractStep
    {
        #region "Constructors"

        public StepIIS()
        {
            InitializeComponent();
            lblInfo.Text = ResHelper.GetString("StepIIS.lblInfo");
            lblWebSite.Text = ResHelper.GetString("StepIIS.lblWebSite");
            lblFolder.Text = ResHelper.GetString("StepIIS.lblFolder");
            btnBrowse.Text = ResHelper.GetString("StepIIS.btnBrowse");
            chckRoot.Text = ResHelper.GetString("StepIIS.chckRoot");
            lblAppPool.Text = ResHelper.GetString("StepIIS.lblAppPool");
            radClassic.Text = ResHelper.GetString("StepIIS.appPoolClassic");
            radIntegrated.Text = ResHelper.GetString("StepIIS.appPoolIntegrated");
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
                return ResHelper.GetString("StepIIS.Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepIIS.Description");
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Loads the web sites the first time the step is shown.
        /// </summary>
        public override void ShowStep()
        {
            if (cmbSites.DataSource == null)
            {
                try
                {
                    cmbSites.DisplayMember = "SiteName";
                    cmbSites.DataSource = IISHelper.GetWebSites("localhost");
                }
                catch (Exception ex)
                {
                    lblInfo.Text = ResHelper.GetString("StepIIS.ErrorLoadSites") + " " + ex.Message;
                }
            }
        }


        /// <summary>
        /// Checks the site and the folder and sets them on the installer.
        /// </summary>
        public override string CheckStep()
        {
            DataRowView site = cmbSites.SelectedItem as DataRowView;
            if (site == null)
            {
                return ResHelper.GetString("StepIIS.ErrorMissingSite");
            }
            string folder = txtFolder.Text.Trim();
            string error = StepFolder.CheckTargetFolder("StepIIS", folder);
            if (error != null)
            {
                return error;
            }
            Installer.SiteName = Convert.ToString(site["SiteName"]);
            Installer.IISpath = Convert.ToString(site["IISPath"]);
            Installer.TargetDirectory = folder;
            Installer.RootDirInstalation = chckRoot.Checked;
            Installer.AppPoolMode = radIntegrated.Checked ? InstallerAppPoolEnum.Integrated : InstallerAppPoolEnum.Classic;
            Installer.AllowISAPIandCGI = false;

            string version = IISHelper.GetFrameworkVersion(Installer.Version.ToString());
            // The installer allows ISAPI/CGI only when it creates a virtual directory, so a root
            // installation is not asked.
            if (!chckRoot.Checked && IISHelper.IsIIS7 && !IISHelper.IsISAPIandCGIAllowed(version))
            {
                ArrayList changes = IISHelper.AllowISAPIandCGI(version, true, true);
                if (changes.Count > 0)
                {
                    using (StepIISConfirm confirm = new StepIISConfirm(changes))
                    {
                        Installer.AllowISAPIandCGI = (confirm.ShowDialog(this) == DialogResult.OK);
                    }
                }
            }
            return null;
        }

        #endregion


        #region "Event handlers"

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            StepFolder.BrowseFolder(txtFolder, "StepIIS.FolderBrowseDescription");
        }

        #endregion
    }
}
