/*
 * Collects the FTP server, port, logon and remote folder, and when the step is checked, opens a
 * connection, creates the folder if it is absent and only then hands the connection to the
 * installer. Every failure comes back as text: a connection failure with its own message, any
 * other failure after the folder-creation error text.
 */
using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// FTP server: server, port, logon and the remote folder, created if missing.
    /// </summary>
    public partial class StepFTPLogon : AbstractStep
    {
        #region "Constructors"

        public StepFTPLogon()
        {
            InitializeComponent();
            lblInfo.Text = ResHelper.GetString("StepFTPLogon.lblInfo");
            lblServer.Text = ResHelper.GetString("StepFTPLogon.lblServer");
            lblPort.Text = ResHelper.GetString("StepFTPLogon.lblPort");
            lblUsername.Text = ResHelper.GetString("StepFTPLogon.lblUsername");
            lblPassword.Text = ResHelper.GetString("StepFTPLogon.lblPassword");
            lblFolder.Text = ResHelper.GetString("StepFTPFolder.lblInfo");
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
                return ResHelper.GetString("StepFTPLogon.Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepFTPLogon.Description");
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Connects, creates the remote folder if missing and sets the connection on the installer.
        /// </summary>
        /// <returns>Null if connected, else the error</returns>
        public override string CheckStep()
        {
            // Surrounding slashes and blanks are removed, so " /web/site/ " becomes "web/site",
            // and an input of just "/" ends up empty and is rejected below.
            string folder = txtFolder.Text.Trim().Trim('/');
            if (folder == "")
            {
                return ResHelper.GetString("StepFTPFolder.ErrorEmptyFolderName");
            }
            try
            {
                // A port that is not a whole number makes Convert.ToInt32 throw a FormatException,
                // which the general catch reports as a folder-creation error.
                FTPConnection connection = new FTPConnection(txtServer.Text.Trim(), Convert.ToInt32(txtPort.Text), txtUsername.Text, txtPassword.Text, folder);
                if (!connection.DirectoryExists(folder))
                {
                    connection.CreateDirectory(this, folder);
                }
                // This runs only after the folder exists or was created, so a failed check leaves
                // the installer's earlier connection untouched.
                Installer.FTPConnection = connection;
            }
            catch (NotConnectedException ex)
            {
                // Connection failures return their message alone, without the folder-error prefix.
                return ex.Message;
            }
            catch (Exception ex)
            {
                return ResHelper.GetString("StepFTPFolder.ErrorCreateFolder") + " " + ex.Message;
            }
            // Null tells the wizard that the step passed.
            return null;
        }

        #endregion
    }
}
