namespace WebInstaller
{
    /// <summary>
    /// Gives the texts of the resource "WebInstaller.strings".
    /// </summary>
    public static class ResHelper
    {
        /// <summary>
        /// Returns the text of the given key.
        /// </summary>
        /// <param name="key">Resource key, e.g. "Installer.Preparing"</param>
        public static string GetString(string key)
        {
            return strings.ResourceManager.GetString(key, strings.Culture);
        }
    }
}
