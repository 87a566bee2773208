/*
 * Exercises the import wizard end to end by clicking Next and checking three things: the message
 * each click raises, the page title it lands on and the rows written to the CMS database. The
 * constructor first deletes the rows earlier imports left, then gives each test a fresh MainForm,
 * so tests don't see each other's documents. GoToSummary fills the pages in their order. Next
 * clicks while a timer closes any dialog the click opens and hands back its text. Cms runs SQL
 * against the CMS database through the configured connection string.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SQLImport.Tests
{
	/// <summary>
	/// Drives MainForm through its pages as a user does (under Xvfb), against the SQL Server stand-in
	/// with the CMS and sample source databases, and reads the CMS database afterwards.
	/// </summary>
	public class ImportWizardTests : IDisposable
	{
		/// <summary>
		/// The four selected columns match the four keys of ProductMapping; a target ending in "*"
		/// is stripped by GoToSummary and ticks that row's file cell.
		/// </summary>
		private const string ProductQuery = "SELECT name, price, description, imagefile FROM products";

		private static readonly Dictionary<string, string> ProductMapping = new Dictionary<string, string>
		{
			{ "name", "productname" }, { "price", "productprice" }, { "description", "productdescription" }, { "imagefile", "productimage*" }
		};

		private MainForm form;

		public ImportWizardTests()
		{
			// Removes the documents of earlier imports; the seed has nodes and documents 1 and 2.
			Cms("DELETE FROM cms_attachment; DELETE FROM cms_searchtask; DELETE FROM demo_product; " +
				"DELETE FROM cms_document WHERE documentid > 2; DELETE FROM cms_tree WHERE nodeid > 2");
			// Showing the form makes its buttons visible, which PerformClick in Next needs before
			// it raises Click.
			form = new MainForm();
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		[Fact]
		public void ImportsEachRowAsADocumentWithItsAttachment()
		{
			GoToSummary(ProductQuery, ProductMapping);
			// On the summary page Next runs the import, and "" means no dialog came up.
			Assert.Equal("", Next());
			Assert.Equal(ResMan.GetString("StepName_Finish"), StepName);
			Assert.Equal(ResMan.GetString("Description_Finish"), Find<Label>("lblDescription").Text);

			// The LEFT JOIN keeps a document even when no attachment matches the guid in
			// productimage; ordering by price puts Chair at index 1 of the three rows.
			DataTable docs = Cms("SELECT t.nodealiaspath, d.documentname, d.documentculture, p.productprice, p.productdescription, " +
				"a.attachmentname, a.attachmentmimetype, a.attachmentsize, a.attachmentbinary FROM cms_tree t " +
				"JOIN cms_document d ON d.documentnodeid = t.nodeid JOIN demo_product p ON p.productid = d.documentforeignkeyvalue " +
				"LEFT JOIN cms_attachment a ON a.attachmentguid = p.productimage AND a.attachmentdocumentid = d.documentid " +
				"WHERE t.nodeparentid = 2 ORDER BY p.productprice");
			Assert.Equal(3, docs.Rows.Count);
			DataRow chair = docs.Rows[1];
			Assert.Equal("/Products/Chair", chair["nodealiaspath"]);
			Assert.Equal("Chair", chair["documentname"]);
			Assert.Equal("en-US", chair["documentculture"]);
			Assert.Equal(49.90m, chair["productprice"]);
			Assert.Equal("A wooden chair with a red seat.", chair["productdescription"]);
			Assert.Equal("chair.png", chair["attachmentname"]);
			// The tests' host runs from the SDK's folder, so mimetypes.txt isn't beside it.
			Assert.Equal(new ImportEngine().GetMimeType(".png"), chair["attachmentmimetype"]);
			// The path climbs from the test output folder to the repository, so size and bytes are
			// compared with the file the import read.
			byte[] image = File.ReadAllBytes("../../../../../stubs/SqlServer/files/chair.png");
			Assert.Equal(image.Length, chair["attachmentsize"]);
			Assert.Equal(image, chair["attachmentbinary"]);
			Assert.Equal("table.jpg", docs.Rows[2]["attachmentname"]);
			// The count of 3 means one search task for each imported document.
			Assert.Equal(3, Cms("SELECT * FROM cms_searchtask").Rows.Count);
		}

		[Fact]
		public void NewImportRestartsAtSiteSelectionWithThePagesCleared()
		{
			GoToSummary(ProductQuery, ProductMapping);
			Next();
			// On the finish page this button starts a new import instead of closing.
			Find<Button>("btnFinish").PerformClick();

			Assert.Equal(ResMan.GetString("StepName_Site"), StepName);
			Assert.True(Find<Button>("btnNext").Visible);
			// Two silent clicks pass the site and culture pages, so the query page comes up again.
			Assert.Equal("", Next());
			Assert.Equal("", Next());
			Assert.Equal("", Find<TextBox>("txtQuery").Text);
			// The empty-query error shows that the text box was cleared, and the next assert shows
			// the engine's query was cleared too.
			Assert.Equal(ResMan.GetString("Error_EmptyQuery"), Next());
			Assert.Equal("", Field<ImportEngine>(form, "import").Query);
		}

		[Fact]
		public void MissingConnectionStringsKeepTheIntroPage()
		{
			// Mono lets a program change its loaded connection strings.
			ConnectionStringSettings source = ConfigurationManager.ConnectionStrings["SourceConnectionString"];
			string connectionString = source.ConnectionString;
			try
			{
				source.ConnectionString = "";

				Assert.Equal(ResMan.GetString("Error_EmptyConnection"), Next());
				Assert.Equal(ResMan.GetString("StepName_Intro"), StepName);
			}
			finally
			{
				source.ConnectionString = connectionString;
			}
		}

		[Fact]
		public void QueryMustBeGivenValidAndReturnRows()
		{
			// Three clicks pass the intro, site and culture pages and stop on the query page with
			// an empty query.
			Next();
			Next();
			Next();
			Assert.Equal(ResMan.GetString("Error_EmptyQuery"), Next());

			Find<TextBox>("txtQuery").Text = "SELECT nothing FROM nowhere";
			string message = Next();
			// The message begins with the resource text and carries the server's error, which
			// names the missing table.
			Assert.StartsWith(ResMan.GetString("Error_InvalidQuery"), message);
			Assert.Contains("nowhere", message);

			Find<TextBox>("txtQuery").Text = "SELECT name FROM products WHERE price < 0";
			// A valid query that returns no rows keeps the wizard on the query page.
			Assert.Equal(ResMan.GetString("Error_EmptyResult"), Next());
			Assert.Equal(ResMan.GetString("StepName_Query"), StepName);
		}

		[Fact]
		public void MappingNeedsATargetForEachSelectedColumn()
		{
			// An empty target makes GoToSummary stop on the mapping page, so this Next is the one
			// that validates the mapping.
			GoToSummary(ProductQuery, new Dictionary<string, string> { { "name", "" } });
			Assert.StartsWith(ResMan.GetString("Error_MapingFormat"), Next());

			DataGridView grid = Find<DataGridView>("dataGridView1");
			// Unticking the only selected row leaves no column to import.
			grid.Rows[0].Cells[0].Value = false;
			Assert.Equal(ResMan.GetString("Error_MapEmpty"), Next());
			Assert.Equal(ResMan.GetString("StepName_MapFields"), StepName);
		}

		[Fact]
		public void MappingIsBuiltWithoutATargetPrimaryKey()
		{
			// The mapping page is built on its own, without the form, and with a null primary key
			// target.
			ImportEngine import = new ImportEngine { DocumentType = "demo.product", SourceColumns = new[] { "name" }, PrimaryKeyTarget = null };
			using (Step6MapFields step = new Step6MapFields { Importer = import })
			{
				// CheckChanges fills the grid from the importer: the source column goes in cell 1
				// and the type's columns become the combo's items.
				step.CheckChanges();

				DataGridView grid = (DataGridView)step.Controls.Find("dataGridView1", true)[0];
				Assert.Equal("name", grid.Rows[0].Cells[1].Value);
				Assert.Contains("productname", ((DataGridViewComboBoxColumn)grid.Columns["Grid_Target"]).Items.Cast<object>());
			}
		}

		[Fact]
		public void FailingRowRollsBackTheWholeImportAndShowsItsMessage()
		{
			// The CASE gives the Table row the text 'no price' as its price, so that row fails.
			// The asserts then show that the rows imported before it were rolled back as well.
			GoToSummary("SELECT name, CASE WHEN name = 'Table' THEN 'no price' ELSE CAST(price AS varchar(20)) END AS price, imagefile FROM products",
				new Dictionary<string, string> { { "name", "productname" }, { "price", "productprice" }, { "imagefile", "productimage*" } });

			string message = Next();
			Assert.StartsWith(ResMan.GetString("Error_ImportFailed"), message);
			Assert.Contains("no price", message);
			Assert.Equal(ResMan.GetString("StepName_Summary"), StepName);
			Assert.Equal(0, Cms("SELECT * FROM cms_tree WHERE nodeparentid = 2").Rows.Count);
			Assert.Equal(0, Cms("SELECT * FROM demo_product").Rows.Count + Cms("SELECT * FROM cms_attachment").Rows.Count);
		}

		#region Helpers

		private string StepName
		{
			get
			{
				return Find<Label>("lblStepName").Text;
			}
		}

		/// <summary>
		/// Walks from the intro to the summary page: the demo site, English, the query, the product type,
		/// the mapping (a target ending with "*" is a file; unmapped columns are unselected), node names
		/// from "name" and the path /Products. Stops at the first page that shows a message.
		/// </summary>
		private void GoToSummary(string query, Dictionary<string, string> mapping)
		{
			Assert.Equal("", Next());
			Assert.Equal("", Next());
			Find<ComboBox>("drpCulture").SelectedValue = "en-US";
			Assert.Equal("", Next());
			Find<TextBox>("txtQuery").Text = query;
			Assert.Equal("", Next());
			Find<ComboBox>("drpDocumentType").SelectedValue = "demo.product";
			Assert.Equal("", Next());
			// Cells are 0 selected, 1 source column, 2 target column, 3 file flag; the grid's
			// blank new row is skipped.
			foreach (DataGridViewRow row in Find<DataGridView>("dataGridView1").Rows)
			{
				string source = Convert.ToString(row.Cells[1].Value);
				if (!row.IsNewRow)
				{
					row.Cells[0].Value = mapping.ContainsKey(source);
					row.Cells[2].Value = mapping.ContainsKey(source) ? mapping[source].TrimEnd('*') : null;
					row.Cells[3].Value = mapping.ContainsKey(source) && mapping[source].EndsWith("*");
				}
			}
			// An empty target fails validation, so the caller's own Next checks the mapping page.
			if (mapping.ContainsValue(""))
			{
				return;
			}
			Assert.Equal("", Next());
			Find<ComboBox>("drpNodeName").SelectedItem = "name";
			Assert.Equal("", Next());
			Find<TextBox>("txtPath").Text = "/Products";
			Assert.Equal("", Next());
			Assert.Equal(ResMan.GetString("StepName_Summary"), StepName);
		}

		private T Find<T>(string name) where T : Control
		{
			// Find searches nested controls too; a missing name makes the [0] index throw.
			return (T)form.Controls.Find(name, true)[0];
		}

		private static T Field<T>(object owner, string name)
		{
			// Reads a private instance field by reflection; an unknown name leaves GetField null
			// and GetValue throws.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// Clicks Next. A message box that the click opens is closed, and its text returned ("" when none).
		/// </summary>
		private string Next()
		{
			string text = "";
			// The WinForms timer ticks on the UI thread, and a modal dialog's message loop keeps
			// pumping it while PerformClick waits. For example, after 50 ms the dialog is found,
			// read and closed, and the click returns.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				// OpenForms is copied first because closing a form changes the collection during
				// the loop; if several dialogs open, the last one read wins.
				foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
				{
					if (open is not MainForm)
					{
						text = Field<string>(open, "msgbox_text");
						open.Close();
					}
				}
			};
			timer.Start();
			try
			{
				Find<Button>("btnNext").PerformClick();
			}
			finally
			{
				// Disposing stops the timer, so it can't fire during later steps.
				timer.Dispose();
			}
			return text;
		}

		private static DataTable Cms(string sql)
		{
			DataTable table = new DataTable();
			// Fill opens and closes its own connection; DELETE statements also run through it and
			// return an empty table.
			new SqlDataAdapter(sql, ConfigurationManager.ConnectionStrings["CMSConnectionString"].ConnectionString).Fill(table);
			return table;
		}

		#endregion
	}
}
