using System;
using System.Windows.Forms;

namespace SQLImport
{
	public partial class Step9ImportingData : AbstractStep
	{
		public Step9ImportingData()
		{
			InitializeComponent();
		}

		#region Public methods

		/// <summary>
		/// Runs the import, showing its progress. When the engine returns no result, its error is
		/// shown and false is returned.
		/// </summary>
		public bool Import()
		{
			Refresh();
			if (Importer.ImportData(progressBar1) == null)
			{
				MessageBox.Show(ResMan.GetString("Error_ImportFailed") + "\r\n" + Importer.errorMessage + "\r\n\r\n" +
					ResMan.GetString("Error_StackTrace") + ":\r\n" + Importer.errorStackTrace,
					ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		#endregion
	}
}
