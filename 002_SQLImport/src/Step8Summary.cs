/*
 * Read-only page that lists the values the earlier pages stored on the shared Importer.
 * ShowSummary should therefore run after the earlier pages' IsValid calls have filled those
 * values.
 */
using System;
using System.Text;

namespace SQLImport
{
	public partial class Step8Summary : AbstractStep
	{
		public Step8Summary()
		{
			InitializeComponent();
		}

		#region Public methods

		/// <summary>
		/// Lists the choices of the previous pages.
		/// </summary>
		public void ShowSummary()
		{
			StringBuilder summary = new StringBuilder();
			summary.Append(ResMan.GetString("Summary_Summary")).Append("\r\n\r\n");
			summary.Append(ResMan.GetString("Summary_SiteName")).Append(Importer.SiteName).Append("\r\n");
			summary.Append(ResMan.GetString("Summary_Culture")).Append(Importer.CultureCode).Append("\r\n");
			summary.Append(ResMan.GetString("Summary_Source")).Append(Importer.Query).Append("\r\n");
			summary.Append(ResMan.GetString("Summary_TargetDocumentTemplate")).Append(Importer.DocumentType).Append("\r\n");
			summary.Append(ResMan.GetString("Summary_NodeName")).Append(Importer.NodeName).Append("\r\n");
			summary.Append(ResMan.GetString("Summary_TargetAliasPath")).Append(Importer.Path).Append("\r\n");
			// Bare \n breaks in the resource text become \r\n, which the multiline TextBox needs
			// to start new lines. FieldMaps is appended as its text form.
			summary.Append(ResMan.GetString("Summary_MapFields").Replace("\n", "\r\n")).Append(Importer.FieldMaps).Append("\r\n");
			summary.Append(ResMan.GetString("Summary_Select"));
			txtSummary.Text = summary.ToString();
		}

		#endregion
	}
}
