/*
 * Builds and reads the field-mapping grid. The grid has one row per source query column, with an
 * include checkbox, a combo of the document type's columns and a file-import checkbox; the last
 * two columns are added at runtime. CheckChanges rebuilds the grid only when the source columns or
 * document type differ from the last build. IsValid copies the checked rows into the engine's
 * mapping fields. Restart clears the grid and the cached keys so that the next CheckChanges
 * rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CMS.DataEngine;
using CMS.TreeEngine;

namespace SQLImport
{
	public partial class Step6MapFields : AbstractStep
	{
		/// <summary>
		/// Source columns and document type used by the last Prefill; null means the grid has not
		/// been built yet.
		/// </summary>
		private string[] oldColumns;
		private string oldDocumentType;


		public Step6MapFields()
		{
			InitializeComponent();
		}

		public void Restart()
		{
			dataGridView1.Rows.Clear();

			if (dataGridView1.Columns.Contains("Grid_Target"))
			{
				dataGridView1.Columns.Remove("Grid_Target");
			}

			if (dataGridView1.Columns.Contains("File_Name"))
			{
				dataGridView1.Columns.Remove("File_Name");
			}

			this.oldColumns = null;
			this.oldDocumentType = null;	
		}

		#region AbstractStep methods
		/// <summary>
		/// Collects checked rows in grid order, with i counting accepted rows. Convert.ToBoolean
		/// treats a null cell as false, so unchecked rows are skipped. A checked row missing its
		/// source or target stops validation with an error naming the source. For example, with
		/// rows a, b and c where only a→x and c→z are checked, MapField becomes a 2×2 array and
		/// FieldMaps becomes "a;x\r\nc;z\r\n".
		/// </summary>
		public override bool IsValid()
		{
			string[,] map = new string[dataGridView1.Rows.Count, 2];
			bool[] fileImport = new bool[dataGridView1.Rows.Count];
			int i = 0;

			foreach (DataGridViewRow dr in dataGridView1.Rows)
			{
				if (Convert.ToBoolean(dr.Cells[0].Value))
				{
					if ((dr.Cells[1].Value == null) || (dr.Cells[1].Value.ToString() == "") ||
						(dr.Cells[2].Value == null) || (dr.Cells[2].Value.ToString() == ""))
					{
						MessageBox.Show(ResMan.GetString("Error_MapingFormat") + " " + Convert.ToString(dr.Cells[1].Value),
							ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					else
					{
						map[i, 0] = dr.Cells[1].Value.ToString();
						map[i, 1] = dr.Cells[2].Value.ToString();
						// Cell 3 is the file-import checkbox column added by Prefill; its flags
						// are stored at index i, so they line up with MapField rows.
						fileImport[i] = Convert.ToBoolean(dr.Cells[3].Value);
						i++;
					}
				}
			}

			// No checked rows at all is rejected.
			if (i == 0)
			{
				// if i isn't changed, then no map was created then warning
				MessageBox.Show(ResMan.GetString("Error_MapEmpty"),
								ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			Importer.FileImport = fileImport;
			// Sized to the accepted count, so only the filled rows of map are copied.
			Importer.MapField = new string[i, 2];
			Importer.FieldMaps = "";
			for (int j = 0; j < i; j++)
			{
				Importer.MapField[j, 0] = map[j, 0];
				Importer.MapField[j, 1] = map[j, 1];
				Importer.FieldMaps += map[j, 0] + ";" + map[j, 1] + "\r\n";
			}

			return true;
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// The target combo lists every column of the document type's data row except the column
		/// named by PrimaryKeyTarget, compared case-insensitively. For example, columns ID, Title
		/// and Body with the key "id" give Title and Body.
		/// </summary>
		private void Prefill()
		{
			IDataClass cls = DataClassFactory.NewDataClass(Importer.DocumentType);

			int primKeyCount = 0;

			if ((Importer.PrimaryKeyTarget != null) && (Importer.PrimaryKeyTarget != ""))
			{
				primKeyCount = 1;
			}

			object[] targSource = new object[cls.DataRow.Table.Columns.Count - primKeyCount];
			int i = 0;
			//Zoznam stlpcov do combobox-u
			foreach (DataColumn dc in cls.DataRow.Table.Columns)
			{
				if ((Importer.PrimaryKeyTarget == null) || (Importer.PrimaryKeyTarget.ToLower() != dc.ColumnName.ToLower()))
				{
					targSource[i] = dc.ColumnName;
					i++;
				}
			}

			DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
			column.Width = 180;
			column.HeaderText = ResMan.GetString("Grid_Target");
			column.Name = "Grid_Target";
			
			column.Items.AddRange(targSource);
			dataGridView1.Columns.AddRange(column);

			DataGridViewCheckBoxColumn checker = new DataGridViewCheckBoxColumn();
			checker.Width = 65;
			checker.HeaderText = ResMan.GetString("File_Import");
			checker.Name = "File_Name";
			dataGridView1.Columns.AddRange(checker);

			// One pre-checked row per source column, with the source name in cell 1 and the target
			// left for the user to choose.
			for (int j = 0; j < Importer.SourceColumns.Length; j++)
			{
				dataGridView1.Rows.Add(1);
				dataGridView1.Rows[j].Cells[0].Value = true;
				dataGridView1.Rows[j].Cells[1].Value = Importer.SourceColumns[j];
			}
		}


		/// <summary>
		/// A rebuild discards all user edits in the grid, which is why it happens only when the
		/// inputs change.
		/// </summary>
		public void CheckChanges()
		{
			if ((oldColumns == null) || (oldDocumentType == null) ||
				(!Importer.CompareStringArray(Importer.SourceColumns, oldColumns)) ||
				(Importer.DocumentType != oldDocumentType))
			{
				dataGridView1.Rows.Clear();
				if (dataGridView1.Columns.Contains("Grid_Target"))
				{
					dataGridView1.Columns.Remove("Grid_Target");
				}

				if (dataGridView1.Columns.Contains("File_Name"))
				{
					dataGridView1.Columns.Remove("File_Name");
				}

				Prefill();
				oldColumns = Importer.SourceColumns;
				oldDocumentType = Importer.DocumentType;
			}
		}
		#endregion

		/// <summary>
		/// Localizes the two designer-built columns; the runtime columns get their headers in
		/// Prefill.
		/// </summary>
		private void Step6MapFields_Load(object sender, EventArgs e)
		{
			lblMapFields.Text = ResMan.GetString("Summary_MapFields");
			dataGridView1.Columns[0].HeaderText = ResMan.GetString("Grid_Selected");
			dataGridView1.Columns[1].HeaderText = ResMan.GetString("Grid_Source");
		}
	}
}
