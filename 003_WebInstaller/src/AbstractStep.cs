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

        #endregion
    }
}
