/*
 * Shows the outcome of the installation, choosing the message from success, modification of an
 * existing installation and target location. Only for a successful new install on local IIS does
 * it build the site's localhost address, showing it in a link whose click opens it.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Result of the installation; for local IIS, the new site's address.
    /// </summary>
    public partial class StepFinish : AbstractStep
    {
        #region "Constructors"

        public StepFinish()
        {
            InitializeComponent();
            lblNote.Text = ResHelper.GetString("StepFinish.lblNote");
        }

        #endregion


        #region "Public properties"

        /// <summary>
        /// True if the installation finished.
        /// </summary>
        public bool Succeeded { get; set; }


        /// <summary>
        /// Step label
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepFinish.Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                // A failed installation has no description.
                return Succeeded ? ResHelper.GetString("StepFinish.Description") : "";
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Shows the result and, for local IIS, the address of the site.
        /// </summary>
        public override void ShowStep()
        {
            // A link is offered only when all three hold. A modified installation or a remote or
            // other target gets a message without an address.
            bool site = Succeeded && !Installer.ModifyCurrentInstallation && (Installer.Target == TargetLocationEnum.LocalIIS);
            if (!Succeeded)
            {
                lblInfo.Text = ResHelper.GetString("Steps.ErrorFinish");
            }
            else if (Installer.ModifyCurrentInstallation)
            {
                lblInfo.Text = ResHelper.GetString("StepFinish.lblInfoModify");
            }
            else
            {
                lblInfo.Text = ResHelper.GetString((Installer.Target == TargetLocationEnum.Remote) ? "StepFinish.lblInfoRemote" : "StepFinish.lblInfo");
            }
            // Visibility is set on every show, so showing the step again after a change of outcome
            // hides a stale link.
            lblNote.Visible = site;
            lnkWebSite.Visible = site;
            if (site)
            {
                string port = Installer.Port;
                string url = "http://localhost" + ((String.IsNullOrEmpty(port) || (port == "80")) ? "" : ":" + port) + "/" + (Installer.RootDirInstalation ? "" : Installer.VirtualDirectoryName + "/");
                lnkWebSite.Text = ResHelper.GetString("StepFinish.lnkWebSite") + ": " + url;
                // The bare address is kept in Tag for the click handler, since Text also carries
                // the localized caption.
                lnkWebSite.Tag = url;
            }
        }

        #endregion


        #region "Event handlers"

        private void lnkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag is set only when the link is made visible, so the link can only be clicked once
            // it holds an address.
            Process.Start((string)lnkWebSite.Tag);
        }

        #endregion
    }
}
