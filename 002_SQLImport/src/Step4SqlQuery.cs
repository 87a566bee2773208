/*
 * Wizard page where the user types the SQL that reads the rows to import. IsValid runs it against
 * Importer.SourceConnectionString. On success it stores the query text and the result's column
 * names on the shared Importer, where the node name page offers the columns and the summary shows
 * the query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CMS.GlobalHelper;

namespace SQLImport
{
	public partial class Step4SqlQuery : AbstractStep
	{
		public Step4SqlQuery()
		{
			InitializeComponent();
		}

		#region Public methods

		public void Restart()
		{
			txtQuery.Text = "";
		}

		#endregion

		#region AbstractStep methods

		/// <summary>
		/// Runs the query on the source database. It must be given, run without error and return
		/// rows; its columns become the source columns of the field mapping.
		/// </summary>
		public override bool IsValid()
		{
			string query = txtQuery.Text.Trim();
			if (query == "")
			{
				MessageBox.Show(ResMan.GetString("Error_EmptyQuery"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			DataSet ds = new DataSet();
			try
			{
				// SqlDataAdapter.Fill opens a closed connection itself and closes it again
				// afterwards, so no explicit Open is needed.
				SqlDataAdapter adapter = new SqlDataAdapter(query, new SqlConnection(Importer.SourceConnectionString));
				adapter.Fill(ds);
			}
			catch (Exception exc)
			{
				MessageBox.Show(ResMan.GetString("Error_InvalidQuery") + "\r\n" + exc.Message, ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			if (DataHelper.DataSourceIsEmpty(ds))
			{
				MessageBox.Show(ResMan.GetString("Error_EmptyResult"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The names keep the result's column order, so an index into SourceColumns matches the
			// column's position in each row. Only the first table is read, so any further result
			// sets are ignored.
			string[] columns = new string[ds.Tables[0].Columns.Count];
			for (int i = 0; i < columns.Length; i++)
			{
				columns[i] = ds.Tables[0].Columns[i].ColumnName;
			}

			// Both values are set only after every check passes, so a refused query leaves
			// Importer's earlier values in place.
			Importer.Query = query;
			Importer.SourceColumns = columns;
			return true;
		}

		#endregion

		private void Step4SqlQuery_Load(object sender, EventArgs e)
		{
			lblQuery.Text = ResMan.GetString("Query_SelectQuery");
		}
	}
}
