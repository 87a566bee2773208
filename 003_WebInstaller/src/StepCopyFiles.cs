using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Runs the installation, or the modification, and shows its progress and log.
    /// </summary>
    public partial class StepCopyFiles : AbstractStep, IProgressLog
    {
        #region "Constructors"

        public StepCopyFiles()
        {
            InitializeComponent();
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
                return ResHelper.GetString("StepCopyFiles.Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepCopyFiles.Description");
            }
        }

        #endregion


        #region "Public methods"

        public override void ShowStep()
        {
            lblInfo.Text = ResHelper.GetString(Installer.ModifyCurrentInstallation ? "StepCopyFiles.lblInfoModify" : "StepCopyFiles.lblInfo");
        }


        /// <summary>
        /// Installs, or modifies the installation, with this step as the progress log.
        /// </summary>
        /// <param name="owner">Window of the wizard</param>
        /// <returns>True if it finished</returns>
        public bool Run(IWin32Window owner)
        {
            Installer.ProgressLog = this;
            try
            {
                return Installer.ModifyCurrentInstallation ? Installer.Uninstall(owner) : Installer.Install(owner);
            }
            catch (Exception ex)
            {
                LogEvent(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Adds a line to the log. The installation runs on the window's thread, so the window is
        /// kept responsive here (Cancel).
        /// </summary>
        public void LogEvent(string message)
        {
            txtLog.AppendText(((txtLog.TextLength > 0) ? Environment.NewLine : "") + message);
            Application.DoEvents();
        }


        /// <summary>
        /// Appends the text to the last line of the log.
        /// </summary>
        public void LogActivityIndicator(string message)
        {
            txtLog.AppendText(message);
            Application.DoEvents();
        }


        /// <summary>
        /// Shows the progress in percent.
        /// </summary>
        public void SetProgress(int progress)
        {
            progressBar.Value = progress;
            Application.DoEvents();
        }

        #endregion
    }
}
