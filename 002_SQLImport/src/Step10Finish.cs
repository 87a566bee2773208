/*
 * Final wizard page. Its texts are localized when it loads, and its button raises RestartWizard,
 * which MainForm handles to start a new import.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


namespace SQLImport
{
	public partial class Step10Finish : AbstractStep
	{
		#region Event

		// Delegát pre zmenu
		public delegate void RestartWizardEventHandler();
		// udalost pre notifikaciu
		public event RestartWizardEventHandler RestartWizard;

		#endregion

		public Step10Finish()
		{
			InitializeComponent();
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			// Invoked without a null test, so a handler must already be subscribed; MainForm_Load
			// attaches one.
			RestartWizard();
		}

		private void Step10Finish_Load(object sender, EventArgs e)
		{
			lblFinish.Text = ResMan.GetString("Finish_Text");
			btnFinish.Text = ResMan.GetString("Finish_btnNew");
		}
	}
}
