/*
 * Runs the import as a wizard of eleven pages. One instance of each step control is created up
 * front, and a single import engine object is handed to every step, so all steps read and write
 * the same import state. The integer step counter picks the page shown in the body panel. Back and
 * Next change the counter and call MakeChange with the previous page, which validates the page
 * being left only when moving forward by one. When validation fails, MakeChange decrements the
 * counter so it keeps matching the page on screen. The finish page's restart event swaps in a new
 * engine, resets the steps and returns to site selection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using CMS.SettingsProvider;

namespace SQLImport
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private Step1Intro mStepIntro = new Step1Intro();
		private Step2SelectWebSite mStepWebSite = new Step2SelectWebSite();
		private Step3SelectCulture mStepCulture = new Step3SelectCulture();
		private Step4SqlQuery mStepQuery = new Step4SqlQuery();
		private Step5SelectTargetType mStepDocumentType = new Step5SelectTargetType();
		private Step6MapFields mStepMapFields = new Step6MapFields();
		private step6aNodeName mStepNodeName = new step6aNodeName();
		private Step7TargetAliasPath mStepTargetAlias = new Step7TargetAliasPath();
		private Step8Summary mStepSummary = new Step8Summary();
		private Step9ImportingData mStepImport = new Step9ImportingData();
		private Step10Finish mStepFinish = new Step10Finish();

		/// <summary>
		/// Current page, from 1 (intro) to 11 (finish); MakeChange also adjusts it directly when a
		/// move is refused or the import ends.
		/// </summary>
		private int step = 1;

		/// <summary>
		/// Every step holds a reference to this same instance, so replacing it means reassigning it
		/// to all eleven steps, as both MainForm_Load and mStepFinish_RestartWizard do.
		/// </summary>
		protected ImportEngine import;

		#region Konstruktor, destruktor
		public MainForm()
		{
			InitializeComponent();
		}
		#endregion

		#region Pomocne metody a funkcie

		/// <summary>
		/// Returns false when either the source or the CMS connection string is missing or empty;
		/// the null test runs first because calling ToString on a missing entry would throw.
		/// </summary>
		private bool CorrectConnectionStrings()
		{
			if ((SettingsHelper.ConnectionStrings["SourceConnectionString"] == null) ||
				(SettingsHelper.ConnectionStrings["CMSConnectionString"] == null))
			{
				return false;
			}

			if ((SettingsHelper.ConnectionStrings["SourceConnectionString"].ToString() == "") ||
				(SettingsHelper.ConnectionStrings["CMSConnectionString"].ToString() == ""))
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Eventy

		/// <summary>
		/// The engine is created and assigned to every step before MakeChange shows the first page,
		/// and the restart handler is attached here so the finish page's event has a subscriber.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			mStepFinish.RestartWizard +=new Step10Finish.RestartWizardEventHandler(mStepFinish_RestartWizard);
			btnBack.Text = ResMan.GetString("Back");
			btnNext.Text = ResMan.GetString("Next");
			btnCancel.Text = ResMan.GetString("Cancel");

			// Instances engine and pass to all step
			import = new ImportEngine();
			mStepIntro.Importer = import;
			mStepWebSite.Importer = import;
			mStepCulture.Importer = import;
			mStepQuery.Importer = import;
			mStepDocumentType.Importer = import;
			mStepMapFields.Importer = import;
			mStepTargetAlias.Importer = import;
			mStepSummary.Importer = import;
			mStepImport.Importer = import;
			mStepFinish.Importer = import;
			mStepNodeName.Importer = import;
			
			// show first step
			MakeChange(this.step, 0);
		}


		/// <summary>
		/// Handles the finish page's restart: a fresh engine replaces the old one in every step,
		/// and seven steps clear their own cached selections so the next run starts empty.
		/// </summary>
		private void mStepFinish_RestartWizard()
		{
			import = new ImportEngine();
			mStepIntro.Importer = import;
			mStepWebSite.Importer = import;
			mStepCulture.Importer = import;
			mStepQuery.Importer = import;
			mStepDocumentType.Importer = import;
			mStepMapFields.Importer = import;
			mStepTargetAlias.Importer = import;
			mStepSummary.Importer = import;
			mStepImport.Importer = import;
			mStepFinish.Importer = import;
			mStepNodeName.Importer = import;

			mStepWebSite.Restart();
			mStepCulture.Restart();
			mStepQuery.Restart();
			mStepDocumentType.Restart();
			mStepMapFields.Restart();
			mStepTargetAlias.Restart();
			mStepNodeName.Restart();
			
			// Skips the intro page; case 10 hid both buttons and case 9 set Next to Finish, so
			// both are undone here before page 2 is shown.
			this.step = 2;
			btnBack.Visible = true;
			btnNext.Visible = true;

			btnNext.Text = ResMan.GetString("Next");

			MakeChange(this.step, 10);
		}

		#endregion

		#region Funkcie na navigovanie v kroku

		void btnBack_Click(object sender, System.EventArgs e)
		{
			// cannot go to step 0

			int from = this.step;

			// Stops the counter from going below 1; pressing Back on the intro page does nothing.
			if (this.step > 1)
			{
				// decrement step counter
				this.step--;
				// update display
				MakeChange(this.step, from);
			}
		}

		/// <summary>
		/// step is the target page and from is the page being left. A page's validation runs only
		/// when from is exactly step - 1, so Back moves and calls with from = 10 skip it. For
		/// example, Next on page 5 calls MakeChange(6, 5); if mStepDocumentType.IsValid() returns
		/// false, the counter drops back to 5 and the break leaves page 5 on screen unchanged.
		/// </summary>
		private void MakeChange(int step, int from)
		{
			switch (step)
			{
				case 1:
					btnBack.Enabled = false;
					pnlBody.Controls.Clear();
					lblDescription.Text = "";
					lblStepName.Text = ResMan.GetString("StepName_Intro");
					pnlBody.Controls.Add(mStepIntro);

					break;
				// If the connection strings are missing or loading the sites throws, the counter
				// returns to 1 and the intro page is drawn again by a recursive call.
				case 2:
					// check connection strings in config file

					if (CorrectConnectionStrings())
					{
						try
						{
							// SetSites runs before the panel is cleared, so if it throws, the
							// current page is still displayed while the error message is shown.
							mStepWebSite.SetSites();

							pnlBody.Controls.Clear();
							lblStepName.Text = ResMan.GetString("StepName_Site");
							lblDescription.Text = ResMan.GetString("Description_Site");
							pnlBody.Controls.Add(mStepWebSite);
							btnBack.Enabled = true;
						}
						catch (Exception exc)
						{
							this.step--;
							MessageBox.Show(ResMan.GetString("Error_Connection") + "\r\n" + exc.Message,
								ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
							
							MakeChange(this.step, 1);
						}
					}
					else
					{
						this.step--;
						MessageBox.Show(ResMan.GetString("Error_EmptyConnection"),
							ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);

						MakeChange(this.step, 1);
					}

					break;
				case 3:
					if (from == 2)
					{
						// if coming from step2, check selected website

						if (!mStepWebSite.IsValid())
						{
							// stop - do not go
							this.step--;
							break;
						}

						// The culture list is rebuilt only when arriving from page 2, so coming
						// back from page 4 with Back keeps the current choice.
						mStepCulture.SetCodes();
					}

					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_Culture");
					lblDescription.Text = ResMan.GetString("Description_Culture");
					pnlBody.Controls.Add(mStepCulture);

					break;
				case 4:
					if (from == 3)
					{
						// if coming from last step, check selected culture
						if (!mStepCulture.IsValid())
						{
							// stop - do not go
							this.step--;
							break;
						}
					}

					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_Query");
					lblDescription.Text = ResMan.GetString("Description_Query");
					pnlBody.Controls.Add(mStepQuery);

					break;
				case 5:
					if (from == 4)
					{
						// if coming from last step, check the query
						if (!mStepQuery.IsValid())
						{
							// stop - do not go
							this.step--;
							break;
						}
					}

					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_DocumentType");
					lblDescription.Text = ResMan.GetString("Description_DocumentType");
					pnlBody.Controls.Add(mStepDocumentType);

					break;
				case 6:
					if (from == 5)
					{
						// if coming from last step, check selected document type
						if (!mStepDocumentType.IsValid())
						{
							// stop - do not go
							this.step--;
							break;
						}
					}

					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_MapFields");
					lblDescription.Text = ResMan.GetString("Description_MapFields");
					// Rebuilds the mapping grid only when the query columns or document type have
					// changed, so the user's mapping survives Back and Next.
					mStepMapFields.CheckChanges();
					pnlBody.Controls.Add(mStepMapFields);

					break;
				case 7:
					if (from == 6)
					{
						// if coming from last step, check the field mapping
						if (!mStepMapFields.IsValid())
						{
							// stop - do not go
							this.step--;
							break;
						}
					}

					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_NodeName");
					lblDescription.Text = ResMan.GetString("Description_NodeName");
					// Called every time page 7 is entered, whether arriving with Next or with
					// Back.
					mStepNodeName.CustomLoad();
					pnlBody.Controls.Add(mStepNodeName);

					break;
				case 8:
					if (from == 7)
					{
						// if coming from step7, check the node name
						if (!mStepNodeName.IsValid())
						{
							// stop - do not go
							this.step--;
							break;
						}
					}

					// Restores the Next caption, because the summary page sets it to Finish and
					// Back from there lands here.
					btnNext.Text = ResMan.GetString("Next");
					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_Path");
					lblDescription.Text = ResMan.GetString("Description_Path");
					pnlBody.Controls.Add(mStepTargetAlias);

					break;
				case 9:
					if (from == 8)
					{
						// if coming from last step, check the target path
						if (!mStepTargetAlias.IsValid())
						{
							// stop - do not go
							this.step--;
							break;
						}
					}

					// The summary is rebuilt on each entry. Next reads Finish because the next
					// click moves to page 10, which starts the import.
					mStepSummary.ShowSummary();
					btnNext.Visible = true;
					btnBack.Visible = true;
					btnNext.Text = ResMan.GetString("Finish");
					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_Summary");
					lblDescription.Text = ResMan.GetString("Description_Summary");
					pnlBody.Controls.Add(mStepSummary);

					break;
				// The import runs synchronously after its page is shown, with both buttons hidden.
				// On success the counter moves to 11 (finish); on failure it drops to 9, whose
				// branch shows the buttons again. from is 10, so page 9's validation is skipped.
				case 10:
					btnNext.Visible = false;
					btnBack.Visible = false;
					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_Importing");
					lblDescription.Text = ResMan.GetString("Description_Importing");

					pnlBody.Controls.Add(mStepImport);
					if (mStepImport.Import())
					{
						this.step++;
						MakeChange(this.step, 10);
					}
					else
					{
						this.step--;
						MakeChange(this.step, 10);
					}

					break;
				case 11:
					pnlBody.Controls.Clear();
					lblStepName.Text = ResMan.GetString("StepName_Finish");
					lblDescription.Text = ResMan.GetString("Description_Finish");
					pnlBody.Controls.Add(mStepFinish);

					break;
				// Reached for any counter value outside 1 to 11.
				default:
					MessageBox.Show(ResMan.GetString("InternalError"));
					break;
			}


		}

		/// <summary>
		/// The counter never goes past 11; Next is also hidden from the import page onward.
		/// </summary>
		void btnNext_Click(object sender, System.EventArgs e)
		{
			int from = this.step;
			// move if not in last step
			if (this.step < 11)
			{
				// increment step counter
				this.step++;
				// update display
				MakeChange(this.step, from);
			}
		}
		#endregion



		void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Spustenie programu
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}
		#endregion
	}
}
