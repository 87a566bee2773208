/*
 * Looks up localized strings. On the first call it creates a resource manager over the
 * SQLImport.strings resources and a culture taken from the UICulture app setting, falling back to
 * en-us when that setting is missing or empty. Later calls reuse both.
 */
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace SQLImport
{
	public static class ResMan
	{
		private static ResourceManager _rm;
		private static CultureInfo _culture;

		public static string GetString(string stringName)
		{
			if (_rm == null)
			{
				Assembly assembly = Assembly.Load("SQLImport");

				_rm = new ResourceManager("SQLImport.strings", assembly);

				// get culture info from config if exists
				string culture = "en-us";

				if ((CMS.SettingsProvider.SettingsHelper.AppSettings["UICulture"] != null)
					&& (CMS.SettingsProvider.SettingsHelper.AppSettings["UICulture"].ToString() != ""))
				{
					culture = CMS.SettingsProvider.SettingsHelper.AppSettings["UICulture"].ToString();
				}

				_culture = new CultureInfo(culture);
			}

			return _rm.GetString(stringName, _culture);
		}
	}
}
