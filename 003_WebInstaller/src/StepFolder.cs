using System;
using System.IO;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Folder step: the target folder for Visual Studio (texts "StepStudio.*") or for a remote
    /// server ("StepRemote.*"), or the folder of the installation to modify ("StepModifyFolder.*").
    /// </summary>
    public partial class StepFolder : AbstractStep
    {
        #region "Private variables"

        /// <summary>
        /// Prefix of the step's resource keys.
        /// </summary>
        private string mPrefix;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="prefix">Prefix of the step's resource keys: StepStudio, StepRemote or StepModifyFolder</param>
        public StepFolder(string prefix)
        {
            mPrefix = prefix;
            InitializeComponent();
            lblInfo.Text = ResHelper.GetString(prefix + ".lblInfo");
            lblFolder.Text = ResHelper.GetString(prefix + ".lblFolder");
            btnBrowse.Text = ResHelper.GetString(prefix + ".btnBrowse");
        }

        #endregion


        #region "Public properties"

        /// <summary>
        /// Step label
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return GetVersionText("Label");
            }
        }


        /// <summary>
        /// Step description
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return GetVersionText("Description");
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Checks the folder and sets it as the installer's target directory.
        /// </summary>
        public override string CheckStep()
        {
            string folder = txtFolder.Text.Trim();
            string error = (mPrefix == "StepModifyFolder") ? CheckInstallationFolder(folder) : CheckTargetFolder(mPrefix, folder);
            if (error == null)
            {
                Installer.TargetDirectory = folder;
            }
            return error;
        }


        /// <summary>
        /// Checks the folder of an installation to modify: given, existing and of this version.
        /// </summary>
        /// <returns>Null if the folder holds an installation of this version, else the error</returns>
        public static string CheckInstallationFolder(string folder)
        {
            if (folder == "")
            {
                return ResHelper.GetString("StepModifyFolder.EmptyDirectory");
            }
            if (!Directory.Exists(folder))
            {
                return ResHelper.GetString("StepModifyFolder.DirectoryNotExist");
            }
            if (!InstallerHelper.CheckVersion(folder))
            {
                return ResHelper.GetString("StepModifyFolder.NotKenticoOrWrongVersion");
            }
            return null;
        }


        /// <summary>
        /// Checks a target folder: creates a missing one and confirms a non-empty one.
        /// </summary>
        /// <param name="prefix">Prefix of the step's resource keys</param>
        /// <param name="folder">Target folder</param>
        /// <returns>Null if the folder can be used, "" if the user declined, else the error</returns>
        public static string CheckTargetFolder(string prefix, string folder)
        {
            if (folder == "")
            {
                return ResHelper.GetString(prefix + ".ErrorMissingFolder") ?? ResHelper.GetString("StepStudio.ErrorMissingFolder");
            }
            try
            {
                if (!Directory.Exists(folder))
                {
                    if (!Confirm(prefix + ".CreateDirectory"))
                    {
                        return "";
                    }
                    Directory.CreateDirectory(folder);
                }
                else if ((Directory.GetFileSystemEntries(folder).Length > 0) && !Confirm(prefix + ".OverwriteDirectory"))
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return ResHelper.GetString("StepIIS.ErrorCreateDirectory") + " " + ex.Message;
            }
            return null;
        }


        /// <summary>
        /// Lets the user browse for a folder and puts it in the text box.
        /// </summary>
        /// <param name="textBox">Text box of the folder</param>
        /// <param name="key">Resource key of the dialog's description</param>
        public static void BrowseFolder(TextBox textBox, string key)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = ResHelper.GetString(key);
                dialog.SelectedPath = textBox.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    textBox.Text = dialog.SelectedPath;
                }
            }
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Returns the step's text for the chosen version (e.g. StepStudio.Label2008), or the
        /// common one.
        /// </summary>
        private string GetVersionText(string name)
        {
            string version = (Installer.Version == VersionEnum.VS2005) ? "" : Installer.Version.ToString().Substring(2);
            return ResHelper.GetString(mPrefix + "." + name + version) ?? ResHelper.GetString(mPrefix + "." + name);
        }

        #endregion


        #region "Event handlers"

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            BrowseFolder(txtFolder, mPrefix + ".FolderBrowseDescription");
        }

        #endregion
    }
}
