/*
 * Builds a throwaway install environment in a unique temp folder and points the process at it. The
 * constructor copies the sample package and applicationHost.config there, sets windir to the
 * copy's Windows root and makes the package the current directory, so a ServerManager created
 * afterwards loads the copied config. Clearing IISHelper's cached ServerManager and ports makes
 * the next use read this sandbox. Dispose restores the old current directory and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using WebInstaller;

namespace WebInstaller.Tests
{
    /// <summary>
    /// Sets up a run as start.sh does: a temp copy of stubs/WebInstallerPackage as the current directory and
    /// windir pointing at a temp copy of the sample applicationHost.config. Tests using it belong to the
    /// "Installer" collection, since the current directory, windir and IISHelper's ServerManager are process-wide.
    /// </summary>
    internal sealed class InstallerSandbox : IDisposable
    {
        public static readonly string Stubs = FindStubs();

        /// <summary>
        /// Each sandbox gets its own folder, e.g. "wi-" plus 32 hex digits, since the "N" format
        /// drops the hyphens.
        /// </summary>
        private readonly string mRoot = Path.Combine(Path.GetTempPath(), "wi-" + Guid.NewGuid().ToString("N"));
        private readonly string mOldDirectory = Directory.GetCurrentDirectory();

        public readonly string Package;
        public readonly string Config;

        public InstallerSandbox(bool withSites = true)
        {
            Package = Path.Combine(mRoot, "package");
            CopyDirectory(Path.Combine(Stubs, "WebInstallerPackage"), Package);
            string windir = Path.Combine(mRoot, "windir");
            Config = Path.Combine(windir, "system32", "inetsrv", "config", "applicationHost.config");
            Directory.CreateDirectory(Path.GetDirectoryName(Config));
            File.Copy(Path.Combine(Stubs, "Microsoft.Web.Administration", "applicationHost.config"), Config);
            if (!withSites)
            {
                XmlDocument doc = LoadConfig();
                // RemoveAll strips the sites element's children and attributes but keeps the
                // element itself, so GetSection still finds the section and the site collection is
                // empty rather than missing.
                doc.SelectSingleNode("//sites").RemoveAll();
                doc.Save(Config);
            }
            Environment.SetEnvironmentVariable("windir", windir);
            Directory.SetCurrentDirectory(Package);
            // IISHelper keeps one ServerManager and the sites' ports for the whole process
            typeof(IISHelper).GetField("mServerManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            IISHelper.Ports.Clear();
        }

        public string Root
        {
            get { return mRoot; }
        }

        public XmlDocument LoadConfig()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Config);
            return doc;
        }

        public void Dispose()
        {
            // Restored before the delete so the process no longer works inside the folder being
            // removed.
            Directory.SetCurrentDirectory(mOldDirectory);
            Directory.Delete(mRoot, true);
        }

        /// <summary>
        /// Recurses into each subfolder; File.Copy without overwrite throws on an existing target
        /// file, which the fresh temp target does not have.
        /// </summary>
        public static void CopyDirectory(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(source))
            {
                CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)));
            }
        }

        private static string FindStubs()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the base directory, e.g. "/repo/bin/" is trimmed to "/repo/bin" and
            // GetDirectoryName gives "/repo"; at the root GetDirectoryName yields null and
            // Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "WebInstallerPackage")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, "stubs");
        }
    }
}
