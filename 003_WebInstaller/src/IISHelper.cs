using System;
using System.Data;
using System.Collections;
using System.DirectoryServices;

using Microsoft.Web.Administration;
using System.Collections.Generic;

namespace WebInstaller
{
    /// <summary>
    /// IIS helper.
    /// </summary>
    public static class IISHelper
    {
        #region "Variables"

        private static bool? mIsIIS7 = null;

        private static string mShortActualVersion = null;

        private static string mActualVersion = null;
        private static Hashtable mPorts = null;
        private static ServerManager mServerManager = null;

        private static bool mCreateAppPool = true;

        #endregion


        #region "IIS routines"

        /// <summary>
        /// If true, the version of IIS is 7x
        /// </summary>
        public static bool IsIIS7
        {
            get
            {
                if (!mIsIIS7.HasValue)
                {
                    OperatingSystem osInfo = Environment.OSVersion;
                    // Major version 6 or higher selects the ServerManager code paths. The result
                    // is computed once and cached for the process.
                    mIsIIS7 = (osInfo.Version.Major > 5);
                }
                return mIsIIS7.Value;
            }
        }


        /// <summary>
        /// <c>True</c> If the current OS is 64bit platform
        /// </summary>
        public static bool Is64bitPlatform
        {
            get
            {
                // This reflects the bitness of the running process; a 32-bit process on a 64-bit
                // OS returns false.
                return (IntPtr.Size == 8);
            }
        }


        /// <summary>
        /// Returns the serve manager instance.
        /// </summary>
        public static ServerManager ServerManager
        {
            get
            {
                if (mServerManager == null)
                {
                    mServerManager = new ServerManager();
                }
                return mServerManager;
            }
        }


        /// <summary>
        /// If true, application pool is created for every virtual directory (only for IIS7x).
        /// </summary>
        public static bool CreateAppPool
        {
            get
            {
                return mCreateAppPool;
            }
            set
            {
                mCreateAppPool = value;
            }
        }


        /// <summary>
        /// Hash table with sites ports
        /// </summary>
        public static Hashtable Ports
        {
            get
            {
                if (mPorts == null)
                {
                    mPorts = new Hashtable();
                }
                return mPorts;
            }
        }


        /// <summary>
        /// Version of .NET to use for user's site in the short format (for example 2.0 for 2.0.50123)
        /// </summary>
        public static string ShortActualVersion
        {
            get
            {
                if (mShortActualVersion == null)
                {
                    // This is the version of the running CLR, so 4.0.30319 gives "4.0".
                    mShortActualVersion = Environment.Version.Major + "." + Environment.Version.Minor;
                }
                return mShortActualVersion;
            }
        }


        /// <summary>
        /// Actual version of .NET to use for user's site
        /// </summary>
        public static string ActualVersion
        {
            get
            {
                if (mActualVersion == null)
                {
                    // For CLR 4.0.30319 this gives "4.0.30319".
                    mActualVersion = ShortActualVersion + "." + Environment.Version.Build;
                }
                return mActualVersion;
            }
        }


