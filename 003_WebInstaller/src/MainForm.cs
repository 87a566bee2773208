/*
 * Runs the installer wizard: a fixed set of step controls shares one Installer, and Next checks
 * the current step, pushes it on a history stack and shows the step GetNextStep picks from the
 * choices made so far. Back pops that stack. When the copy step appears, the installation is
 * started through a posted call so the step is drawn first. While it runs, Cancel and closing the
 * window ask the installer to cancel instead of closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Wizard window: a header with the current step's label and description, the step, and the
    /// Back, Next and Cancel buttons.
    /// </summary>
    public partial class MainForm : Form
    {
        #region "Private variables"

        /// <summary>
        /// One Installer for all steps; ShowStep hands it to each step, so choices made on one step
        /// are seen by later steps and by GetNextStep.
        /// </summary>
        private Installer mInstaller = new Installer();
        private StepIntro stepIntro = new StepIntro();
        private StepLocation stepLocation = new StepLocation();
        private StepVersion stepVersion = new StepVersion();
        private StepSelectComponents stepSelectComponents = new StepSelectComponents();
        private StepIIS stepIIS = new StepIIS();
        /// <summary>
        /// The three folder steps share one control type and differ only by the name passed in.
        /// </summary>
        private StepFolder stepStudio = new StepFolder("StepStudio");
        private StepFolder stepRemote = new StepFolder("StepRemote");
        private StepFolder stepModifyFolder = new StepFolder("StepModifyFolder");
        private StepFTPLogon stepFTPLogon = new StepFTPLogon();
        private StepCopyFiles stepCopyFiles = new StepCopyFiles();
        private StepFinish stepFinish = new StepFinish();

        /// <summary>
        /// Steps passed, for Back.
        /// </summary>
        private Stack<AbstractStep> mHistory = new Stack<AbstractStep>();
        private AbstractStep mCurrentStep;
        /// <summary>
        /// True only while CopyFiles is inside Run; the Cancel and closing handlers read it to
        /// cancel instead of closing.
        /// </summary>
        private bool mCopying;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor; the installer reads the package from the current directory.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            Text = ResHelper.GetString("Main.WindowCaption");
            btnBack.Text = ResHelper.GetString("Main.btnBack");
            btnCancel.Text = ResHelper.GetString("Main.btnCancel");
            ShowStep(stepIntro);
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Returns the step that follows the given one for the choices made so far.
        /// </summary>
        private AbstractStep GetNextStep(AbstractStep step)
        {
            // Example: when modifying, the path is Intro, Location, Version, ModifyFolder,
            // SelectComponents, CopyFiles, Finish. Otherwise SelectComponents leads to the
            // target's step, e.g. FTP to FTPLogon, and that step falls through to CopyFiles.
            bool modify = mInstaller.ModifyCurrentInstallation;
            if (step == stepIntro)
            {
                return stepLocation;
            }
            if (step == stepLocation)
            {
                return stepVersion;
            }
            if ((step == stepVersion) && modify)
            {
                return stepModifyFolder;
            }
            if ((step == stepVersion) || (step == stepModifyFolder))
            {
                return stepSelectComponents;
            }
            if ((step == stepSelectComponents) && !modify)
            {
                switch (mInstaller.Target)
                {
                    case TargetLocationEnum.VS2005:
                        return stepStudio;
                    case TargetLocationEnum.Remote:
                        return stepRemote;
                    case TargetLocationEnum.FTP:
                        return stepFTPLogon;
                    default:
                        return stepIIS;
                }
            }
            // Every step not matched above leads to the copy step, and the copy step leads to the
            // finish step.
            return (step == stepCopyFiles) ? stepFinish : stepCopyFiles;
        }


        /// <summary>
        /// Puts the step in the window.
        /// </summary>
        private void ShowStep(AbstractStep step)
        {
            mCurrentStep = step;
            step.Installer = mInstaller;
            step.Dock = DockStyle.Fill;
            // Clearing first keeps a single step in the panel. The step controls are fields, so
            // their entered values remain when the user goes Back.
            pnlStep.Controls.Clear();
            pnlStep.Controls.Add(step);
            step.ShowStep();
            lblStepLabel.Text = step.StepLabel;
            lblStepDescription.Text = step.StepDescription;
            lblError.Text = "";
            // An empty history (the intro step) disables Back, so Pop is never called on an empty
            // stack. Back is also off on the copy and finish steps, so the wizard cannot return
            // past the installation.
            btnBack.Enabled = (mHistory.Count > 0) && (step != stepCopyFiles) && (step != stepFinish);
            // Next stays disabled on the copy step until CopyFiles enables it after Run returns.
            btnNext.Enabled = (step != stepCopyFiles);
            btnNext.Text = ResHelper.GetString((step == stepFinish) ? "Main.Finish" : "Main.btnNext");
            btnCancel.Enabled = (step != stepFinish);
        }


        /// <summary>
        /// Runs the installation on the copy step; Next then leads to the result.
        /// </summary>
        private void CopyFiles()
        {
            mCopying = true;
            // Run also returns false when the installation threw, and the finish step receives
            // that result.
            stepFinish.Succeeded = stepCopyFiles.Run(this);
            mCopying = false;
            btnNext.Enabled = true;
        }

        #endregion


        #region "Event handlers"

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (mCurrentStep == stepFinish)
            {
                Close();
                return;
            }
            // A null result means the step is valid. A message is shown in the error label, and
            // the step is neither pushed nor left.
            string error = mCurrentStep.CheckStep();
            if (error != null)
            {
                lblError.Text = error;
                return;
            }
            // The push must come before ShowStep, because ShowStep reads the history count to
            // enable Back.
            mHistory.Push(mCurrentStep);
            ShowStep(GetNextStep(mCurrentStep));
            if (mCurrentStep == stepCopyFiles)
            {
                // Started after the click, so the copy step is shown first
                BeginInvoke(new MethodInvoker(CopyFiles));
            }
        }


        private void btnBack_Click(object sender, EventArgs e)
        {
            ShowStep(mHistory.Pop());
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            // During copying this click is handled while the installation is still running,
            // because the progress log pumps messages with DoEvents.
            if (mCopying)
            {
                mInstaller.Cancel();
            }
            else
            {
                Close();
            }
        }


        /// <summary>
        /// Asks before closing an unfinished wizard; while copying, the copy is cancelled instead.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mCopying)
            {
                mInstaller.Cancel();
                // The window stays open while copying; the installer is only asked to cancel.
                e.Cancel = true;
            }
            else if ((mCurrentStep != stepFinish) && (MessageBox.Show(this, ResHelper.GetString("Main.ConfirmClose"), ResHelper.GetString("Main.ConfirmClose.Caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
            {
                // The finish step gets no confirmation, so its Next, which calls Close, ends the
                // program directly.
                e.Cancel = true;
            }
        }

        #endregion
    }
}
