// Stand-in for IIS's Microsoft.Web.Administration (IIS does not run here): the members WebInstaller
// calls, working on IIS's own configuration file %windir%\system32\inetsrv\config\applicationHost.config.
using System;
using System.IO;
using System.Xml;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Opens applicationHost.config, gives its sites and application pools and saves the changes.
    /// </summary>
    public class ServerManager
    {
        private readonly string mPath;
        private readonly XmlDocument mDocument = new XmlDocument();

        /// <summary>
        /// Loads the file at the path IIS keeps it under the folder of the environment variable windir.
        /// </summary>
        public ServerManager()
        {
            mPath = Path.Combine(Environment.GetEnvironmentVariable("windir") ?? "", "system32", "inetsrv", "config", "applicationHost.config");
            mDocument.Load(mPath);
        }

        /// <summary>
        /// Web sites (system.applicationHost/sites).
        /// </summary>
        public SiteCollection Sites
        {
            get { return new SiteCollection(GetApplicationHostConfiguration().GetSection("system.applicationHost/sites").Element); }
        }

        /// <summary>
        /// Application pools (system.applicationHost/applicationPools).
        /// </summary>
        public ApplicationPoolCollection ApplicationPools
        {
            get { return new ApplicationPoolCollection(GetApplicationHostConfiguration().GetSection("system.applicationHost/applicationPools").Element); }
        }

        /// <summary>
        /// The whole applicationHost.config.
        /// </summary>
        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(mDocument);
        }

        /// <summary>
        /// Saves the changes into applicationHost.config. As with IIS's, the manager is read only
        /// afterwards: further changes need a new ServerManager.
        /// </summary>
        public void CommitChanges()
        {
            mDocument.Save(mPath);
            mDocument.NodeChanging += ReadOnly;
            mDocument.NodeInserting += ReadOnly;
            mDocument.NodeRemoving += ReadOnly;
        }

        private static void ReadOnly(object sender, XmlNodeChangedEventArgs e)
        {
            throw new InvalidOperationException("The configuration is read only, because it has been committed. Use a new ServerManager to change it.");
        }
    }
}
