/*
 * Wizard page for the alias path of the parent node. IsValid looks the path up in the site chosen
 * earlier, through Importer.SiteName, and then stores it on Importer for the summary and the
 * import.
 */
using System;
using System.Windows.Forms;

using CMS.TreeEngine;

namespace SQLImport
{
	public partial class Step7TargetAliasPath : AbstractStep
	{
		public Step7TargetAliasPath()
		{
			InitializeComponent();
		}

		#region Public methods

		public void Restart()
		{
			txtPath.Text = "";
		}

		#endregion

		#region AbstractStep methods

		/// <summary>
		/// The documents are imported under the node at this alias path of the chosen site.
		/// </summary>
		public override bool IsValid()
		{
			string path = txtPath.Text.Trim();
			if (path == "")
			{
				MessageBox.Show(ResMan.GetString("Error_EmptyPath"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// A node id of 0 counts as no node at that path in the site, for example when the path
			// is mistyped or belongs to another site.
			if (TreePathUtils.GetNodeIdByAliasPath(Importer.SiteName, path) == 0)
			{
				MessageBox.Show(ResMan.GetString("Error_InvalidPath"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			Importer.Path = path;
			return true;
		}

		#endregion

		private void Step7TargetAliasPath_Load(object sender, EventArgs e)
		{
			lblPath.Text = ResMan.GetString("Path_Selector");
		}
	}
}
