/*
 * Drives the whole MainForm wizard as a user would: it finds controls by name, sets their values
 * and clicks buttons. Each test then checks the files written to the target and, for IIS, the
 * sandbox's server configuration. OpenAtTarget walks the first steps to the target step, and Copy
 * starts the copy and pumps messages until Next is enabled again. WhenConfirmOpens answers the
 * ISAPI and CGI dialog from a timer that polls the open forms. Find and FindNode are also used by
 * WizardStepTests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WebInstaller;
using Xunit;

namespace WebInstaller.Tests
{
    /// <summary>
    /// The wizard's jobs, driven in its window as a user does (needs DISPLAY on Xvfb).
    /// </summary>
    [Collection("Installer")]
    public class WizardTests
    {
        /// <summary>
        /// Searches the whole control tree below parent and takes the first match; a missing name
        /// throws IndexOutOfRangeException, and a control of another type throws
        /// InvalidCastException.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
            // DoEvents processes pending window messages, so the form settles before the test goes
            // on.
            Application.DoEvents();
        }

        private static void Type(Form form, string textBox, string text)
        {
            // Setting Text raises TextChanged, as typing would, without keyboard input.
            Find<TextBox>(form, textBox).Text = text;
        }

        /// <summary>
        /// Opens the wizard, goes past the intro, chooses the location and version and selects all
        /// components.
        /// </summary>
        private static MainForm OpenAtTarget(string location, string version)
        {
            // Order: Next past the intro, the location radio then Next, the version radio then
            // Next, Select all then Next; the form comes back at the target step.
            MainForm form = new MainForm();
            form.Show();
            Click(form, "btnNext");
            Find<RadioButton>(form, location).Checked = true;
            Click(form, "btnNext");
            Find<RadioButton>(form, version).Checked = true;
            Click(form, "btnNext");
            Click(form, "btnSelectAll");
            Click(form, "btnNext");
            return form;
        }

        /// <summary>
        /// Clicks Next on the last step before copying, waits for the copy (clicking Cancel at its
        /// first log line if asked) and goes to the result; returns the log.
        /// </summary>
        private static string Copy(MainForm form, bool cancel = false)
        {
            // The loop below waits for Next to become enabled again and takes that as the end of
            // the copy.
            Find<Button>(form, "btnNext").PerformClick();
            TextBox log = Find<TextBox>(form, "txtLog");
            if (cancel)
            {
                // The handler stays attached, so Cancel is pressed at the first log change and
                // again at any later one.
                log.TextChanged += delegate { Find<Button>(form, "btnCancel").PerformClick(); };
            }
            Button next = Find<Button>(form, "btnNext");
            // Polls every 10 ms for at most 60 seconds, pumping messages each round so the copy's
            // updates reach the form; after the limit it stops waiting either way.
            for (DateTime end = DateTime.Now.AddSeconds(60); !next.Enabled && (DateTime.Now < end); Thread.Sleep(10))
            {
                Application.DoEvents();
            }
            // The log text is captured before Next moves to the result step.
            string text = log.Text;
            Click(form, "btnNext");
            return text;
        }

        /// <summary>
        /// Hands the ISAPI and CGI dialog (StepIISConfirm) to the action once it opens; the returned
        /// timer watches for it until stopped.
        /// </summary>
        internal static System.Windows.Forms.Timer WhenConfirmOpens(Action<Form> action)
        {
            // A Windows Forms timer raises Tick through the UI thread's message loop, so it runs
            // while a dialog pumps messages; it looks every 50 ms.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms)
                {
                    if (dialog is StepIISConfirm)
                    {
                        // Stopped first, so a later tick cannot hand the same dialog over again;
                        // the break leaves the loop right after the action, which may close the
                        // dialog and change OpenForms.
                        timer.Stop();
                        action(dialog);
                        break;
                    }
                }
            };
            timer.Start();
            return timer;
        }

        internal static TreeNode FindNode(TreeNodeCollection nodes, string key)
        {
            foreach (TreeNode node in nodes)
            {
                // Matches the displayed text against the resource string for the key, searching
                // depth first; the first match in tree order wins, and null means none.
                TreeNode found = (node.Text == ResHelper.GetString(key)) ? node : FindNode(node.Nodes, key);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static string TrialKey(string webConfig)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(webConfig);
            // Finds the CMSTrialKey add element anywhere in web.config; if it is missing, reading
            // Value throws NullReferenceException.
            return doc.SelectSingleNode("//add[@key='CMSTrialKey']/@value").Value;
        }

        [Fact]
        public void InstallsToLocalIIS()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            using (MainForm form = OpenAtTarget("radLocalIIS", "rad2010"))
            {
                string target = Path.Combine(sandbox.Root, "cms");
                Directory.CreateDirectory(target);
                Type(form, "txtFolder", target);
                // Integrated is chosen so that the pool's managedPipelineMode can be checked
                // below.
                Find<RadioButton>(form, "radIntegrated").Checked = true;
                // The ISAPI and CGI restrictions of .NET 4 are not allowed: accept the listed changes
                WhenConfirmOpens(delegate (Form dialog)
                {
                    // The first listed change names the .NET 4 framework, then OK accepts the
                    // changes.
                    Assert.Contains("v4.0.30319", Find<ListBox>(dialog, "lstChanges").Items[0].ToString());
                    Find<Button>(dialog, "btnOk").PerformClick();
                });

                Copy(form);

                // The link is built from the target folder's name, so the folder cms gives /cms/.
                Assert.Equal("Open the web site: http://localhost/cms/", Find<LinkLabel>(form, "lnkWebSite").Text);
                Assert.True(File.Exists(Path.Combine(target, "Bin", "CMS.Blogs.dll")));
                Assert.Contains("\"/cms\"", File.ReadAllText(Path.Combine(target, "WebProject.sln")));
                Assert.StartsWith("CU05-", TrialKey(Path.Combine(target, "web.config")));
                XmlDocument config = sandbox.LoadConfig();
                // The /cms application under Default Web Site is looked up, then its pool by name;
                // the restrictions must allow the v4.0 entry and leave v2.0 disallowed.
                XmlElement app = (XmlElement)config.SelectSingleNode("//site[@name='Default Web Site']/application[@path='/cms']");
                XmlElement pool = (XmlElement)config.SelectSingleNode("//applicationPools/add[@name='" + app.GetAttribute("applicationPool") + "']");
                Assert.Equal("v4.0", pool.GetAttribute("managedRuntimeVersion"));
                Assert.Equal("Integrated", pool.GetAttribute("managedPipelineMode"));
                Assert.NotNull(config.SelectSingleNode("//isapiCgiRestriction/add[contains(@path, 'v4.0') and @allowed='true']"));
                Assert.NotNull(config.SelectSingleNode("//isapiCgiRestriction/add[contains(@path, 'v2.0') and @allowed='false']"));
            }
        }

        [Fact]
        public void InstallsToFolderForVisualStudio()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            using (MainForm form = OpenAtTarget("radVisualStudio", "rad2005"))
            {
                // Read before the install, so the last assertion shows that a Visual Studio target
                // leaves the server configuration untouched.
                string config = File.ReadAllText(sandbox.Config);
                string target = Path.Combine(sandbox.Root, "project");
                Directory.CreateDirectory(target);
                Assert.Equal("Visual Studio 2005", Find<Label>(form, "lblStepLabel").Text);
                Type(form, "txtFolder", target);

                Copy(form);

                Assert.Equal("The web project has been installed.", Find<Label>(form, "lblInfo").Text);
                // The stub DLL's content names its build, so this shows the VS2005 one was copied.
                Assert.Contains("VS2005", File.ReadAllText(Path.Combine(target, "Bin", "CMS.Blogs.dll")));
                Assert.Contains("\"/project\"", File.ReadAllText(Path.Combine(target, "WebProject.sln")));
                Assert.StartsWith("CU05-", TrialKey(Path.Combine(target, "web.config")));
                Assert.Equal(config, File.ReadAllText(sandbox.Config));
            }
        }

        [Fact]
        public void InstallsToFTPServer()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            using (MainForm form = OpenAtTarget("radFTP", "rad2008"))
            {
                string root = Path.Combine(sandbox.Root, "ftp");
                Directory.CreateDirectory(root);
                // Port 0 lets the system choose a free port; the listener is closed at once so the
                // FTP server can bind that port, though another process could take it in between.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // pyftpdlib is run as a module on loopback with write access (-w) and one user
                // rooted at the ftp folder.
                Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -u user -P secret -d " + root) { UseShellExecute = false, RedirectStandardError = true });
                server.BeginErrorReadLine(); // its log is read away, or a full pipe stops the server
                try
                {
                    Type(form, "txtServer", "127.0.0.1");
                    Type(form, "txtPort", port.ToString());
                    Type(form, "txtUsername", "user");
                    Type(form, "txtPassword", "wrong");
                    Type(form, "txtFolder", "cms");
                    // 530 is the standard FTP reply for a rejected login; after 10 seconds the
                    // loop stops either way.
                    for (DateTime end = DateTime.Now.AddSeconds(10); !Find<Label>(form, "lblError").Text.Contains("530") && (DateTime.Now < end); Thread.Sleep(100))
                    {
                        // Until the server listens, then with the wrong password
                        Click(form, "btnNext");
                    }
                    // Whatever ended the loop, the label must carry the connect error.
                    Assert.Contains("Could not connect to the FTP server", Find<Label>(form, "lblError").Text);
                    Type(form, "txtPassword", "secret");

                    // With the right password, the copy goes through the upload.
                    string log = Copy(form);

                    Assert.DoesNotContain("does not exist", log);
                    Assert.Equal("The web project has been installed.", Find<Label>(form, "lblInfo").Text);
                    Assert.True(File.Exists(Path.Combine(root, "cms", "Default.aspx")));
                    Assert.True(File.Exists(Path.Combine(root, "cms", "App_Data", "Dictionaries", "en-US.dic")));
                    // The solution refers to the folder by a relative path, and no ##PATH## marker
                    // is left in it.
                    Assert.Contains("..\\cms\\", File.ReadAllText(Path.Combine(root, "cms", "WebProject.sln")));
                    Assert.DoesNotContain("##PATH##", File.ReadAllText(Path.Combine(root, "cms", "WebProject.sln")));
                    Assert.StartsWith("CU05-", TrialKey(Path.Combine(root, "cms", "web.config")));

                    // A file that cannot be uploaded (a folder of its name is in the way) fails the installation
                    Directory.CreateDirectory(Path.Combine(root, "cms2", "Default.aspx"));
                    // Installer is driven directly, without the form; Install must report failure
                    // when an upload fails.
                    Installer installer = new Installer { Target = TargetLocationEnum.FTP, Components = "core", ProgressLog = new ConsoleProgressLog(), FTPConnection = new FTPConnection("127.0.0.1", port, "user", "secret", "cms2") };
                    Assert.False(installer.Install(null));
                }
                finally
                {
                    // WaitForExit after Kill makes sure the process has ended before the sandbox
                    // is disposed.
                    server.Kill();
                    server.WaitForExit();
                }
            }
        }

        [Fact]
        public void ModifiesInstallation()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            {
                string target = Path.Combine(sandbox.Root, "site");
                // A first install is made directly with four components; then a file is changed
                // and a Newsletters file is added outside the installer.
                Installer installer = new Installer { Target = TargetLocationEnum.VS2005, TargetDirectory = target, Components = "core;db;mod_blog;spell_engb", ProgressLog = new ConsoleProgressLog() };
                Assert.True(installer.Install(null));
                File.WriteAllText(Path.Combine(target, "Default.aspx"), "changed");
                Directory.CreateDirectory(Path.Combine(target, "CMSModules", "Newsletters"));
                File.WriteAllText(Path.Combine(target, "CMSModules", "Newsletters", "Default.aspx"), "kept");

                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Click(form, "btnNext");
                    Find<RadioButton>(form, "radModify").Checked = true;
                    // The two Next clicks after choosing modify lead to the folder step.
                    Click(form, "btnNext");
                    Click(form, "btnNext");
                    Type(form, "txtFolder", target);
                    Click(form, "btnNext");
                    TreeView tree = Find<TreeView>(form, "elemTree");
                    TreeNode blog = FindNode(tree.Nodes, "StepSelectComponents.Blog");
                    // Installed components come up checked and bold.
                    Assert.True(blog.Checked && blog.NodeFont.Bold);
                    TreeNode dictionary = FindNode(tree.Nodes, "StepSelectComponents.SEnGb");
                    Assert.True(dictionary.Checked && dictionary.NodeFont.Bold);
                    Assert.False(FindNode(tree.Nodes, "StepSelectComponents.News").Checked);
                    // Blog unchecked and News checked, so the copy must remove one module and add
                    // the other.
                    blog.Checked = false;
                    FindNode(tree.Nodes, "StepSelectComponents.News").Checked = true;

                    Copy(form);

                    Assert.Equal("The installation has been modified.", Find<Label>(form, "lblInfo").Text);
                }
                // Blog's DLL and folder are gone and Newsletter's DLL is there, while the changed
                // Default.aspx and the file under CMSModules\Newsletters keep their content.
                Assert.False(File.Exists(Path.Combine(target, "Bin", "CMS.Blogs.dll")));
                Assert.False(Directory.Exists(Path.Combine(target, "CMSModules", "Blogs")));
                Assert.True(File.Exists(Path.Combine(target, "Bin", "CMS.Newsletter.dll")));
                Assert.Equal("changed", File.ReadAllText(Path.Combine(target, "Default.aspx")));
                Assert.Equal("kept", File.ReadAllText(Path.Combine(target, "CMSModules", "Newsletters", "Default.aspx")));
            }
        }

        [Fact]
        public void CancelStopsTheCopy()
        {
            using (InstallerSandbox sandbox = new InstallerSandbox())
            using (MainForm form = OpenAtTarget("radRemoteServer", "rad2008"))
            {
                string target = Path.Combine(sandbox.Root, "remote");
                Directory.CreateDirectory(target);
                Type(form, "txtFolder", target);

                // Cancel is clicked as soon as the log first changes.
                string log = Copy(form, true);

                // The log ends with the cancelled message, the result step shows the error text,
                // and nothing is left in the target folder.
                Assert.EndsWith(ResHelper.GetString("Installer.Cancelled"), log);
                Assert.Equal(ResHelper.GetString("Steps.ErrorFinish"), Find<Label>(form, "lblInfo").Text);
                Assert.Empty(Directory.GetFileSystemEntries(target));
            }
        }
    }
}
