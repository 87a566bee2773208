using System.Windows.Forms;

namespace SQLImport
{
	/// <summary>
	/// Base of the wizard's pages. Each page reads and fills the shared import engine, and IsValid
	/// checks its input before the wizard moves on.
	/// </summary>
	public class AbstractStep : UserControl
	{
		private ImportEngine mImporter;

		public ImportEngine Importer
		{
			get
			{
				return mImporter;
			}
			set
			{
				mImporter = value;
			}
		}

		/// <summary>
		/// A page without checks lets the wizard go on.
		/// </summary>
		public virtual bool IsValid()
		{
			return true;
		}
	}
}
