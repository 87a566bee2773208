/*
 * Turns the Visual Studio version picked on this wizard page into Installer.Version. The
 * constructor captions the page from resource strings, and the wizard reads the step's label and
 * description through the overridden properties.
 */
using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Version of the web project: VS2005, VS2008 or VS2010.
    /// </summary>
    public partial class StepVersion : AbstractStep
    {
        #region "Constructors"

        public StepVersion()
        {
            // This has to run before the captions are set, because it creates lblInfo and the
            // three radio buttons.
            InitializeComponent();
            lblInfo.Text = ResHelper.GetString("StepVersion.lblInfo");
            rad2005.Text = ResHelper.GetString("StepVersion.rad2005");
            rad2008.Text = ResHelper.GetString("StepVersion.rad2008");
            rad2010.Text = ResHelper.GetString("StepVersion.rad2010");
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
                return ResHelper.GetString("StepVersion.Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepVersion.Description");
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Sets the version on the installer.
        /// </summary>
        public override string CheckStep()
        {
            // Only rad2005 and rad2010 are tested. Any other state, including rad2008, which the
            // designer checks by default, gives VS2008.
            if (rad2005.Checked)
            {
                Installer.Version = VersionEnum.VS2005;
            }
            else if (rad2010.Checked)
            {
                Installer.Version = VersionEnum.VS2010;
            }
            else
            {
                Installer.Version = VersionEnum.VS2008;
            }
            // When the user declines its confirmation, StepSelectComponents returns "" instead of
            // null.
            return null;
        }

        #endregion
    }
}
