using System;
using System.Windows.Forms;

namespace SQLImport
{
	public partial class step6aNodeName : AbstractStep
	{
		public step6aNodeName()
		{
			InitializeComponent();
		}

		#region Public methods

		/// <summary>
		/// Offers the query's columns; an earlier choice stays selected while its column is there.
		/// </summary>
		public void CustomLoad()
		{
			object selected = drpNodeName.SelectedItem;
			drpNodeName.Items.Clear();
			drpNodeName.Items.AddRange(Importer.SourceColumns);
			drpNodeName.SelectedIndex = Array.IndexOf(Importer.SourceColumns, selected);
		}

		public void Restart()
		{
			drpNodeName.Items.Clear();
		}

		#endregion

		#region AbstractStep methods

		/// <summary>
		/// The chosen column gives each document its node name.
		/// </summary>
		public override bool IsValid()
		{
			if (drpNodeName.SelectedIndex < 0)
			{
				MessageBox.Show(ResMan.GetString("NodeName_SelectNodeName"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			Importer.NodeName = drpNodeName.SelectedItem.ToString();
			Importer.NodeNameIndex = drpNodeName.SelectedIndex;
			return true;
		}

		#endregion

		private void step6aNodeName_Load(object sender, EventArgs e)
		{
			lblNodeName.Text = ResMan.GetString("NodeName_SelectNodeName");
		}
	}
}
