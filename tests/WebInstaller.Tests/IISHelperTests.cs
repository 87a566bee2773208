/*
 * Checks how IISHelper picks free names for virtual directories and application pools and what it
 * writes to the sandbox's server configuration. Two applications are created under Default Web
 * Site, after which the next directory name gets the suffix _2 and a taken pool name gets _1. Each
 * pool keeps the runtime and pipeline settings it was created with.
 */
using System.Xml;
using WebInstaller;
using Xunit;

namespace WebInstaller.Tests
{
    [Collection("Installer")]
    public class IISHelperTests
    {
        [Fact]
        public void NumbersVirtualDirectoryAndPoolNamesAlreadyTaken()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            {
                // Listing the sites twice gives the same count, so reading them changes nothing.
                Assert.Equal(IISHelper.GetWebSites("localhost").Rows.Count, IISHelper.GetWebSites("localhost").Rows.Count);
                Assert.Equal("80", new Installer { SiteName = "Default Web Site" }.Port);
                Assert.Equal("CMS", IISHelper.GetVirtualDirectoryNameForIIS7("CMS", "Default Web Site"));
                IISHelper.CreateVDIIS7("Default Web Site", sandbox.Root, "cms", true, false, "v4.0");
                IISHelper.CreateVDIIS7("Default Web Site", sandbox.Root, "CMS_1", true, true, "");

                // Both "cms" and "CMS_1" count as taken, so the suffix goes to _2; the lowercase
                // site name still matches.
                Assert.Equal("CMS_2", IISHelper.GetVirtualDirectoryNameForIIS7("CMS", "default web site"));
                // For an unknown site the base name comes back unchanged.
                Assert.Equal("CMS", IISHelper.GetVirtualDirectoryNameForIIS7("CMS", "No Such Site"));
                XmlDocument config = sandbox.LoadConfig();
                string poolName = ((XmlElement)config.SelectSingleNode("//application[@path='/cms']")).GetAttribute("applicationPool");
                Assert.EndsWith("CMScms", poolName);
                string name = poolName;
                // The name is passed by ref and comes back with _1 added, because that pool
                // already exists.
                IISHelper.CreateApplicationPool(ref name, true, null);
                Assert.Equal(poolName + "_1", name);

                config = sandbox.LoadConfig();
                // Pool names share a prefix ending in "CMS" followed by the directory name, so
                // dropping "cms" from the first pool name gives the prefix of the second.
                Assert.Equal(poolName.Substring(0, poolName.Length - 3) + "CMS_1", ((XmlElement)config.SelectSingleNode("//application[@path='/CMS_1']")).GetAttribute("applicationPool"));
                XmlElement pool = (XmlElement)config.SelectSingleNode("//applicationPools/add[@name='" + poolName + "']");
                Assert.Equal("Integrated|v4.0", pool.GetAttribute("managedPipelineMode") + "|" + pool.GetAttribute("managedRuntimeVersion"));
                Assert.Equal("v2.0", ((XmlElement)config.SelectSingleNode("//applicationPools/add[@name='" + poolName + "_1']")).GetAttribute("managedRuntimeVersion"));
            }
        }
    }
}
