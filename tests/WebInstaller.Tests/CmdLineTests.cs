/*
 * Runs the command-line installer and checks three things: its console output, the files copied
 * into the target folder and the server configuration kept by the sandbox. Run swaps Console.Out
 * for a StringWriter and puts the old writer back in finally, so output is captured even when
 * CmdLine throws. Each test builds its own InstallerSandbox. Sharing the "Installer" collection
 * with IISHelperTests keeps xunit from running these tests in parallel with it.
 */
using System;
using System.IO;
using System.Xml;
using WebInstaller;
using Xunit;

namespace WebInstaller.Tests
{
    [Collection("Installer")]
    public class CmdLineTests
    {
        private static string Run(params string[] args)
        {
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                new CmdLine().Run(args);
            }
            finally
            {
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        [Fact]
        public void InstallsIntoNewVirtualDirectoryOfTheSite()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            {
                string target = Path.Combine(sandbox.Root, "site");

                // Each switch carries its value right after it. The lowercase site name is later
                // found as "Default Web Site", so the site lookup ignores case.
                string output = Run("-d" + target, "-sdefault web site");

                Assert.EndsWith("Done." + Environment.NewLine, output);
                Assert.True(File.Exists(Path.Combine(target, "Bin", "CMS.Blogs.dll")));
                Assert.True(File.Exists(Path.Combine(target, "App_Data", "Install", "SQL", "Install.sql")));
                string solution = File.ReadAllText(Path.Combine(target, "WebProject.sln"));
                // The solution names the virtual path /site and the relative folder ..\site\ that
                // holds the copied files.
                Assert.Contains("\"/site\"", solution);
                Assert.Contains("\"..\\site\\\"", solution);
                XmlDocument webConfig = new XmlDocument();
                webConfig.Load(Path.Combine(target, "web.config"));
                Assert.StartsWith("CU05-", webConfig.SelectSingleNode("//add[@key='CMSTrialKey']/@value").Value);

                XmlDocument config = sandbox.LoadConfig();
                XmlElement app = (XmlElement)config.SelectSingleNode("//site[@name='Default Web Site']/application[@path='/site']");
                string poolName = app.GetAttribute("applicationPool");
                Assert.EndsWith("CMSsite", poolName);
                // The virtual directory points at the target folder written with backslashes.
                Assert.Equal(target.Replace('/', '\\'), ((XmlElement)app.SelectSingleNode("virtualDirectory")).GetAttribute("physicalPath"));
                XmlElement pool = (XmlElement)config.SelectSingleNode("//applicationPools/add[@name='" + poolName + "']");
                // The pool created for the application runs runtime v2.0 in the Classic pipeline.
                Assert.Equal("v2.0", pool.GetAttribute("managedRuntimeVersion"));
                Assert.Equal("Classic", pool.GetAttribute("managedPipelineMode"));
            }
        }

        /// <summary>
        /// Each row gives whether the sandbox has sites, the expected text and up to three
        /// arguments; the nulls are dropped before the call. With "/?" the help is printed even
        /// though valid -d and -s switches follow.
        /// </summary>
        [Theory]
        [InlineData(true, "Parameters:", "/?", "-dsite", "-sDefault Web Site")]
        [InlineData(true, "Target path or IIS path is missing.", "-dsite", null)]
        [InlineData(true, "Target path or IIS path is missing.", "-sDefault Web Site", null)]
        [InlineData(true, "Unknown IIS path.", "-dsite", "-sNo Such Site")]
        [InlineData(false, "No web sites found on current machine.", "-dsite", "-sDefault Web Site")]
        public void PrintsErrorAndInstallsNothing(bool withSites, string message, string arg1, string arg2, string arg3 = null)
        {
            using (InstallerSandbox sandbox = new InstallerSandbox(withSites))
            {
                string config = File.ReadAllText(sandbox.Config);

                string output = Run(Array.FindAll(new[] { arg1, arg2, arg3 }, a => a != null));

                Assert.Contains(message, output);
                Assert.DoesNotContain("Preparing", output);
                // Nothing was copied into the package folder, and the config file text is byte for
                // byte unchanged.
                Assert.False(Directory.Exists(Path.Combine(sandbox.Package, "site")));
                Assert.Equal(config, File.ReadAllText(sandbox.Config));
            }
        }
    }
}
