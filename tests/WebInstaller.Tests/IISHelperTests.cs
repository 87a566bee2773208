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
                Assert.Equal("CMS", IISHelper.GetVirtualDirectoryNameForIIS7("CMS", "Default Web Site"));
                IISHelper.CreateVDIIS7("Default Web Site", sandbox.Root, "cms", true, false, "v4.0");
                IISHelper.CreateVDIIS7("Default Web Site", sandbox.Root, "CMS_1", true, true, "");

                Assert.Equal("CMS_2", IISHelper.GetVirtualDirectoryNameForIIS7("CMS", "default web site"));
                Assert.Equal("CMS", IISHelper.GetVirtualDirectoryNameForIIS7("CMS", "No Such Site"));
                string name = "KenticoCMScms";
                IISHelper.CreateApplicationPool(ref name, true, null);
                Assert.Equal("KenticoCMScms_1", name);

                XmlDocument config = sandbox.LoadConfig();
                Assert.Equal("KenticoCMSCMS_1", ((XmlElement)config.SelectSingleNode("//application[@path='/CMS_1']")).GetAttribute("applicationPool"));
                XmlElement pool = (XmlElement)config.SelectSingleNode("//applicationPools/add[@name='KenticoCMScms']");
                Assert.Equal("Integrated|v4.0", pool.GetAttribute("managedPipelineMode") + "|" + pool.GetAttribute("managedRuntimeVersion"));
                Assert.Equal("v2.0", ((XmlElement)config.SelectSingleNode("//applicationPools/add[@name='KenticoCMScms_1']")).GetAttribute("managedRuntimeVersion"));
            }
        }
    }
}
