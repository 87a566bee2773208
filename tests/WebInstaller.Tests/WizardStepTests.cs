/*
 * Exercises single wizard steps and the ComponentsTree control outside the full wizard. It covers
 * the folder checks' error messages, steps that refuse to go on without a site or FTP folder, and
 * the ISAPI and CGI question being skipped for a root install. It also covers the tree's rules for
 * Community and its modules, plus bulk select and deselect. The class is in the "Installer"
 * collection with WizardTests, so xUnit runs the two classes one after the other, never in
 * parallel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WebInstaller;
using Xunit;

namespace WebInstaller.Tests
{
    /// <summary>
    /// The wizard steps' checks and the components tree's rules.
    /// </summary>
    [Collection("Installer")]
    public class WizardStepTests
    {
        [Fact]
        public void FolderChecksReportEachError()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            {
                string installation = Path.Combine(sandbox.Root, "installation");
                Directory.CreateDirectory(Path.Combine(installation, "App_Code"));
                // The inputs fail in turn: empty text, a missing folder, then a folder without the
                // marker. Once App_Code\Global.asax.cs holds VERSION_UNIQUE_STRING, the check
                // returns null, which means it passes.
                Assert.Equal("Please enter the folder.", StepFolder.CheckInstallationFolder(""));
                Assert.Equal("The folder does not exist.", StepFolder.CheckInstallationFolder(Path.Combine(sandbox.Root, "none")));
                Assert.Equal("The folder does not hold an installation of this version.", StepFolder.CheckInstallationFolder(installation));
                File.WriteAllText(Path.Combine(installation, "App_Code", "Global.asax.cs"), InstallerHelper.VERSION_UNIQUE_STRING);
                Assert.Null(StepFolder.CheckInstallationFolder(installation));

                // The target check takes the step name first; an existing empty folder passes for
                // StepStudio.
                Assert.Equal("Please enter the target folder.", StepFolder.CheckTargetFolder("StepRemote", ""));
                Directory.CreateDirectory(Path.Combine(sandbox.Root, "empty"));
                Assert.Null(StepFolder.CheckTargetFolder("StepStudio", Path.Combine(sandbox.Root, "empty")));
            }
        }

        [Fact]
        public void StepsStopWithoutSiteOrFTPFolder()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox(false))
            using (StepIIS iis = new StepIIS { Installer = new Installer() })
            using (StepFTPLogon ftp = new StepFTPLogon { Installer = new Installer() })
            {
                // The step is shown before it is checked, in the wizard's own order.
                iis.ShowStep();
                Assert.Equal("Please select the web site.", iis.CheckStep());
                // A folder of only a slash and spaces counts as no folder, and the step stops
                // before any connection is made, so FTPConnection stays null.
                WizardTests.Find<TextBox>(ftp, "txtFolder").Text = " / ";
                Assert.Equal("Please enter the folder name.", ftp.CheckStep());
                Assert.Null(ftp.Installer.FTPConnection);
            }
        }

        [Fact]
        public void RootInstallationIsNotAskedAboutISAPIandCGI()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            using (StepIIS iis = new StepIIS { Installer = new Installer { Version = VersionEnum.VS2010 } })
            {
                bool asked = false;
                // If StepIISConfirm appears, the watcher records it and closes the dialog so it
                // cannot block the test; the watcher is stopped once CheckStep has returned.
                Timer timer = WizardTests.WhenConfirmOpens(delegate (Form dialog)
                {
                    asked = true;
                    dialog.Close();
                });
                iis.ShowStep();
                WizardTests.Find<TextBox>(iis, "txtFolder").Text = Directory.CreateDirectory(Path.Combine(sandbox.Root, "cms")).FullName;
                // A VS2010 install to local IIS would otherwise raise the .NET 4 ISAPI and CGI
                // question, as InstallsToLocalIIS shows; checking chckRoot must skip it.
                WizardTests.Find<CheckBox>(iis, "chckRoot").Checked = true;

                Assert.Null(iis.CheckStep());
                timer.Stop();
                // Both the dialog and the installer's flag are checked in one assertion.
                Assert.False(asked || iis.Installer.AllowISAPIandCGI);
            }
        }

        /// <summary>
        /// CreateControl gives the tree its handle, so node bounds and clicks work without showing
        /// a form.
        /// </summary>
        private static ComponentsTree CreateTree()
        {
            ComponentsTree tree = new ComponentsTree();
            tree.CreateControl();
            tree.InstallerHelper = new InstallerHelper(Path.Combine(InstallerSandbox.Stubs, "WebInstallerPackage"));
            return tree;
        }

        /// <summary>
        /// Clicks the node's check box as Mono's TreeView receives a click: at its MouseDown.
        /// </summary>
        private static void ClickCheckBox(TreeNode node)
        {
            node.EnsureVisible();
            // The point is 9 pixels left of the node's bounds and 2 below its top; OnMouseDown is
            // protected, hence the call through reflection on the node's TreeView.
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.Left - 9, node.Bounds.Top + 2, 0);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(node.TreeView, new object[] { click });
        }

        [Fact]
        public void CommunityModulesFollowTheirParent()
        {
            using (ComponentsTree tree = CreateTree())
            {
                TreeNodeCollection nodes = WizardTests.Find<TreeView>(tree, "elemTree").Nodes;
                TreeNode comm = WizardTests.FindNode(nodes, "StepSelectComponents.Comm");
                TreeNode friends = WizardTests.FindNode(nodes, "StepSelectComponents.Friends");
                TreeNode forum = WizardTests.FindNode(nodes, "StepSelectComponents.Forum");
                TreeNode db = WizardTests.FindNode(nodes, "StepSelectComponents.DBSscripts");
                // Before Community is checked, its modules are drawn gray.
                Assert.Equal(Color.Gray, forum.ForeColor);
                ClickCheckBox(db);
                Assert.True(db.Checked);
                ClickCheckBox(comm);
                Assert.True(comm.Checked);

                // Checking Community checks its modules, and they stay gray while the parent holds
                // them.
                Assert.True(friends.Checked && forum.Checked);
                Assert.Equal(Color.Gray, forum.ForeColor);
                // A click on gray Forum leaves it checked, and unchecking Friends in code is
                // undone, so no module can be dropped while Community is checked.
                ClickCheckBox(forum);
                Assert.True(forum.Checked);
                friends.Checked = false;
                Assert.True(friends.Checked);

                // Unchecking Community clears its modules; Forum turns black and can be chosen
                // alone while Friends stays gray.
                comm.Checked = false;
                Assert.False(friends.Checked || forum.Checked);
                Assert.Equal(Color.Black, forum.ForeColor);
                Assert.Equal(Color.Gray, friends.ForeColor);
                forum.Checked = true;
                // The leading ";" lets the match find mod_form even when it is the first code;
                // Forum alone must not bring in mod_comm.
                Assert.Contains(";mod_form;", ";" + tree.GetSelectedComponents());
                Assert.DoesNotContain("mod_comm", tree.GetSelectedComponents());
            }
        }

        [Fact]
        public void SelectAndDeselectLists()
        {
            using (ComponentsTree tree = CreateTree())
            {
                TreeNodeCollection nodes = WizardTests.Find<TreeView>(tree, "elemTree").Nodes;
                Assert.Contains(";templ_CorporateSite;", tree.GetAllComponents());
                tree.DeselectComponents(tree.GetAllComponents(), "", null);
                // Deselecting everything leaves the components that cannot be cleared; the
                // expected string keeps the repeated codes and the @ entry exactly as the tree
                // reports them.
                Assert.Equal("core;db;templ_bs;templ_bs;ui_enen;ui_enen;@;spell_engb;spell_engb;", tree.GetSelectedComponents());

                // With the " *" suffix and true, the chosen nodes get the suffix on their text and
                // a bold font, while the group node nodes[3] keeps its normal font.
                tree.SelectComponents("mod_blog;mod_news", " *", true);
                Assert.Equal("core;db;templ_bs;templ_bs;ui_enen;ui_enen;@;mod_blog;mod_news;spell_engb;spell_engb;", tree.GetSelectedComponents());
                foreach (TreeNode node in nodes[3].Nodes)
                {
                    Assert.Equal(node.Checked, node.Text.EndsWith(" *"));
                    Assert.Equal(node.Checked, (node.NodeFont != null) && node.NodeFont.Bold);
                }
                Assert.False(nodes[3].NodeFont.Bold);

                // Deselecting one code removes only that module.
                tree.DeselectComponents("mod_blog", "", null);
                Assert.DoesNotContain("mod_blog", tree.GetSelectedComponents());

                // Community is checked only while all of its modules are
                tree.SelectComponents(tree.GetAllComponents(), "", null);
                tree.DeselectComponents("mod_form", "", null);
                Assert.DoesNotContain("mod_comm", tree.GetSelectedComponents());
            }
        }
    }
}
