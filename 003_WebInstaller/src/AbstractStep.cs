using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Base control of the wizard steps.
    /// </summary>
    public class AbstractStep : UserControl
    {
        #region "Public properties"

        /// <summary>
        /// Step label
        /// </summary>
        public virtual string StepLabel
        {
            get
            {
                return "";
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public virtual string StepDescription
        {
            get
            {
                return "";
            }
        }


        /// <summary>
        /// The one installer of the wizard; each step sets what it gathers on it.
        /// </summary>
        public Installer Installer { get; set; }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Called each time the wizard shows the step.
        /// </summary>
        public virtual void ShowStep()
        {
        }


        /// <summary>
        /// Checks the step's input and sets it on the Installer when the user clicks Next.
        /// </summary>
        /// <returns>Null to go on; an error to show (an empty one stays silently on the step)</returns>
        public virtual string CheckStep()
        {
            return null;
        }


        /// <summary>
        /// Asks the user the question of the given key; true if the answer is Yes.
        /// </summary>
        /// <param name="key">Resource key of the question</param>
        public static bool Confirm(string key)
        {
            return MessageBox.Show(ResHelper.GetString(key), ResHelper.GetString("Main.WindowCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        #endregion
    }
}
