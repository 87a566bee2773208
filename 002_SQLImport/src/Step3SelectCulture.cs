/*
 * Wizard page for choosing the culture of the imported documents. SetCodes queries the cultures
 * joined to Importer.SiteId, so it has to run after the site page's IsValid has stored that id.
 * IsValid then stores the chosen culture code on Importer, and the summary page shows it.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CMS.IDataConnectionLibrary;
using CMS.SettingsProvider;

namespace SQLImport
{
	public partial class Step3SelectCulture : AbstractStep
	{
		public Step3SelectCulture()
		{
			InitializeComponent();
		}

		#region Public methods

		/// <summary>
		/// Lists the cultures of the chosen site. When they can't be read, the list stays empty.
		/// </summary>
		public void SetCodes()
		{
			// Each parameter is a row of name and value; the single row binds @SiteID, so the id
			// is not spliced into the SQL text.
			object[,] param = new object[1, 2];
			param[0, 0] = "@SiteID";
			param[0, 1] = Importer.SiteId;

			try
			{
				DataSet ds = SqlHelperClass.ExecuteQuery("select c.culturecode, c.culturename From cms_culture c Join cms_siteculture sc On sc.cultureid = c.cultureid " +
					"Where sc.siteid = @SiteID Order by c.culturename", param, QueryTypeEnum.SQLQuery);

				drpCulture.DataSource = ds.Tables[0];
				drpCulture.ValueMember = "culturecode";
				drpCulture.DisplayMember = "culturename";
			}
			catch (Exception exc)
			{
				// Unbinding on failure keeps an earlier site's cultures from staying selectable.
				drpCulture.DataSource = null;
				MessageBox.Show(ResMan.GetString("Error_Culture") + "\r\n" + exc.Message, ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void Restart()
		{
			drpCulture.DataSource = null;
		}

		#endregion

		#region AbstractStep methods

		public override bool IsValid()
		{
			if (drpCulture.SelectedValue == null)
			{
				MessageBox.Show(ResMan.GetString("Culture_SelectCulture"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// SelectedValue holds the culturecode column because SetCodes set it as the
			// ValueMember.
			Importer.CultureCode = drpCulture.SelectedValue.ToString();
			return true;
		}

		#endregion

		private void Step3SelectCulture_Load(object sender, EventArgs e)
		{
			lblCulture.Text = ResMan.GetString("Culture_SelectCulture");
		}
	}
}
