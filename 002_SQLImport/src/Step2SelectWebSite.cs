/*
 * Wizard page for choosing the CMS site to import into. SetSites fills the drop-down from
 * cms_site, and Restart empties it. IsValid copies the chosen site's id and name onto the shared
 * Importer, where the culture page queries by SiteId and the alias path page checks against
 * SiteName.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CMS.GlobalHelper;
using CMS.IDataConnectionLibrary;
using CMS.SettingsProvider;

namespace SQLImport
{
	public partial class Step2SelectWebSite : AbstractStep
	{
		public Step2SelectWebSite()
		{
			InitializeComponent();
		}

		#region Public methods

		/// <summary>
		/// Lists the CMS's sites by display name. A failing query throws to MainForm, which reports
		/// the connection error.
		/// </summary>
		public void SetSites()
		{
			// The query takes no parameters, so null is passed; it has no filter and lists every
			// site.
			DataSet ds = SqlHelperClass.ExecuteQuery("select siteid, sitename, sitedisplayname From cms_site Order by sitedisplayname", null, QueryTypeEnum.SQLQuery);

			// Binding the table makes SelectedValue the siteid and SelectedItem a DataRowView,
			// which IsValid casts to reach the row.
			drpSite.DataSource = ds.Tables[0];
			drpSite.ValueMember = "siteid";
			drpSite.DisplayMember = "sitedisplayname";
		}

		public void Restart()
		{
			// Without a binding, SelectedValue is null, so IsValid refuses to go on until SetSites
			// runs again.
			drpSite.DataSource = null;
		}

		#endregion

		#region AbstractStep methods

		public override bool IsValid()
		{
			if (drpSite.SelectedValue == null)
			{
				MessageBox.Show(ResMan.GetString("Error_Site"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			Importer.SiteId = ValidationHelper.GetInteger(drpSite.SelectedValue, 0);
			// The combo only exposes siteid and the display name, so sitename is read from the
			// bound row itself.
			Importer.SiteName = ValidationHelper.GetString(DataHelper.GetDataRowValue(((DataRowView)drpSite.SelectedItem).Row, "sitename"), "");
			return true;
		}

		#endregion

		private void Step2SelectWebSite_Load(object sender, EventArgs e)
		{
			lblSite.Text = ResMan.GetString("WebSite_Select");
		}
	}
}
