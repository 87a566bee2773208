// Stand-in for the CMS's context helper (CMS.CMSHelper).
namespace CMS.CMSHelper
{
	public static class CMSContext
	{
		/// <summary>
		/// Prepares the CMS context for a program outside the web application. The stand-in reads
		/// its settings from the configuration file on each use, so there is nothing to prepare.
		/// </summary>
		public static void Init()
		{
		}
	}
}
