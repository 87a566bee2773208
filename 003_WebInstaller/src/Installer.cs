/*
 * Installs or updates a web application from the installer's local source folders into a chosen
 * target: a local IIS site, a plain local or remote folder, or an FTP server. For an IIS site it
 * creates a virtual directory and configures ASP.NET for it. Install and Uninstall turn component
 * lists into source paths through InstallerHelper, check that each exists and count its files to
 * size the progress bar. They then copy the files while AddProgress turns completed items into a
 * percentage. After copying, the solution file's ##PATH## placeholders are replaced and the
 * license key is written into web.config's appSettings. IIS tools run as hidden child processes,
 * each given a bounded wait by WaitForProcess, and Cancel sets a flag that the copy routines check
 * between files.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using System.DirectoryServices;

using Microsoft.Web.Administration;

namespace WebInstaller
{
    /// <summary>
    /// Class containing installer function
    /// </summary>
    public class Installer
    {		 
        #region "Constants"
         
        /// <summary>
        /// Forms the registry subkey name, "CMS " followed by this value, under which LicenseCode
        /// reads and stores the license key.
        /// </summary>
        private const string SYSTEM_VERSION = "5.5";

        #endregion
      
        #region "Private variables"

        /// <summary>
        /// Chooses which branch of Install's switch runs; the LocalIIS branch also depends on
        /// RootDirInstalation to decide whether a virtual directory is created.
        /// </summary>
        private TargetLocationEnum mTarget;
		private bool mModifyCurrentInstallation;
		private string mIISpath;
        private bool mRootDirectoryInstalation;
        /// <summary>
        /// Only assigned through the TargetDirectory setter, so it never carries forward slashes or
        /// a trailing backslash.
        /// </summary>
        private string mTargetDirectory;
		private string mVirtualDirectoryName;
        private VersionEnum mVersion = VersionEnum.VS2008;
        private string mTargetSolutionFile = "WebProject.sln";
        private string mTargetWebConfigFile = "web.config";
        /// <summary>
        /// Base that every source path returned by InstallerHelper is appended to. It is the
        /// process's current directory when the Installer is constructed, which need not be the
        /// executable's folder that the InstallerHelper property is rooted at.
        /// </summary>
        private string localDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// Cache for the Port property; stays null until Port is first read after IISHelper.Ports
        /// has been filled.
        /// </summary>
        private string mPort = null;
        /// <summary>
        /// Divisor in AddProgress, so starting at 1 keeps the percentage calculation from dividing
        /// by zero. Install and Uninstall add file counts to it before copying starts.
        /// </summary>
        private int progressTotal = 1; // do not set to 0
        private string mSiteName = "";

        private InstallerHelper mInstallerHelper;

        /// <summary>
        /// Installation running?
        /// </summary>
        protected bool mRunning = false;

        /// <summary>
        /// Installation cancelled?
        /// </summary>
        protected bool mCancel = false;
        private IProgressLog mProgressLog;
        private FTPConnection mFTPConnection;
        /// <summary>
        /// Set by Error_CreateVirtualDirectory; while it is true, Install's LocalIIS branch skips
        /// copying and returns false.
        /// </summary>
        private bool createIIS7error;

        private string mLicenseCode;
        /// <summary>
        /// Items completed so far; reset to 0 just before copying and advanced only through
        /// AddProgress.
        /// </summary>
        private int progressCurrent;
        private string mComponents;
        private string mAllComponents;
        /// <summary>
        /// Set by Install when the OS reports version 5.2. Only then does the pre-IIS7 path check
        /// for, and offer to register, the ASP.NET ISAPI extension.
        /// </summary>
        private bool WS2003 = false;

        private InstallerAppPoolEnum mAppPoolMode;
        private bool mAllowISAPIandCGI;

        #endregion


        #region "Public properties"

        /// <summary>
        /// Component lists read by Uninstall. ToInstall and DoNotTouch are joined with ';' into
        /// Components unless DoNotOverwriteInstallation is set. In that case only ToInstall is
        /// copied and files already in the target are kept. ToRemove is resolved to paths under
        /// TargetDirectory that are deleted.
        /// </summary>
        public string ComponentsToRemove;
        public string ComponentsToInstall;
        public string ComponentsDoNotTouch;
        public bool DoNotOverwriteInstallation;

        public InstallerHelper InstallerHelper
        {
            get
            {
                // Created on first use and rooted at the folder of the running executable; every
                // lookup from components to paths in this class goes through this one instance.
                if (mInstallerHelper == null)
                {
                    FileInfo fi = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
                    mInstallerHelper = new InstallerHelper(fi.DirectoryName);
                }
                return mInstallerHelper;
            }
        }

        /// <summary>
        /// License code for the CMS
        /// </summary>
        public string LicenseCode
        {
            get
            {
                // Reads LicenseKey from HKLM\SOFTWARE, then the vendor subkey, then "CMS " plus
                // SYSTEM_VERSION. If any subkey is missing the field stays null, so the registry
                // is read again on the next access. Once a value has been read it is cached for
                // the life of the object.
                if (mLicenseCode == null)
                {
                    RegistryKey RK = Registry.LocalMachine.OpenSubKey("SOFTWARE");
                    if (RK != null)
                    {
                        RK = RK.OpenSubKey("Kentico");
                        if (RK != null)
                        {
                            RK = RK.OpenSubKey("CMS " + SYSTEM_VERSION);
                            if (RK != null)
                            {
                                mLicenseCode = Convert.ToString(RK.GetValue("LicenseKey"));
                                if (mLicenseCode == null)
                                {
                                    mLicenseCode = "";
                                }
                                RK.Close();
                            }
                        }
                    }
                }
                return mLicenseCode;
            }
            set
            {
                // The in-memory value is assigned before any registry access, so this run keeps
                // using it even if a subkey cannot be opened or created. Missing subkeys are
                // created before LicenseKey is written.
                mLicenseCode = value;
                RegistryKey RK = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
                if (RK != null)
                {
                    RK = RK.CreateSubKey("Kentico");
                    if (RK != null)
                    {
                        RK = RK.CreateSubKey("CMS " + SYSTEM_VERSION);
                        if (RK != null)
                        {
                            RK.SetValue("LicenseKey", value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Specify if the CMS will be installed on the local IIS server in root directory
        /// </summary>
        /// <remarks>If true, Target must be set to LocalIIS</remarks>
        public bool RootDirInstalation
        {
            get
            {
                return mRootDirectoryInstalation;
            }
            set
            {
                mRootDirectoryInstalation = value;
            }
        }

        /// <summary>
        /// Specify if the installer is currently running
        /// </summary>
        public bool Running
        {
            get { return mRunning; }
        }

        /// <summary>
        /// Specify the installer target location
        /// </summary>
        public TargetLocationEnum Target
        {
            get { return mTarget; }
            set { mTarget = value; } 
        }
        /// <summary>
        /// Specify if the installer will modify the current installation
        /// </summary>
        public bool ModifyCurrentInstallation
        {
            get { return mModifyCurrentInstallation; }
            set { mModifyCurrentInstallation = value; }
        }
        public InstallerAppPoolEnum AppPoolMode
        {
            get { return mAppPoolMode; }
            set { mAppPoolMode = value; }
        }
        public bool AllowISAPIandCGI
        {
            get { return mAllowISAPIandCGI; }
            set { mAllowISAPIandCGI = value; }
        }
        /// <summary>
        /// Specify the version of the installer
        /// </summary>
        public VersionEnum Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }
        /// <summary>
        /// Target directory containing the application files
        /// </summary>
        public string TargetDirectory
        {
            get { return mTargetDirectory; }
            // Normalizes the path, e.g. "C:/inetpub/wwwroot/Web1/" becomes
            // "C:\inetpub\wwwroot\Web1". Trimming trailing backslashes keeps Path.GetFileName in
            // Install and Uninstall from returning an empty folder name.
            set { mTargetDirectory = value.Replace("/", @"\").TrimEnd(new char[] { '\\' }); }
        }
        /// <summary>
        /// Solution file (in TargetDirectory) to be updated
        /// </summary>
        public string TargetSolutionFile
        {
            get { return mTargetSolutionFile; }
            set { mTargetSolutionFile = value; }
        }
        /// <summary>
        /// Web.config file (in TargetDirectory) to be updated
        /// </summary>
        public string TargetWebConfigFile
        {
            get { return mTargetWebConfigFile; }
            set { mTargetWebConfigFile = value; }
        }
        /// <summary>
        /// Virtual directory name
        /// </summary>
        public string VirtualDirectoryName
        {
            get { return this.mVirtualDirectoryName; }
            set { this.mVirtualDirectoryName = value; }
        }

        /// <summary>
        /// IIS path
        /// </summary>
        public string IISpath
        {
            get { return this.mIISpath; }
            set { this.mIISpath = value; }
        }
        /// <summary>
        /// IIS Site
        /// </summary>
        public string SiteName
        {
            get { return mSiteName; }
            set { mSiteName = value; }
        }

        /// <summary>
        /// IIS port
        /// </summary>
        public string Port
        {
            get
            {
                // Throws until IISHelper.Ports has been filled. The port for SiteName is looked up
                // once and cached, so a later change of SiteName does not change the returned
                // port. A site missing from the table yields null and is looked up again on the
                // next read.
                if (null == IISHelper.Ports)
                {
                    throw new Exception("[Installer.Port]: Port is not initialized!");
                }
                if (null == mPort)
                {
                    mPort = (string)IISHelper.Ports[SiteName];
                }
                return this.mPort;
            }
        }

        /// <summary>
        /// Installer progress log
        /// </summary>
        public IProgressLog ProgressLog
        {
            get { return this.mProgressLog; }
            set { this.mProgressLog = value; }
        }
        /// <summary>
        /// FTP connection used when the installer configured to install CMS via FTP
        /// </summary>
        public FTPConnection FTPConnection
        {
            get { return this.mFTPConnection; }
            set { this.mFTPConnection = value; }
        }

        /// <summary>
        /// Specifies all components
        /// </summary>
        public string AllComponents 
        {
            get {return this.mAllComponents; }
            set { this.mAllComponents = value; }
        }
        /// <summary>
        /// Specifies selected components
        /// </summary>
        public string Components
        {
            get { return this.mComponents; }
            set { this.mComponents = value; }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Starts installation.
        /// </summary>
        /// <returns>True if installation was successful</returns>
        public bool Install(IWin32Window owner)
        {
            // Is win 2003
            OperatingSystem os = Environment.OSVersion;
            // Windows Server 2003 reports version 5.2; the flag is used later to decide whether
            // the ASP.NET ISAPI extension check runs on pre-IIS7 servers.
            if (os.Version.Major == 5 && os.Version.Minor == 2) 
                { 
                    WS2003 = true;
                }

            bool result = false;
            this.mRunning = true;
            this.mCancel = false;
            // When no license is stored, a trial key valid for 30 days from now is generated.
            // Assigning it through the property also writes it to the registry, so later runs
            // reuse it.
            if ((this.LicenseCode == null) || (this.LicenseCode == ""))
            {
                this.LicenseCode = GenerateTrialKey(DateTime.Now.AddDays(30.0));
            }
            this.ProgressLog.LogEvent(ResHelper.GetString("Installer.Preparing"));
            string localWebDirectory = this.localDirectory + @"\Web";
            string versionDirectory = WebInstaller.InstallerHelper.VersionToDirectory(this.Version.ToString());
            // Resolves the selected Components into paths relative to localDirectory. Each path is
            // checked before any IIS or file change, so a missing source ends the run with false.
            string[] sourceDirectories = this.GetSourceDirectories("", this.Version.ToString());

            //source files checking
            string dir;
            foreach (string sDir in sourceDirectories)
            {
                dir = this.localDirectory + sDir;
                //cannot detect what is what any more
                if ((!Directory.Exists(dir)) && (!File.Exists(dir)))
                {
                    this.ProgressLog.LogEvent("[Installer.Install]: Source directory or file " + dir + " does not exist.");
                    this.mRunning = false;
                    return result;
                }
            }
            this.ProgressLog.SetProgress(0);
            this.progressCurrent = 0;
            //calculate progress bar
            string sourcePath;
            // Every source file counts as one progress point, e.g. 1 initial + 480 files + 3 gives
            // a total of 484. The existence check above must come first, because GetFilesCount
            // lists the folder and that listing fails for a missing path.
            foreach (string sourceDir in sourceDirectories)
            {
                sourcePath = this.localDirectory + sourceDir;
                //cannot detect what is what any more
                this.progressTotal += GetFilesCount(sourcePath, true);
            }
            //add few more operations to the total progress
            this.progressTotal += 3;

            // Last segment of TargetDirectory, e.g. "Web1" for C:\inetpub\wwwroot\Web1. It is the
            // base name for the virtual directory and replaces the ##PATH## placeholder in the
            // solution file.
            string destDirName = Path.GetFileName(this.TargetDirectory);

            switch (this.Target)
            {
                case TargetLocationEnum.LocalIIS:
                    // A root-directory install skips creating the virtual directory and
                    // configuring ASP.NET, and only copies files.
                    if (!this.RootDirInstalation)
                    {
                        this.ProgressLog.LogEvent(ResHelper.GetString("Installer.CreateVirtualDir"));
                        if (IISHelper.IsIIS7)
                        {
                            // On IIS 7 a free virtual directory name is derived from destDirName
                            // within SiteName. The directory is then created with the classic or
                            // integrated pipeline, as chosen by AppPoolMode, and with the
                            // framework version that matches the selected project version.
                            this.VirtualDirectoryName = IISHelper.GetVirtualDirectoryNameForIIS7(destDirName, SiteName);
                            string fxVersion = IISHelper.GetFrameworkVersion(this.Version.ToString());
                            bool iis7Classic = (this.AppPoolMode == InstallerAppPoolEnum.Classic);
                            IISHelper.CreateVDIIS7(SiteName, TargetDirectory, VirtualDirectoryName, true, iis7Classic, fxVersion);

                            if (this.AllowISAPIandCGI)
                            {
                                // Allow extensions
                                IISHelper.AllowISAPIandCGI(fxVersion, true, false);
                            }
                        }
                        else
                        {
                            // Before IIS 7 the helper creates the directory through the IIS path
                            // and returns the name actually used, which later steps rely on.
                            this.VirtualDirectoryName = IISHelper.CreateVirtualDirectory(SiteName, this.IISpath, this.TargetDirectory, destDirName);
                        }
                        this.ProgressLog.LogActivityIndicator(" " + ResHelper.GetString("Installer.Done"));

                        if (!IISHelper.IsIIS7)
                        {
                            // Register ASPX extension if necessary
                            if (WS2003)
                            {
                                // The user is asked only when the aspnet_isapi extension is not
                                // already enabled. The status is passed on so
                                // RegisterASPXExtension can choose between adding the extension
                                // and just enabling it.
                                RegistrationStatus status = this.GetASPXExtensionStatus();
                                if ((status != RegistrationStatus.Enabled) && (MessageBox.Show(ResHelper.GetString("Installer.RegisterASPExtension"), ResHelper.GetString("Installer.RegisterASPExtensionCaption"), MessageBoxButtons.YesNo) == DialogResult.Yes))
                                {
                                    this.RegisterASPXExtension(status);
                                }
                            }
                            // Set the virtual directory for an appropriate aspnet version
                            this.ProgressLog.LogEvent(ResHelper.GetString("Installer.ConfigForASP2") + IISHelper.ShortActualVersion + "...");
                            // Runs aspnet_regiis for the new virtual directory so that it is
                            // mapped to the framework matching the selected project version.
                            this.AssignVirtualDirectoryToAspVersion(this.IISpath, this.VirtualDirectoryName, IISHelper.GetFrameworkVersion(this.Version.ToString()));
                        }
                    }
                    // A virtual directory creation error reported through
                    // Error_CreateVirtualDirectory prevents copying, so result stays false.
                    if (!createIIS7error)
                    {
                        result = this.CopySourceDirectories(versionDirectory, destDirName);
                    }
                    break;
                case TargetLocationEnum.VS2005:
                case TargetLocationEnum.Remote:
                    // Plain file copy into TargetDirectory with no IIS changes; existing files are
                    // overwritten.
                    result = this.CopySourceDirectories(versionDirectory, destDirName);
                    break;
                case TargetLocationEnum.FTP:
                    // Repeats the whole FTP copy until it either succeeds or the user declines to
                    // reconnect after a connection error.
                    bool finished = false;
                    //repeat until is all right or user does not reconnect to the server
                    while (!finished)
                    {
                        // Remembered so that every attempt, and every failure, returns the
                        // connection to the starting remote folder, because CopyDirectoryFTP
                        // changes CurrentDirectory as it descends.
                        string formerDirectory = this.FTPConnection.CurrentDirectory;
                        try
                        {
                            //copy the sources into their destinations
                            string[,] dirs = this.InstallerHelper.GetDirectories(this.Components, this.localDirectory, formerDirectory, this.Version.ToString());
                            for (int i = 0; i < dirs.GetLength(0); i++)
                            {
                                this.CopyDirectoryFTP(owner, dirs[i, 1], dirs[i, 0].Replace('\\', '/'));
                            }
                            //change current directory back
                            this.FTPConnection.CurrentDirectory = formerDirectory;

                            // The local copies of the solution file and web.config in the Web
                            // folder are passed with their remote paths. '/##PATH##' and
                            // '\##PATH##' become the remote folder with a leading slash or
                            // backslash, and CMSTrialKey receives LicenseCode.
                            this.FTPConnection.ReplaceInFile(localWebDirectory + "\\" + this.TargetSolutionFile, this.FTPConnection.CurrentDirectory + "/" + this.TargetSolutionFile, "/##PATH##", "/" + this.FTPConnection.CurrentDirectory);
                            this.FTPConnection.ReplaceInFile(localWebDirectory + "\\" + this.TargetSolutionFile, this.FTPConnection.CurrentDirectory + "/" + this.TargetSolutionFile, "\\##PATH##", "\\" + this.FTPConnection.CurrentDirectory);
                            this.FTPConnection.SetAppSettings(localWebDirectory + "\\" + this.TargetWebConfigFile, this.FTPConnection.CurrentDirectory + "/" + this.TargetWebConfigFile, "CMSTrialKey", this.LicenseCode);

                            result = true;
                            finished = true;
                            this.FTPConnection.CurrentDirectory = formerDirectory;
                        }
                        catch (Exception ex)
                        {
                            this.FTPConnection.CurrentDirectory = formerDirectory;
                            //is it connection error?
                            if (ex.Message.Contains("connect"))
                            {
                                DialogResult dr = MessageBox.Show(owner, ResHelper.GetString("Installer.ErrorConnectionReconnect"), ResHelper.GetString("Installer.ErrorConnectionReconnectCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                                if (dr == DialogResult.No)
                                {
                                    finished = true;
                                    result = false;
                                }
                            }
                            //rest problems - canceled etc.
                            else
                            {
                                finished = true;
                                result = false;
                            }
                        }
                    }
                    break;
            }

            // Cancellation overrides whatever the target branch returned, so a cancelled run
            // reports false.
            if (this.mCancel)
            {
                result = false;
                this.ProgressLog.LogEvent(ResHelper.GetString("Installer.Cancelled"));
            }
            else
            {
                this.ProgressLog.LogEvent(ResHelper.GetString("Installer.Done"));
            }
            this.mRunning = false;
            return result;
        }

        /// <summary>
        /// Removes installation(s) of the CMS product for specified target (physical references).
        /// </summary>
        /// <returns>True if all installation(s) were removed successfuly</returns>
        public bool Uninstall(IWin32Window owner)
        {
            bool result = true;
            this.ProgressLog.LogEvent(ResHelper.GetString("Installer.Preparing"));

            string[] sourceDirectories = null;
            // Copies components as well as removing them. With DoNotOverwriteInstallation only
            // ComponentsToInstall is copied and existing files are kept; otherwise the DoNotTouch
            // components are copied too and existing files are replaced.
            if (DoNotOverwriteInstallation)
            {
                this.Components = ComponentsToInstall;
            }
            else
            {
                this.Components = ComponentsToInstall + ";" + ComponentsDoNotTouch;
            }
            // If the helper returns null, the existence check, the counting and the copying below
            // are all skipped and only the removal runs.
            sourceDirectories = this.InstallerHelper.GetSourceDirectories(this.Components, "", this.Version.ToString());
            //execute copy file actions
            if (sourceDirectories != null)
            {
                string dir;
                foreach (string sDir in sourceDirectories)
                {
                    dir = this.localDirectory + sDir;
                    //cannot detect what is what any more
                    if ((!Directory.Exists(dir)) && (!File.Exists(dir)))
                    {
                        // Returns before any file is copied or deleted.
                        this.ProgressLog.LogEvent("[Installer.Install]: Source directory or file " + dir + " does not exist.");
                        result = false;
                        return result;
                    }
                }
            }

            if (sourceDirectories != null)
            {
                string sourcePath;
                foreach (string sourceDir in sourceDirectories)
                {
                    sourcePath = this.localDirectory + sourceDir;
                    //cannot detect what is what any more
                    this.progressTotal += GetFilesCount(sourcePath, true);
                }
            }

            //execute remove actions
            string[] dirsToRemove = null;
            // Each path to remove adds one progress point, matching the single point
            // DeleteDirectories adds per deleted entry.
            if (!string.IsNullOrEmpty(this.ComponentsToRemove))
            {
                dirsToRemove = this.InstallerHelper.GetDirectoriesToRemove(this.ComponentsToRemove, this.TargetDirectory);
                if (dirsToRemove != null)
                {
                    this.progressTotal += dirsToRemove.Length;
                }
            }

            this.ProgressLog.SetProgress(0);
            this.progressCurrent = 0;

            string destDirName = Path.GetFileName(this.TargetDirectory);
            string versionDirectory = WebInstaller.InstallerHelper.VersionToDirectory(this.Version.ToString());
            if (sourceDirectories != null)
            {
                this.ProgressLog.LogEvent(ResHelper.GetString("Installer.CopyingFiles"));
                // The overwrite flag is the inverse of DoNotOverwriteInstallation, so in that mode
                // files already in the target are left as they are.
                result = this.CopySourceDirectories(versionDirectory, destDirName, !DoNotOverwriteInstallation);
            }
            if (dirsToRemove != null)
            {
                this.ProgressLog.LogEvent(ResHelper.GetString("Installer.RemovingFiles"));
                // Deletion stops at the first path that throws and returns its message, which is
                // logged as a failure. Files copied earlier in this run stay in place.
                string error = DeleteDirectories(dirsToRemove);
                if (error != null)
                {
                    this.ProgressLog.LogEvent(error);
                    result = false;
                }
            }

            if (this.mCancel)
            {
                result = false;
                this.ProgressLog.LogEvent(ResHelper.GetString("Installer.Cancelled"));
            }
            else
            {
                this.ProgressLog.LogEvent(ResHelper.GetString("Installer.Done"));
            }
            this.mRunning = false;
            return result;
        }

        /// <summary>
        /// Cancels the installation
        /// </summary>
        public virtual void Cancel()
        {
            // Only sets the flag. Copying stops at the next check in CopyDirectoryLocal or
            // CopyDirectoryFTP, and Install or Uninstall then log the cancellation. Child
            // processes that are already running are not stopped.
            this.mCancel = true;
        }

        public void SetMark(Label lblMark)
        {

        }
        #endregion

        #region "Event handlers"
        private void RegisterASPXExtension_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Logs one line of the child process's error output for each event raised.
            this.ProgressLog.LogEvent("[Installer.Install]: Register ASP.NET extension failed: " + e.Data.ToString());
        }
        private void AssignVirtualDirectory_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Ignores the received data and logs a fixed message telling the user to configure the
            // application in the IIS console.
            this.ProgressLog.LogEvent("[Installer.Install]: The installer was unable to configure the application for ASP.NET. Please  set up the application manually in the IIS console.");
        }
        #endregion

        #region "Private methods"

        private string[] GetSourceDirectories(string sourcePath, string version)
        {
            // Passes the current Components selection to InstallerHelper, so Components must be
            // set before Install resolves its sources.
            return this.InstallerHelper.GetSourceDirectories(this.Components, sourcePath, version);
        }

        /// <summary>
        /// Copy all directories
        /// </summary>
        /// <returns>True if operation was succesfull</returns>
        private bool CopySourceDirectories(string components, string versionDirectory, string dirName, bool overwrite)
        {
            // A null list, or one made only of semicolons, copies nothing and returns false.
            if (components != null)
            {
                //files can be copied
                if (components.Trim(new char[] { ';' }) != "")
                {
                    // Each row pairs a target path under TargetDirectory (column 0) with a local
                    // source (column 1).
                    string[,] dirs = this.InstallerHelper.GetDirectories(components, this.localDirectory, this.TargetDirectory, this.Version.ToString());
                    bool copied = true;

                    //copy the sources
                    for (int i = 0; i < dirs.GetLength(0); i++)
                    {
                        // The && short-circuits, so after the first failed row the remaining rows
                        // are not copied, although the loop still runs to the end.
                        copied = copied && this.CopyDirectoryLocal(dirs[i, 1], dirs[i, 0], overwrite);
                    }

                    // These edits run even when copying failed, and each runs only if the previous
                    // one succeeded. For dirName "Web1", "/##PATH##" becomes "/Web1" and
                    // "\##PATH##" becomes "\Web1"; web.config's CMSTrialKey then gets LicenseCode.
                    bool changedProj = ReplaceInFile(this.TargetDirectory + "\\" + this.TargetSolutionFile, "/##PATH##", "/" + dirName, Encoding.UTF8);
                    changedProj = changedProj && ReplaceInFile(this.TargetDirectory + "\\" + this.TargetSolutionFile, "\\##PATH##", "\\" + dirName, Encoding.UTF8);
                    //set appSettings
                    bool changedSettings = changedProj && SetAppSettings(this.TargetDirectory + "\\" + this.TargetWebConfigFile, "CMSTrialKey", this.LicenseCode, this.Version, this.AppPoolMode);
                    // Success needs all three steps: every row copied, the solution file rewritten
                    // twice and web.config updated.
                    if (copied)
                    {
                        return changedProj && changedSettings;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copy all directories
        /// </summary>
        /// <returns>True if operation was succesfull</returns>
        private bool CopySourceDirectories(string versionDirectory, string dirName, bool overwrite)
        {
            if (this.Components == null)
            {
                // When no selection was made, the helper's default list of components to install
                // is stored in Components and used from then on.
                this.Components = this.InstallerHelper.GetComponentsToInstall();
            }
            return this.CopySourceDirectories(this.Components, versionDirectory, dirName, overwrite);
        }

        /// <summary>
        /// Copy all directories
        /// </summary>
        /// <returns>True if operation was succesfull</returns>
        private bool CopySourceDirectories(string versionDirectory, string dirName)
        {
            // Install's entry point into copying, which always overwrites existing files.
            return this.CopySourceDirectories(versionDirectory, dirName, true);
        }

        /// <summary>
        /// Deletes folders or files given in dirs.
        /// </summary>
        /// <param name="dirs">Folders and files to delete</param>
        /// <returns></returns>
        private string DeleteDirectories(string[] dirs)
        {
            // Accepts both folders, deleted with all their contents, and single files. Paths that
            // exist as neither are skipped without a message or a progress point.
            if (dirs != null)
            {
                foreach (string dir in dirs)
                {
                    try
                    {
                        if (Directory.Exists(dir))
                        {
                            Directory.Delete(dir, true);
                            // Doubled backslashes are collapsed only in the logged text; the
                            // deletion itself uses the path as given.
                            ProgressLog.LogEvent(string.Format(ResHelper.GetString("Installer.LogDeleteDirectory"), dir.Replace(@"\\", @"\")));
                            ProgressLog.SetProgress(AddProgress(1));
                        }
                        else if (File.Exists(dir))
                        {
                            File.Delete(dir);
                            ProgressLog.LogEvent(string.Format(ResHelper.GetString("Installer.LogDeleteFile"), dir.Replace(@"\\", @"\")));
                            ProgressLog.SetProgress(AddProgress(1));
                        }
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
            }
            return null;
        }

        private string GetVirtualDirectoryForIIS7(string directoryName, string siteName)
        {
            // Spaces are removed from the name returned when the name needs no numeric suffix.
            string ret = directoryName.Replace(" ", "");

            // Get all virtual directories
            Process proc = new Process();
            // Runs appcmd from the system's inetsrv folder to list every virtual directory on the
            // server.
            proc.StartInfo.FileName = string.Format(@"{0}\system32\inetsrv\appcmd.exe", Environment.GetEnvironmentVariable("windir"));
            proc.StartInfo.Arguments = @" list vdir";
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.Start();

            // Output is read only after the bounded wait in WaitForProcess.
            WaitForProcess(proc);
            string output = proc.StandardOutput.ReadToEnd();

            // Save all vdirs into the hastable
            Hashtable vdirs = new Hashtable();
            // Create vdir name: SiteName/DirectoryName
            string nameToTest;
            if (output != null)
            {
                foreach (string vdir in output.Split(new char[] { '\n' }))
                {
                    if ((vdir != null) && (vdir.Trim() != ""))
                    {
                        // Get vdir name
                        string name = vdir.Remove(0, vdir.IndexOf("\"") + 1);
                        name = name.Remove(name.IndexOf("\""));
                        // Append dash if neccesary
                        if (!name.EndsWith("/"))
                        {
                            name += "/";
                        }
                        // Save the dirname to the hashtable
                        vdirs[name.ToLower()] = 0;
                    }
                }
            }

            // No free name found yet
            bool freeNameFound = false;
            // Set counter to zero
            int cnt = 0;
            // Set extension for currect vdir
            string extension = "";
            // Create name for testing
            nameToTest = siteName + "/" + directoryName;
            // Lower-cased to match the keys stored above; siteName and directoryName are joined
            // with one slash.
            nameToTest = nameToTest.ToLower();
            // Try all directories
            while (!freeNameFound)
            {
                // Does the directory with the witch extension name exist?
                if (vdirs[nameToTest + "_" + extension + "/"] == null)
                {
                    // Test if is not equal null == vdir exists
                    if (extension != "")
                    {
                        // Recreate name for vdir with the witch extension
                        ret = directoryName + "_" + extension;
                    }
                    freeNameFound = true;
                }
                // Increase counter
                cnt++;
                // Set extension
                extension = Convert.ToString(cnt);
            }

            return ret;
        }
        private void Error_CreateVirtualDirectory(object sender, DataReceivedEventArgs e)
        {
            // Logs each error line from virtual directory creation and sets createIIS7error, which
            // makes Install skip copying for the LocalIIS target.
            this.ProgressLog.LogEvent("[Installer.Install]: Virtual directory creation failed: " + e.Data.ToString());
            createIIS7error = true;
        }
        private RegistrationStatus GetASPXExtensionStatus()
        {
            this.ProgressLog.LogEvent(ResHelper.GetString("Installer.ListOfExtensionLog"));
            const string prog = "cscript";
            // The DLL path is built from windir and IISHelper.ActualVersion, e.g.
            // C:\Windows\Microsoft.NET\Framework\v2.0.50727\aspnet_isapi.dll. It is matched
            // case-insensitively against each line that iisext.vbs /ListFile writes.
            string filePath = string.Format(@"{0}\Microsoft.NET\Framework\v{1}\aspnet_isapi.dll", Environment.GetEnvironmentVariable("windir"), IISHelper.ActualVersion);
            string args = string.Format(@"{0}\System32\iisext.vbs /ListFile", Environment.GetEnvironmentVariable("windir"));
            ProcessStartInfo PSI = new ProcessStartInfo(prog, args);
            PSI.UseShellExecute = false;
            PSI.CreateNoWindow = true;
            PSI.WindowStyle = ProcessWindowStyle.Hidden;
            PSI.RedirectStandardOutput = true;
            Process process = new Process();
            process.StartInfo = PSI;
            process.Start();

            this.WaitForProcess(process);
            this.ProgressLog.LogActivityIndicator(" " + ResHelper.GetString("Installer.Done"));
            string output = process.StandardOutput.ReadToEnd();
            Hashtable extensions = new Hashtable();
            string[] lines;
            if (output != null)
            {
                lines = output.Split(new char[] { '\n' });
                foreach (string extension in lines)
                {
                    // 0-NOT Register, 1-Activate, 2-DeActivate
                    if (!string.IsNullOrEmpty(extension) && extension.ToLower().Contains(filePath.ToLower()))
                    {
                        // Only the first line containing the DLL path decides the result. A
                        // leading '1' means enabled, any other first character counts as disabled,
                        // and no matching line means the extension is not registered.
                        if (extension[0] == '1')
                            return RegistrationStatus.Enabled;

                        return RegistrationStatus.Disabled;
                    }
                }
            }
            return RegistrationStatus.NotRegistered;
        }

        private void AssignVirtualDirectoryToAspVersion(string iisPath, string virtualDir)
        {
            Uri u = new Uri(iisPath);
            string server = u.AbsolutePath + "/ROOT/";
            if (virtualDir != null)
            {
                server += virtualDir;
            }
            // Uses the framework folder named by IISHelper.ActualVersion and does nothing when
            // aspnet_regiis.exe is not found there.
            string prog = string.Format(@"{0}\Microsoft.NET\Framework\v{1}\aspnet_regiis.exe", Environment.GetEnvironmentVariable("windir"), IISHelper.ActualVersion);
            string args = string.Format("-sn {0}", server);
            if (File.Exists(prog))
            {
                ProcessStartInfo PSI = new ProcessStartInfo(prog, args);
                PSI.CreateNoWindow = true;
                PSI.UseShellExecute = false;
                PSI.WindowStyle = ProcessWindowStyle.Hidden;
                Process process = new Process();
                process.ErrorDataReceived += new DataReceivedEventHandler(this.AssignVirtualDirectory_ErrorDataReceived);
                process.StartInfo = PSI;
                process.Start();

                this.WaitForProcess(process);
                this.ProgressLog.LogActivityIndicator(" " + ResHelper.GetString("Installer.Done"));
            }
        }
        private void AssignVirtualDirectoryToAspVersion(string iisPath, string virtualDir, string version)
        {
            // Check whether correct version v2.0 or v4.0 is selected
            if (string.IsNullOrEmpty(version) || (version.ToLower() == "v3.5") || (version.ToLower() == "v3.0"))
            {
                version = "v2.0";
            }
            string prog = "";
            // On 64-bit platforms the Framework64 folder is searched instead of Framework.
            string frameworkDirectory = string.Format(@"{0}\Microsoft.NET\Framework" + (IISHelper.Is64bitPlatform ? "64" : "") + @"\", Environment.GetEnvironmentVariable("windir"));
            if (Directory.Exists(frameworkDirectory))
            {
                List<string> versionDirectories = new List<string>();
                // Matches folders whose names start with the version, e.g. "v2.0*" finds
                // v2.0.50727.
                string[] foundDirectories = Directory.GetDirectories(frameworkDirectory, version + "*");
                if ((foundDirectories != null) || (foundDirectories.Length > 0))
                {
                    versionDirectories.AddRange(foundDirectories);
                    versionDirectories.Sort();
                    // The loop runs from the last sorted entry down, and each match overwrites
                    // prog. The first folder in sorted order that contains aspnet_regiis.exe is
                    // therefore the one used.
                    for (int i = versionDirectories.Count - 1; i >= 0; i--)
                    {
                        string regiisPath = versionDirectories[i] + "\\aspnet_regiis.exe";
                        if (File.Exists(regiisPath))
                        {
                            prog = regiisPath;
                        }
                    }
                }
            }

            // When no matching aspnet_regiis.exe exists, nothing is run and nothing is logged.
            if (!string.IsNullOrEmpty(prog))
            {
                Uri u = new Uri(iisPath);
                string server = u.AbsolutePath + "/ROOT/";
                if (virtualDir != null)
                {
                    server += virtualDir;
                }
                // Passes the metabase path built like the two-argument overload to aspnet_regiis
                // with the -sn switch.
                string args = string.Format("-sn {0}", server);
                if (File.Exists(prog))
                {
                    ProcessStartInfo PSI = new ProcessStartInfo(prog, args);
                    PSI.CreateNoWindow = true;
                    PSI.UseShellExecute = false;
                    PSI.WindowStyle = ProcessWindowStyle.Hidden;
                    Process process = new Process();
                    process.ErrorDataReceived += new DataReceivedEventHandler(this.AssignVirtualDirectory_ErrorDataReceived);
                    process.StartInfo = PSI;
                    process.Start();

                    this.WaitForProcess(process);
                    this.ProgressLog.LogActivityIndicator(" " + ResHelper.GetString("Installer.Done"));
                }
            }
        }
        private void RegisterASPXExtension(RegistrationStatus status)
        {
            this.ProgressLog.LogEvent(ResHelper.GetString("Installer.RegisterASPExtensionLog"));
            const string prog = "cscript";
            string filePath = string.Format(@"{0}\Microsoft.NET\Framework\v{1}\aspnet_isapi.dll", Environment.GetEnvironmentVariable("windir"), IISHelper.ActualVersion);
            string args = string.Format("/EnFile {0}", filePath);
            // Status: 0-not register, 1-active, 2-deactive
            if (status == RegistrationStatus.NotRegistered)
            {
                // An unregistered extension is added with flag 1 and "ASP.NET " plus ActualVersion
                // as its labels. An extension that is registered but disabled is only enabled
                // through the /EnFile form set above.
                args = string.Format("/AddFile {0} 1 \"ASP.NET {1}\" 0 \"ASP.NET {1}\"", filePath, IISHelper.ActualVersion);
            }
            // cscript receives the iisext.vbs path from the system folder followed by the chosen
            // arguments.
            string cmd = string.Format(@"{0}\System32\iisext.vbs " + args, Environment.GetEnvironmentVariable("windir"));
            ProcessStartInfo PSI = new ProcessStartInfo(prog, cmd);
            PSI.UseShellExecute = false;
            PSI.CreateNoWindow = true;
            PSI.WindowStyle = ProcessWindowStyle.Hidden;
            PSI.RedirectStandardOutput = true;
            Process process = new Process();
            process.StartInfo = PSI;
            process.ErrorDataReceived += new DataReceivedEventHandler(RegisterASPXExtension_ErrorDataReceived);
            process.Start();

            this.WaitForProcess(process);
            this.ProgressLog.LogActivityIndicator(" " + ResHelper.GetString("Installer.Done"));
        }

        /// <summary>
        /// Turns completed items into a whole percentage capped at 100, e.g. 50 done of a total of
        /// 201 gives 5000 / 201 = 24. The cap matters because progressTotal is only an estimate of
        /// the items actually counted.
        /// </summary>
        private int AddProgress(int addpoints)
        {
            this.progressCurrent += addpoints;
            int progress = this.progressCurrent * 100 / this.progressTotal;
            if (progress > 100)
            {
                progress = 100;
            }
            return progress;
        }

        /// <summary>
        /// Copies all directries recursive.
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="targetDirectory"></param>
        /// <returns>True if succesfull</returns>
        private bool CopyDirectoryLocal(string sourceDirectory, string targetDirectory)
        {
            // Default used when existing files should be replaced.
            return this.CopyDirectoryLocal(sourceDirectory, targetDirectory, true);
        }

        /// <summary>
        /// Copies all directries recursive.
        /// </summary>
        /// <returns>True if succesfull</returns>
        private bool CopyDirectoryLocal(string sourceDirectory, string targetDirectory, bool overwrite)
        {
            // A cancelled run returns false before touching the target; callers treat this like a
            // failed copy.
            if (this.mCancel)
            {
                return false;
            }


            //copy file
            if (File.Exists(sourceDirectory))// is file
            {
                // For a single file, targetDirectory is the folder that receives it; the folder is
                // created if needed and the file keeps its name.
                try
                {
                    DirectoryInfo targetDir = null;
                    if (!Directory.Exists(targetDirectory))
                    {
                        targetDir = Directory.CreateDirectory(targetDirectory);
                    }
                    else
                    {
                        targetDir = new DirectoryInfo(targetDirectory);
                    }
                    string targetFilename = targetDir.FullName + "\\" + Path.GetFileName(sourceDirectory);
                    // Without overwrite, a file already in the target is kept.
                    if (overwrite || !File.Exists(targetFilename))
                    {
                        File.Copy(sourceDirectory, targetFilename, overwrite);
                    }
                    // Counts as one progress point whether or not the file was actually copied,
                    // matching the 1 that GetFilesCount returns for a file.
                    this.ProgressLog.SetProgress(AddProgress(1));
                    return true;
                }
                catch (Exception ex)
                {
                    this.ProgressLog.LogEvent("[Installer.CopyDirectoryLocal]: Copy failed: " + ex.Message);
                    return false;
                }
            }
                //copy directory recursive
            else if (Directory.Exists(sourceDirectory))// is directory
            {
                try
                {
                    DirectoryInfo sourceDir = new DirectoryInfo(sourceDirectory);
                    if (sourceDir == null)
                    {
                        this.ProgressLog.LogEvent("[Installer.CopyDirectoryLocal]: Source directory " + sourceDirectory.Replace(@"\\", @"\") + " does not exist.");
                        return false;
                    }
                    DirectoryInfo targetDir = null;
                    if (!Directory.Exists(targetDirectory))
                    {
                        targetDir = Directory.CreateDirectory(targetDirectory);
                    }
                    else
                    {
                        targetDir = new DirectoryInfo(targetDirectory);
                    }
                    if (targetDir == null)
                    {
                        this.ProgressLog.LogEvent("[Installer.CopyDirectoryLocal]: Target directory " + targetDirectory.Replace(@"\\", @"\") + " does not exist.");
                    }

                    // Only the files directly in this folder are copied here. They are counted
                    // together after the loop, so progress jumps by the folder's file count at
                    // once.
                    FileInfo[] files = sourceDir.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        if (this.mCancel)
                        {
                            return false;
                        }
                        string sourcePath = file.FullName;
                        string targetPath = targetDir.FullName + "\\" + file.Name;
                        if (overwrite || !File.Exists(targetPath))
                        {
                            File.Copy(sourcePath, targetPath, overwrite);
                        }
                    }
                    this.ProgressLog.SetProgress(this.AddProgress(files.Length));
                    DirectoryInfo[] sourceSubDirs = sourceDir.GetDirectories();
                    // Subfolders are copied depth-first, each logged before it is copied. The
                    // first failing subfolder makes the whole call return false and leaves earlier
                    // copies in place.
                    foreach (DirectoryInfo subdir in sourceSubDirs)
                    {
                        string sourcePath = subdir.FullName;
                        string targetPath = targetDir.FullName + "\\" + subdir.Name;
                        this.ProgressLog.LogEvent(string.Format(ResHelper.GetString("Installer.LogCopyDirectory"), sourcePath.Replace(@"\\", @"\"), targetPath.Replace(@"\\", @"\")));
                        if (!this.CopyDirectoryLocal(sourcePath, targetPath, overwrite))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    this.ProgressLog.LogEvent("[Installer.CopyDirectoryLocal]: Copy failed: " + ex.Message);
                    return false;
                }
            }
            // A source that is neither a file nor a folder copies nothing but still reports
            // success.
            return true;
        }

        /// <summary>
        /// Copies directory folder recursive to FTP server.
        /// </summary>
        private void CopyDirectoryFTP(IWin32Window owner, string sourceDirectory, string remoteDirectory)
        {
            // Leading and trailing slashes are removed, e.g. "/site/Web1/" becomes "site/Web1", so
            // paths are joined with a single slash below.
            remoteDirectory = remoteDirectory.Trim(new char[] { '/' });

            //cancel operation
            if (this.mCancel)
            {
                // Cancellation is signalled by throwing CancelException, which Install's FTP loop
                // treats as a non-connection error and ends with false.
                throw new CancelException();
            }

            DirectoryInfo sourceDir = new DirectoryInfo(sourceDirectory);
            if (sourceDir == null)
            {
                this.ProgressLog.LogEvent("[Installer.CopyDirectoryFTP]: Source directory " + sourceDirectory + " does not exist.");
                throw new Exception();
            }

            //create a remote directory and change working directory
            if (!this.FTPConnection.DirectoryExists(remoteDirectory))
            {
                try
                {
                    this.FTPConnection.CreateDirectory(owner, remoteDirectory);
                }
                catch (Exception ex)
                {
                    this.ProgressLog.LogEvent("[Installer.CopyDirectoryFTP]: Failed to create the directory " + remoteDirectory + ".");
                    // Rethrown with the original message, so a connection failure keeps the word
                    // "connect" that Install's retry prompt looks for.
                    throw new Exception(ex.Message);
                }
            }
            // Switches the connection into the folder just ensured, which is why Install restores
            // the starting folder afterwards.
            this.FTPConnection.CurrentDirectory = remoteDirectory;

            // A source may be a single file (e.g. a dictionary)
            FileInfo[] files = File.Exists(sourceDirectory) ? new FileInfo[] { new FileInfo(sourceDirectory) } : sourceDir.GetFiles();
            //copy files to the current folder
            foreach (FileInfo file in files)
            {
                //cancel operation
                if (this.mCancel)
                {
                    throw new CancelException();
                }

                string sourcePath = file.FullName;
                string targetPath = remoteDirectory + "/" + file.Name;
                // A failed upload is logged and stops the copy, so the run reports failure.
                if (!this.FTPConnection.UploadFile(sourcePath, targetPath, true))
                {
                    this.ProgressLog.LogEvent(string.Format(ResHelper.GetString("Installer.LogErrorCopyFileFTP"), sourcePath, this.FTPConnection.ServerUrl + targetPath));
                    throw new Exception();
                }
            }
            // Progress advances by the number of files uploaded in this folder, matching the
            // counts from GetFilesCount.
            this.ProgressLog.SetProgress(this.AddProgress(files.Length));

            // A single-file source has no subfolders to visit, so the recursion ends here for it.
            DirectoryInfo[] sourceSubDirs = File.Exists(sourceDirectory) ? new DirectoryInfo[0] : sourceDir.GetDirectories();
            //copy files from subfolders to correct destination
            foreach (DirectoryInfo subdir in sourceSubDirs)
            {
                string sourcePath = subdir.FullName;
                string targetPath = remoteDirectory + "/" + subdir.Name;
                this.ProgressLog.LogEvent(string.Format(ResHelper.GetString("Installer.LogCopyDirectory"), sourcePath, targetPath));
                this.CopyDirectoryFTP(owner, sourcePath, targetPath);
            }
        }

        /// <summary>
        /// Calculates approximate count of files in the spefified direcotry and 
        /// whole directory tree.
        /// </summary>
        /// <param name="dir">Root directory</param>
        /// <returns>Approximate count of files that will be copied from the root
        /// directory and whole tree.</returns>
        private static int GetFilesCount(string dir, bool recursive)
        {
            // A file counts as 1. A folder counts its files, plus all nested files when recursive
            // is true, but not the folders themselves. Example: a folder with 3 files and one
            // subfolder with 2 files gives 5.
            int filesCount = 0;
            if (File.Exists(dir))
            {
                return 1;
            }
            DirectoryInfo diSourceDir = new DirectoryInfo(dir);
            filesCount += diSourceDir.GetFiles().Length;
            if (recursive)
            {
                DirectoryInfo[] sourceSubDirs = diSourceDir.GetDirectories();
                foreach (DirectoryInfo subdir in sourceSubDirs)
                {
                    filesCount += GetFilesCount(subdir.FullName, recursive);
                }
            }
            return filesCount;
        }

        /// <summary>
        /// Replaces all occurences of the string what in the given file. Returns
        /// true if succesfull.
        /// </summary>
        /// <param name="filePath">Path to the file which will be modified</param>
        /// <param name="what">Occurences of this string will be replaced</param>
        /// <param name="replaceWith">Replaced by this string</param>
        private static bool ReplaceInFile(string filePath, string what, string replaceWith, Encoding encoding)
        {
            // A null encoding falls back to the system default code page for writing; reading
            // always goes through File.OpenText.
            if (encoding == null)
            {
                encoding = Encoding.Default;
            }
            // Any exception, including a missing file, makes the method return false instead of
            // throwing. The whole file is held in memory, the original is deleted, and the new
            // text is then written under the same name.
            try
            {
                //input
                StreamReader sReader = File.OpenText(filePath);
                string content = sReader.ReadToEnd();
                sReader.Close();
                //replace
                content = content.Replace(what, replaceWith);
                //output
                File.Delete(filePath);
                StreamWriter sWriter = new StreamWriter(filePath, false, encoding);
                sWriter.Write(content);
                sWriter.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        #region AppSettings

        /// <summary>
        /// Returns the license key which doesn't expire until the specified date.
        /// </summary>
        /// <param name="expirationDate">Key expiration date</param>
        /// <returns>Returns the license key which doesn't expire until the specified date.</returns>
        private static string GenerateTrialKey(DateTime expirationDate)
        {
            string key;
            SHA1CryptoServiceProvider cryptSHA1 = null;
            string plainText;

            key = "<TRIAL_KEY_SALT>";

            cryptSHA1 = new SHA1CryptoServiceProvider();
            // Months and days below 10 are zero-padded, e.g. month 3 and day 9 of a year Y give
            // "CU05-Y0309-"; the text always ends with a dash.
            plainText = "CU05-" + expirationDate.Year.ToString() + ( expirationDate.Month < 10 ? "0" + expirationDate.Month.ToString() : expirationDate.Month.ToString() ) + ( expirationDate.Day < 10 ? "0" + expirationDate.Day.ToString() : expirationDate.Day.ToString() ) + "-";

            // The hash input is plainText, another '-', then the fixed key string, all
            // ASCII-encoded. SHA-1's 20 bytes make 28 Base64 characters, of which the first 6 are
            // appended, giving "CU05-YYYYMMDD-" plus 6 characters.
            return plainText + Convert.ToBase64String(cryptSHA1.ComputeHash(Encoding.ASCII.GetBytes(plainText + "-" + key))).Substring(0, 6);
        }

        /// <summary>
        /// Set the appSetting's atrribute according to the key in the web.config
        /// </summary>
        /// <param name="filePath">The web.config file</param>
        /// <param name="key">The key which value must be changed</param>
        /// <param name="value">The new value</param>
        /// <param name="version"></param>
        /// <param name="appPoolMode"></param>
        /// <returns>true if the operation was successful</returns>
        private static bool SetAppSettings(string filePath, string key, string value, VersionEnum version, InstallerAppPoolEnum appPoolMode)
        {
            // A missing file returns false, and XML that cannot be parsed returns false before
            // anything is written.
            if (File.Exists(filePath))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external resources such as a DTD
                // referenced by the file.
                doc.XmlResolver = null;
                try
                {
                    doc.Load(filePath);
                }
                catch
                {
                    return false;
                }
                //start recursion in the root node
                FindElement(doc.DocumentElement, key, value);

                // The key change is saved first. The text edits below then reread and rewrite the
                // saved file.
                doc.Save(filePath);

                // CMS 6.0: Add VMForbiddenHandler and ErrorHandlerModule
                if (version == VersionEnum.VS2010 && IISHelper.IsIIS7 && appPoolMode == InstallerAppPoolEnum.Integrated)
                {
                    try
                    {
                        // Read web.config
                        string data = File.ReadAllText(filePath);

                        string toReplace = "</system.webServer>";
                        // Every closing system.webServer tag gets the validation element inserted
                        // just before it.
                        data = data.Replace(toReplace, "\t\t<validation validateIntegratedModeConfiguration=\"false\" />\r\n" + toReplace);

                        toReplace = "<add name=\"XHtmlModule\" type=\"CMS.CMSOutputFilter.OutputFilterModule, CMS.OutputFilter\" />";
                        int index = data.LastIndexOf(toReplace);
                        // Only the last XHtmlModule entry gets the error module added after it. If
                        // the entry is absent, LastIndexOf returns -1 and nothing is inserted.
                        if (index > 0)
                        {
                            // Add error module
                            data = data.Insert(index + toReplace.Length, "<add name=\"ErrorHandlerModule\" type=\"System.Web.Mobile.ErrorHandlerModule, System.Web.Mobile, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a\" preCondition=\"managedHandler\" />\r\n");
                        }

                        // Add version handlers in integrated mode
                        toReplace = "<add name=\"MetaWeblogAPI\" preCondition=\"integratedMode\" verb=\"*\" path=\"MetaWeblog.ashx\" type=\"CMS.MetaWeblogProvider.MetaWeblogAPI, CMS.MetaWeblogProvider\" />";
                        // Each occurrence of the MetaWeblogAPI handler line is kept and preceded
                        // by a removal of xoml-Integrated and a set of handler entries limited to
                        // the runtimeVersionv2.0 precondition.
                        data = data.Replace(toReplace, "\t<remove name=\"xoml-Integrated\" />\r\n"
                            + "\t<add name=\"*.vbhtml_*\" path=\"*.vbhtml\" verb=\"*\" type=\"System.Web.HttpForbiddenHandler\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.vbhtm_*\" path=\"*.vbhtm\" verb=\"*\" type=\"System.Web.HttpForbiddenHandler\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.cshtml_*\" path=\"*.cshtml\" verb=\"*\" type=\"System.Web.HttpForbiddenHandler\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.cshtm_*\" path=\"*.cshtm\" verb=\"*\" type=\"System.Web.HttpForbiddenHandler\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.xamlx_*\" path=\"*.xamlx\" verb=\"*\" type=\"System.Xaml.Hosting.XamlHttpHandlerFactory, System.Xaml.Hosting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.xoml_*\" path=\"*.xoml\" verb=\"*\" type=\"System.ServiceModel.Activation.HttpHandler, System.ServiceModel.Activation, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.svc_*\" path=\"*.svc\" verb=\"*\" type=\"System.ServiceModel.Activation.HttpHandler, System.ServiceModel.Activation, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.soap_*\" path=\"*.soap\" verb=\"*\" type=\"System.Runtime.Remoting.Channels.Http.HttpRemotingHandlerFactory, System.Runtime.Remoting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.rem_*\" path=\"*.rem\" verb=\"*\" type=\"System.Runtime.Remoting.Channels.Http.HttpRemotingHandlerFactory, System.Runtime.Remoting, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*.asmx_*\" path=\"*.asmx\" verb=\"*\" type=\"System.Web.Script.Services.ScriptHandlerFactory, System.Web.Extensions, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"ScriptResource.axd_GET,HEAD\" path=\"ScriptResource.axd\" verb=\"GET,HEAD\" type=\"System.Web.Handlers.ScriptResourceHandler, System.Web.Extensions, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"*_AppService.axd_*\" path=\"*_AppService.axd\" verb=\"*\" type=\"System.Web.Script.Services.ScriptHandlerFactory, System.Web.Extensions, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t<add name=\"eurl.axd_*\" path=\"eurl.axd\" verb=\"*\" type=\"System.Web.HttpNotFoundHandler\" preCondition=\"integratedMode,runtimeVersionv2.0\" />\r\n"
                            + "\t" + toReplace);

                        // Write web.config
                        File.WriteAllText(filePath, data);
                    }
                    catch (Exception ex)
                    {
                        // Failures in these text edits are only written to the console. The method
                        // still returns true because the appSettings change was already saved.
                        Console.WriteLine(ex.Message);
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Modified attribute <i>value</i> in appSettings with attribute <i>key</i>
        /// </summary>
        /// <param name="actualNode">Tree node of the xml document</param>
        /// <param name="key">Key in the appsetting sectiopn in xml document</param>
        /// <param name="value">New value of attribute value</param>
        private static void FindElement(XmlNode actualNode, string key, string value)
        {
            // Depth-first search. Once an appSettings element is reached its children are scanned
            // and the search goes no deeper below it, but sibling branches are still searched, so
            // every appSettings section in the file is updated.
            if (actualNode.Name == "appSettings")
            {
                foreach (XmlNode appSetNode in actualNode.ChildNodes)
                {
                    // Every child whose key attribute equals key gets its value attribute
                    // replaced. Comment nodes are skipped since they have no attribute collection.
                    if ((appSetNode.NodeType != XmlNodeType.Comment) && (appSetNode.Attributes["key"] != null) && (appSetNode.Attributes["key"].Value == key))
                    {
                        XmlAttribute val = appSetNode.Attributes["value"];
                        val.Value = value;
                    }
                }
                return;
            }
            foreach (XmlNode child in actualNode.ChildNodes)
            {
                FindElement(child, key, value);
            }
        }

        #endregion


        /// <summary>
        /// Wait for the exit of given process. 
        /// </summary>
        /// <param name="proc">Specified process</param>
        private void WaitForProcess(Process proc)
        {
            // Waits in at most 40 steps of 250 ms, about 10 seconds, and writes a dot for each
            // step while the process runs. After that it returns even if the process is still
            // running, so callers go on to read output or log completion regardless.
            for (int i = 40; i > 0; i--)
            {
                if (!proc.HasExited)
                {
                    this.ProgressLog.LogActivityIndicator(".");
                    proc.WaitForExit(250);
                }
            }
            return;
        }

        #endregion
    }
}
