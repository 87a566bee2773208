using System;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Components to install; when modifying, the installed ones are shown selected and bold, and
    /// the files of the kept ones are overwritten or not.
    /// </summary>
    public partial class StepSelectComponents : AbstractStep
    {
        #region "Private variables"

        /// <summary>
        /// Components installed in the folder being modified.
        /// </summary>
        private string mInstalled;

        /// <summary>
        /// Folder whose installation the tree shows ("" for a new installation).
        /// </summary>
        private string mTreeFolder;

        #endregion


        #region "Constructors"

        public StepSelectComponents()
        {
            InitializeComponent();
            lblInfo.Text = ResHelper.GetString("StepSelectComponents.SelectComponents");
            radOverwrite.Text = ResHelper.GetString("StepModify.Overwrite");
            radDoNotOverwrite.Text = ResHelper.GetString("StepModify.DoNotOvervritePrevious");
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
                return ResHelper.GetString(Prefix + ".Label");
            }
        }


        /// <summary>
        /// Prefix of the texts: StepModify when modifying an installation.
        /// </summary>
        private string Prefix
        {
            get
            {
                return Installer.ModifyCurrentInstallation ? "StepModify" : "StepSelectComponents";
            }
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Fills the tree from the package, or from the installation being modified.
        /// </summary>
        public override void ShowStep()
        {
            bool modify = Installer.ModifyCurrentInstallation;
            string folder = modify ? Installer.TargetDirectory : "";
            btnSelectAll.Text = ResHelper.GetString(Prefix + ".SelectAll");
            btnDeselectAll.Text = ResHelper.GetString(Prefix + ".DeselectAll");
            radOverwrite.Visible = modify;
            radDoNotOverwrite.Visible = modify;
            if (folder != mTreeFolder)
            {
                mTreeFolder = folder;
                treeComponents.InstallerHelper = Installer.InstallerHelper;
                if (modify)
                {
                    mInstalled = Installer.InstallerHelper.GetInstalledComponents(folder);
                    treeComponents.DeselectComponents(treeComponents.GetAllComponents(), "", null);
                    treeComponents.SelectComponents(mInstalled, "", true);
                }
            }
        }


        /// <summary>
        /// Sets the selection on the installer: the components to install, or when modifying, the
        /// components to install, to remove and to keep.
        /// </summary>
        public override string CheckStep()
        {
            string selected = treeComponents.GetSelectedComponents();
            if (Installer.ModifyCurrentInstallation)
            {
                if (radOverwrite.Checked && !Confirm("StepModify.OverwriteConfirmation"))
                {
                    return "";
                }
                string remain = null;
                string install = null;
                string remove = null;
                InstallerHelper.GetItemsToInstallAndRemove(mInstalled, selected, ref remain, ref install, ref remove);
                Installer.ComponentsDoNotTouch = remain;
                Installer.ComponentsToInstall = install;
                Installer.ComponentsToRemove = remove;
                Installer.DoNotOverwriteInstallation = radDoNotOverwrite.Checked;
            }
            else
            {
                Installer.Components = selected;
                Installer.AllComponents = treeComponents.GetAllComponents();
            }
            return null;
        }

        #endregion


        #region "Event handlers"

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            treeComponents.SelectComponents(treeComponents.GetAllComponents(), "", null);
        }


        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            treeComponents.DeselectComponents(treeComponents.GetAllComponents(), "", null);
        }

        #endregion
    }
}
