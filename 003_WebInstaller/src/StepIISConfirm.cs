using System;
using System.Collections;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Lists the ISAPI and CGI restrictions that will be allowed in IIS and asks for consent.
    /// </summary>
    public partial class StepIISConfirm : Form
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="changes">Changes listed by IISHelper.AllowISAPIandCGI</param>
        public StepIISConfirm(ArrayList changes)
        {
            InitializeComponent();
            Text = ResHelper.GetString("stepiisconfirm.title");
            lblDescription.Text = ResHelper.GetString("stepiisconfirm.lblDescription");
            lblChanges.Text = ResHelper.GetString("stepiisconfirm.lblChanges");
            lblQuestion.Text = ResHelper.GetString("stepiisconfirm.lblQuestion");
            btnOk.Text = ResHelper.GetString("stepiisconfirm.btnok");
            btnCancel.Text = ResHelper.GetString("stepiisconfirm.btncancel");
            lstChanges.Items.AddRange(changes.ToArray());
        }

        #endregion
    }
}
