/*
 * Checks InstallerHelper against the stub package under InstallerSandbox.Stubs. The tests cover
 * the component lists it builds from a fixed table plus a scan of the package, and the source,
 * destination and removal paths it derives for component codes. They also cover how it detects
 * installed components from files in a site folder, and how it splits an old and a new semicolon
 * list into kept, added and removed codes. Only FindsInstalledComponentsByTheirFiles writes files,
 * and only into its own temporary folder.
 */
using System.IO;
using WebInstaller;
using Xunit;

namespace WebInstaller.Tests
{
    public class InstallerHelperTests
    {
        /// <summary>
        /// Resolved once for the class; every helper here reads this same stub folder, so the
        /// expected lists depend on what it holds.
        /// </summary>
        private static readonly string Package = Path.Combine(InstallerSandbox.Stubs, "WebInstallerPackage");

        [Fact]
        public void ListsTheFixedComponentsAndThoseFoundInThePackage()
        {
            InstallerHelper helper = new InstallerHelper(Package);

            // BlankSite, "default" and the en-GB/en-US dictionaries are in the fixed table, so the scan skips them
            Assert.Equal("templ_bs;templ_CorporateSite;", helper.GetListOfSites());
            Assert.Equal("ui_enen;ui_de-de;", helper.GetListOfCultures());
            // Scanned dictionaries keep their file name with its extension, as in spell_de-DE.dic,
            // while the fixed entry is the bare code spell_engb.
            Assert.Equal("spell_engb;spell_de-DE.dic;", helper.GetListOfDictionaries());
            Assert.StartsWith("core;cnth;db;templ_bs;ui_enen;mod_biz;", helper.GetComponentsToInstall());
            // A helper built with a null package path gives an empty list rather than throwing.
            Assert.Equal("", new InstallerHelper(null).GetComponentsToInstall());
        }

        [Fact]
        public void GivesSourceDestinationAndRemovePaths()
        {
            InstallerHelper helper = new InstallerHelper(Package);

            // The input holds a duplicate and an unknown code; the expected rows show mod_blog's
            // two rows once and nothing for "unknown". Each row is destination first, then source,
            // and "vs2010" picks the VS2010 DLL folder.
            string[,] dirs = helper.GetDirectories("mod_blog;ui_de-de;mod_blog;unknown", @"C:\pkg\", @"C:\site", "vs2010");
            Assert.Equal(new[,]
            {
                { @"C:\site\", @"C:\pkg\Modules\Blogs" },
                { @"C:\site\", @"C:\pkg\Modules\DLLs\Blogs\VS2010" },
                { @"C:\site\CMSResources\", @"C:\pkg\Resources\de-de\CMS.de-de.resx" }
            }, dirs);
            Assert.Equal(new[] { @"\Web", @"\Versions\VS2005", @"\Templates\CorporateSite\Data", @"\Templates\CorporateSite\themes\CorporateSite" },
                System.Array.ConvertAll(helper.GetSourceDirectories("core;templ_CorporateSite", "", "2005"), path => path.Replace('/', '\\')));
            Assert.Equal(new[] { @"C:\site\CMSModules\Polls", @"C:\site\CMSWebParts\Polls", @"C:\site\Bin\CMS.Polls.dll", @"C:\site\Bin\CMS.Polls.xml" },
                helper.GetDirectoriesToRemove("mod_poll", @"C:\site\"));
            // A dictionary has nothing to remove, so the array is empty.
            Assert.Empty(helper.GetDirectoriesToRemove("spell_engb", @"C:\site\"));
        }

        [Fact]
        public void FindsInstalledComponentsByTheirFiles()
        {
            // A unique folder per run, so leftovers from other runs cannot be detected as
            // installed.
            string site = Path.Combine(Path.GetTempPath(), "wi-installed-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "Bin"));
            Directory.CreateDirectory(Path.Combine(site, "CMSModules", "BizForms"));
            Directory.CreateDirectory(Path.Combine(site, "App_Data", "Templates", "CorporateSite", "Data"));
            // An empty DLL is enough: its presence, not its content, marks mod_blog as installed.
            File.WriteAllText(Path.Combine(site, "Bin", "CMS.Blogs.dll"), "");
            try
            {
                string installed = new InstallerHelper(Package).GetInstalledComponents(site);

                // core has no module file; the empty BizForms folder does not count; a template of two folders is listed once
                Assert.Equal("core;mod_blog;templ_CorporateSite;", installed);
            }
            finally
            {
                Directory.Delete(site, true);
            }
        }

        /// <summary>
        /// Row one keeps b, adds c and drops a. Row two shows that duplicates and empty items
        /// collapse, so b is kept once and nothing is added. Row three shows that matching is by
        /// whole code, so mod_blog and mod_blogs differ.
        /// </summary>
        [Theory]
        [InlineData("a;b", "b;c", "b;", "c;", "a;")]
        [InlineData("a;a;b;", ";b;b", "b;", "", "a;")]
        [InlineData("mod_blog", "mod_blogs", "", "mod_blogs;", "mod_blog;")]
        public void SplitsComponentsToKeepInstallAndRemove(string oldList, string newList, string remain, string install, string remove)
        {
            // Starting all three at null shows the method assigns each one, including the empty
            // results.
            string actualRemain = null, actualInstall = null, actualRemove = null;

            InstallerHelper.GetItemsToInstallAndRemove(oldList, newList, ref actualRemain, ref actualInstall, ref actualRemove);

            Assert.Equal(new[] { remain, install, remove }, new[] { actualRemain, actualInstall, actualRemove });
        }
    }
}
