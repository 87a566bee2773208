/*
 * Welcome step of the installer wizard: the designer lays out the logo and labels, and on Load the
 * three labels are overwritten with localized text from ResHelper, the version label also
 * receiving the running assembly's version.
 */
using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// StepIntro
    /// </summary>
    public partial class StepIntro : AbstractStep
    {
        #region "Constructors"

        public StepIntro()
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
                return ResHelper.GetString("StepIntro.Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                // Returns an empty string, so this step supplies no description text.
                return "";
            }
        }

        #endregion

        #region "Event handlers"

        private void StepIntro_Load(object sender, EventArgs e)
        {
            lblVersion.Text = ResHelper.GetString("StepIntro.lblVersion") + " " + GetType().Assembly.GetName().Version.Major + "." + GetType().Assembly.GetName().Version.Minor + "." + GetType().Assembly.GetName().Version.Build;
            lblMainHeader.Text = ResHelper.GetString("StepIntro.lblMainHeader");
            lblSubHeader.Text = ResHelper.GetString("StepIntro.lblSubHeader");
        }

        #endregion
    }
}
