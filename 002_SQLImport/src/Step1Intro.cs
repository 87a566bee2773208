/*
 * Wizard page that replaces the designer's placeholder label with the Intro_Text string from
 * ResMan when the page loads.
 */
using System;
using System.Windows.Forms;

namespace SQLImport
{
	public partial class Step1Intro : AbstractStep
	{
		public Step1Intro()
		{
			InitializeComponent();
		}

		private void Step1Intro_Load(object sender, EventArgs e)
		{
			lblIntro.Text = ResMan.GetString("Intro_Text");
		}
	}
}