        /// <summary>
        /// Returns the list of web sites on the IIS computer and choose the IISPath property.
        /// </summary>
        /// <param name="domainName">Server name</param>
        public static DataTable GetWebSites(string domainName)
        {
            DataTable result = new DataTable();
            result.Columns.Add("SiteName", typeof(string));
            result.Columns.Add("IISPath", typeof(string));

            if (IsIIS7)
            {
                foreach (Site site in ServerManager.Sites)
                {
                    DataRow dr = result.NewRow();
                    string name = site.Name;

                    dr["SiteName"] = name;
                    dr["IISPath"] = site.Id;
                    result.Rows.Add(dr);

                    // Set parameter with sites ports
                    string sitePort = "80";
                    if (site.Bindings.Count > 0)
                    {
                        string bindingInformation = site.Bindings[0].BindingInformation;
                        try
                        {
                            // Binding information has the form "address:port:host"; for "*:8080:"
                            // the text after the first colon is "8080:", and cutting at the last
                            // colon leaves "8080".
                            sitePort = bindingInformation.Substring(bindingInformation.IndexOf(":") + 1);
                            sitePort = sitePort.Substring(0, sitePort.LastIndexOf(":"));
                            // The result is discarded; the call only checks that the port is
                            // numeric, and any parse or substring failure falls back to "80".
                            Convert.ToInt32(sitePort);
                        }
                        catch
                        {
                            sitePort = "80";
                        }
                    }
                    // The table is static and kept across calls, so a later call replaces the
                    // site's port.
                    Ports[name] = sitePort;
                }
            }
            else
            {
                string path = "IIS://" + domainName + "/W3SVC";

                DirectoryEntry de = null;
                try
                {
                    // Get to the root of the W3SVC tree and loop through all web servers found
                    de = new DirectoryEntry(path);
                }
                catch
                {
                }

                // If no root was found -> root could not be established
                if (de == null)
                {
                    // de is null only when the DirectoryEntry constructor itself threw.
                    throw new Exception("[IISHelper.GetWebSites]: Couldn't access root node.");
                }

                foreach (DirectoryEntry child in de.Children)
                {
                    System.DirectoryServices.PropertyCollection properties = child.Properties;

                    try
                    {
                        // A child without a ServerComment value throws here; the empty catch below
                        // skips that child, so only named sites reach the table.
                        if (properties["ServerComment"].Value.ToString().Trim() != "")
                        {
                            DataRow dr = result.NewRow();
                            string name = (string)properties["ServerComment"].Value;

                            dr["SiteName"] = name;
                            dr["IISPath"] = child.Path;
                            result.Rows.Add(dr);

                            // Ports are recorded only for IIsWebServer nodes, and the comment is
                            // compared without regard to case.
                            if ((child.SchemaClassName == "IIsWebServer") && child.Properties["ServerComment"][0].ToString().ToLower() == name.ToLower())
                            {
                                // Set parameter with sites ports
                                string serverBinding = child.Properties["ServerBindings"][0].ToString();
                                string sitePort = "80";
                                try
                                {
                                    // Bindings have the form "address:port:host", as on IIS7.
                                    sitePort = serverBinding.Split(':')[1];
                                    Convert.ToInt32(sitePort);
                                }
                                catch
                                {
                                    sitePort = "80";
                                }
                                Ports[name] = sitePort;
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Each child is closed even when it was skipped or threw.
                        child.Close();
                    }
                }

                // Cleanup
                if (de != null)
                {
                    de.Close();
                }
            }
            return result;
        }


        /// <summary>
        /// Creates the virtual directory (IIS6)
        /// </summary>
        /// <param name="IISpath">IIS path of the server</param>
        /// <param name="diskPath">Disk path of the directory</param>
        /// <param name="virtdirName">Virtual directory name to create</param>
        private static void CreateVD(string IISpath, string diskPath, string virtdirName)
        {
            DirectoryEntry w3svc = null;
            DirectoryEntries entries = null;
            DirectoryEntry vDir = null;

            try
            {
                // Parameter "path" is a string that contains the adsPath of the virtual root you want to get .

                w3svc = new DirectoryEntry(IISpath + "/Root");
                entries = w3svc.Children;

                // Create the virtual directory
                vDir = entries.Add(virtdirName, w3svc.SchemaClassName);

                // Save the virtual directory
                vDir.CommitChanges();

                if (!System.IO.Directory.Exists(diskPath))
                {
                    System.IO.Directory.CreateDirectory(diskPath);
                }

                // Set the properties for this virtual directory
                vDir.Properties["Path"].Value = diskPath;
                vDir.Properties["AccessRead"][0] = true;
                vDir.Properties["AccessWrite"][0] = false;
                vDir.Properties["AccessScript"][0] = true;
                vDir.Properties["AuthAnonymous"][0] = true;
                vDir.Properties["AnonymousPasswordSync"][0] = true;
                vDir.Properties["AuthNTLM"][0] = true;
                vDir.Properties["EnableDirBrowsing"][0] = false;
                vDir.Properties["DefaultDoc"][0] = "default.aspx,default.htm,default.asp,index.htm,iisstart.asp";

                // The entry must already be committed before AppCreate is called; the argument
                // true creates an in-process application.
                vDir.Invoke("AppCreate", true);

                // The friendly name is set after AppCreate so that it is stored with the new
                // application and saved by the commit below.
                vDir.Properties["AppFriendlyName"][0] = virtdirName;

                // Save the properties to the IIS metabase
                vDir.CommitChanges();
            }
            catch (Exception ex)
            {
                throw new Exception("[IISHelper.CreateVD]: " + ex.Message, ex);
            }
            finally
            {
                if (vDir != null)
                {
                    vDir.Close();
                }
                if (w3svc != null)
                {
                    w3svc.Close();
                }
            }
        }


        /// <summary>
        /// Creates the virtual directory for IIS 7
        /// </summary>
        /// <param name="siteName">IIS site name</param>
        /// <param name="diskPath">Disk path of the directory</param>
        /// <param name="virtdirName">Virtual directory name to create</param>
        private static void CreateVDIIS7(string siteName, string diskPath, string virtdirName)
        {
            // This uses the CreateAppPool setting, classic pipeline mode and "v2.0".
            CreateVDIIS7(siteName, diskPath, virtdirName, CreateAppPool, true, "v2.0");
        }


        /// <summary>
        /// Creates the new application pool.
        /// </summary>
        /// <param name="name">Name of the application pool</param>
        /// <param name="classicAppMode">If <c>true</c> classic app mode should be used</param>
        /// <param name="version">ASP.NET version to use</param>
        public static void CreateApplicationPool(ref string name, bool classicAppMode, string version)
        {
            // A null or empty version means "v2.0".
            if (string.IsNullOrEmpty(version))
            {
                version = "v2.0";
            }

            bool exists;

            // Find name which is not used
            do
            {
                // The scan restarts from the beginning after each rename, because the new name may
                // match a pool listed earlier. For example, "X" becomes "X_1" and then "X_2" until
                // no pool matches.
                exists = false;

                foreach (ApplicationPool ap in ServerManager.ApplicationPools)
                {
                    if (ap.Name == name)
                    {
                        // Because name is passed by ref, the caller sees the final, unused name.
                        name = IncrementCounter(name);
                        exists = true;
                    }
                }
            }
            while (exists);

            // Create app pool
            ApplicationPool pool = ServerManager.ApplicationPools.Add(name);

            // Set pool settings
            pool.AutoStart = true;
            // The worker process is killed when the pool's CPU limit is exceeded.
            pool.Cpu.Action = ProcessorAction.KillW3wp;
            if (classicAppMode)
            {
                pool.ManagedPipelineMode = ManagedPipelineMode.Classic;
            }
            else
            {
                pool.ManagedPipelineMode = ManagedPipelineMode.Integrated;
            }
            pool.ManagedRuntimeVersion = version;
            pool.ProcessModel.IdentityType = ProcessModelIdentityType.NetworkService;

            // Committing here saves the pool before any application refers to it. A committed
            // manager is read only, so the next change gets a new one.
            ServerManager.CommitChanges();
            mServerManager = null;
        }


        /// <summary>
        /// Incrementes the counter in parameter.
        /// </summary>
        private static string IncrementCounter(string str)
        {
            if (str == null)
            {
                str = "";
            }
            int iCounter = 1;
            // Only a numeric suffix after the last underscore is counted. "Pool" gives "Pool_1",
            // "Pool_3" gives "Pool_4", "a_b" gives "a_b_1", and null gives "_1".
            int separatorIndex = str.LastIndexOf('_');
            if (separatorIndex >= 0)
            {
                string numberStr = str.Substring(separatorIndex + 1);
                if (Int32.TryParse(numberStr, out iCounter))
                {
                    // This addition is unchecked, so "x_2147483647" produces "x_-2147483648".
                    iCounter++;
                    str = str.Remove(separatorIndex);
                }
                else
                {
                    // TryParse sets the out value to 0 on failure, so the counter is reset to 1
                    // and the whole string is kept before "_1" is appended.
                    iCounter = 1;
                }
            }

            return str + "_" + iCounter.ToString();
        }


        /// <summary>
        /// Gets the virtual directory name for IIS7x.
        /// </summary>
        /// <param name="dirName">Dir name</param>
        /// <param name="siteName">Site name</param>
        public static string GetVirtualDirectoryNameForIIS7(string dirName, string siteName)
        {
            // Check whether virtual directory already exists
            Site iisSite = ServerManager.Sites[siteName];
            // An unknown site returns dirName unchanged.
            if (iisSite != null)
            {
                // Site was found
                bool exists;
                do
                {
                    exists = false;
                    foreach (Application iisApp in iisSite.Applications)
                    {
                        // Application paths are compared without regard to case, with a leading
                        // slash, so "App" matches "/app".
                        if (String.Compare(iisApp.Path, ("/" + dirName), true) == 0)
                        {
                            // Virtual directory with the same name already exists
                            dirName = IncrementCounter(dirName);
                            exists = true;
                        }
                    }
                }
                while (exists);
            }

            return dirName;
        }


        /// <summary>
        /// Creates the virtual directory for IIS 7
        /// </summary>
        /// <param name="siteName">Site name</param>
        /// <param name="diskPath">Disk path</param>
        /// <param name="virtdirName">Virtual directory name</param>
        /// <param name="createAppPool">If <c>true</c> application pool is created for virtual directory</param>
        /// <param name="classicAppMode">IIS7x application mode</param>
        /// <param name="netVersion">.NET version to be used for new application pool</param>
        public static void CreateVDIIS7(string siteName, string diskPath, string virtdirName, bool createAppPool, bool classicAppMode, string netVersion)
        {
            // This is the starting pool name; CreateApplicationPool may append a counter to it.
            string poolName = "KenticoCMS" + virtdirName;

            //Create new application pool for each user
            if (createAppPool)
            {
                // poolName is updated by ref, so the assignment below uses the name the pool was
                // actually created with.
                CreateApplicationPool(ref poolName, classicAppMode, netVersion);
            }

            if (!System.IO.Directory.Exists(diskPath))
            {
                System.IO.Directory.CreateDirectory(diskPath);
            }

            // An unknown site name yields null here, and the Add call below then throws.
            Site iisSite = ServerManager.Sites[siteName];

            // Create virtual directory
            Application iisApp = iisSite.Applications.Add("/" + virtdirName.TrimStart('/'), diskPath);

            // Assign the application to given pool
            if (createAppPool)
            {
                iisApp.ApplicationPoolName = poolName;
            }

            // This commit saves the new application; the pool was already committed separately.
            ServerManager.CommitChanges();
            mServerManager = null;
        }


        /// <summary>
        /// Gets the safe virtual directory name.
        /// </summary>
        /// <param name="IISpath">IIS path of the application</param>
        /// <param name="dirName">Dir name</param>
        private static string GetSafeVirtDirName(string IISpath, string dirName)
        {
            // Check whether the virtual directory already exists and adjust the name
            string retval = dirName;
            int i = 1;
            // Numbers are appended with no separator: "app", then "app1", "app2", and so on, until
            // a free name is found.
            while (VirtualDirectoryExists(IISpath, retval))
            {
                retval = dirName + i;
                i++;
            }
            return retval;
        }


        /// <summary>
        /// Determines whether virtual directory already exists.
        /// </summary>
        /// <param name="IISpath">Server IIS path</param>
        /// <param name="virtName">Virtual directory name</param>
        private static bool VirtualDirectoryExists(string IISpath, string virtName)
        {
            try
            {
                using (DirectoryEntry vDir = new DirectoryEntry(IISpath + "/Root/" + virtName))
                {
                    // Reading Name binds to the metabase; a missing path throws, and the catch
                    // returns false.
                    return vDir.Name == virtName;
                }
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Creates the virtual directory.
        /// </summary>
        /// <param name="siteName">Site name</param>
        /// <param name="IISpath">IIS path of the server</param>
        /// <param name="diskPath">Disk path of the directory</param>
        /// <param name="virtdirName">Virtual directory name to create</param>
        public static string CreateVirtualDirectory(string siteName, string IISpath, string diskPath, string virtdirName)
        {
            // The free name is chosen through the IIS6 metabase path, and that name is created and
            // returned on both branches.
            string resultName = GetSafeVirtDirName(IISpath, virtdirName);
            // Create virtual directory
            if (IsIIS7)
            {
                CreateVDIIS7(siteName, diskPath, resultName);
            }
            else
            {
                CreateVD(IISpath, diskPath, resultName);
            }
            return resultName;
        }


        /// <summary>
        /// Indicates whether ISAPI and CGI is allowed for user's site.
        /// </summary>
        /// <param name="version">Version</param>
        public static bool IsISAPIandCGIAllowed(string version)
        {
            bool result = false;
            Configuration config = ServerManager.GetApplicationHostConfiguration();
            if (config != null)
            {
                ConfigurationSection isapiCgiRestrictions = config.GetSection("system.webServer/security/isapiCgiRestriction");
                if (isapiCgiRestrictions != null)
                {
                    ConfigurationElementCollection configurationElements = isapiCgiRestrictions.GetCollection();
                    foreach (ConfigurationElement element in configurationElements)
                    {
                        string path = Convert.ToString(element.GetAttributeValue("path"));
                        // This is a substring match on both the DLL name and the version, so
                        // "v4.0" matches any path that contains it.
                        if ((path != null) && path.Contains("aspnet_isapi.dll") && path.Contains(version))
                        {
                            string allowed = Convert.ToString(element.GetAttributeValue("allowed"));
                            // Only the text "true", in any case, counts as allowed. Any matching
                            // entry that is allowed makes the result true.
                            if ((allowed != null) && (allowed.ToLower() == "true"))
                            {
                                result = true;
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Allows the ISAPI and CGI.
        /// </summary>
        /// <param name="version">Version</param>
        /// <param name="allow">Allow or disallow ISAPI and CGI</param>
        /// <param name="checkOnly">Check only</param>
        public static ArrayList AllowISAPIandCGI(string version, bool allow, bool checkOnly)
        {
            ArrayList result = new ArrayList();
            Configuration config = ServerManager.GetApplicationHostConfiguration();
            if (config != null)
            {
                ConfigurationSection isapiCgiRestrictions = config.GetSection("system.webServer/security/isapiCgiRestriction");
                if (isapiCgiRestrictions != null)
                {
                    ConfigurationElementCollection configurationElements = isapiCgiRestrictions.GetCollection();
                    foreach (ConfigurationElement element in configurationElements)
                    {
                        string path = Convert.ToString(element.GetAttributeValue("path"));
                        string descr = Convert.ToString(element.GetAttributeValue("description"));
                        // Entries that do not mention aspnet_isapi.dll together with the given
                        // version are left untouched and are not reported.
                        if ((path != null) && path.Contains("aspnet_isapi.dll") && path.Contains(version))
                        {
                            string allowed = Convert.ToString(element.GetAttributeValue("allowed"));
                            if ((allowed != null))
                            {
                                // Only entries whose state differs from the request are changed
                                // and listed. Each line has the form "description<TAB>path".
                                if (allowed.ToLower() == "false")
                                {
                                    if (allow)
                                    {
                                        // With checkOnly set, the method lists what would change
                                        // without modifying anything.
                                        if (!checkOnly)
                                        {
                                            element.SetAttributeValue("allowed", "true");
                                        }
                                        result.Add(descr + "\t" + path);
                                    }
                                }
                                if (allowed.ToLower() == "true")
                                {
                                    if (!allow)
                                    {
                                        if (!checkOnly)
                                        {
                                            element.SetAttributeValue("allowed", "false");
                                        }
                                        result.Add(descr + "\t" + path);
                                    }
                                }
                            }
                        }
                    }
                    // Changes are committed whenever checkOnly is false, even if no entry changed.
                    if (!checkOnly)
                    {
                        ServerManager.CommitChanges();
                        mServerManager = null;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Returns the framework version string.
        /// </summary>
        /// <param name="vsVersion">Code version to parse</param>
        public static string GetFrameworkVersion(string vsVersion)
        {
            if (vsVersion != null)
            {
                vsVersion = vsVersion.ToLower();
            }

            // Matching is case-insensitive. A null value skips the case and returns "v2.0".
            switch (vsVersion)
            {
                // Is VS2010 -> return .NET 4.0
                case "vs2010":
                    return "v4.0";
            }

            // Otherwise .NET 2.0
            return "v2.0";
        }
        #endregion
    }
}
