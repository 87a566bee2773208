/*
 * Lets the user pick a document type from the database's cms_class rows, then records that type
 * and the primary-key column of its table on Importer. Load queries the classes into the ds field
 * and binds them to the drop-down. IsValid later maps the selected index back to a row of ds, so
 * it depends on Load having filled that DataSet first.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CMS.SettingsProvider;
using CMS.IDataConnectionLibrary;

using System.Data.SqlClient;
using System.Data;

using CMS.GlobalHelper;
using CMS.SiteProvider;
namespace SQLImport
{
    public partial class Step5SelectTargetType : AbstractStep
    {
        /// <summary>
        /// Table name of the selected class, filled in IsValid and cleared by Restart.
        /// </summary>
        private string mTableName = "";
        private DataSet ds;

        #region "Constructor"

        public Step5SelectTargetType()
        {
            InitializeComponent();
        }

        #endregion

        #region "Public method"

        public void Restart()
        {
            drpDocumentType.SelectedIndex = 0;
            mTableName = "";
        }

        #endregion


        private void Step5SelectTargetType_Load(object sender, EventArgs e)
        {
            lblDocumentType.Text = ResMan.GetString("Document_template");
            

            // assemble ConnectionString               
            SqlConnection myConnection = new SqlConnection(SettingsHelper.ConnectionStrings["CMSConnectionString"].ToString());

            // Only classes flagged as document types are listed, sorted by display name, which
            // fixes the order of both the rows and the drop-down items.
            SqlDataAdapter adapter = new SqlDataAdapter("select classname, classdisplayname, ClassTableName From cms_class Where ClassIsDocumentType = 1  Order by classdisplayname", myConnection);
            ds = new DataSet();
            adapter.Fill(ds);

            drpDocumentType.DataSource = ds.Tables[0];
            drpDocumentType.ValueMember = "classname";
            drpDocumentType.DisplayMember = "classdisplayname";

    
        }

        public override bool IsValid()
        {
           
            if (!DataHelper.DataSourceIsEmpty(ds))
            {
                // Indexing Rows by SelectedIndex works because this table is the drop-down's
                // DataSource, so item order equals row order; a null ClassTableName becomes "".
                mTableName = ValidationHelper.GetString((DataHelper.GetDataRowValue(ds.Tables[0].Rows[drpDocumentType.SelectedIndex], "ClassTableName")), "");
            }
           

            // SelectedValue is null when nothing is selected, for example when no document types
            // were found.
            if (drpDocumentType.SelectedValue != null)
            {
                Importer.DocumentType = drpDocumentType.SelectedValue.ToString();

                
                #region "get primary key"

                // Create param array
                object[,] param = new object[1, 3];
                param[0, 0] = "@TableName";
                param[0, 1] = mTableName;
                

                // Execute query
           
                DataSet result = null;
                String sql;

                // Returns the columns of the PRIMARY KEY constraint on the given table, matched to
                // it through the constraint name.
                sql = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu " +
                  "WHERE EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc WHERE CONSTRAINT_TYPE = 'PRIMARY KEY' " +
                  "AND ccu.CONSTRAINT_NAME = tc.CONSTRAINT_NAME) AND TABLE_NAME = @TableName ";


                result = SqlHelperClass.ExecuteQuery(sql, param, QueryTypeEnum.SQLQuery);

                // Store result data
                if (!DataHelper.DataSourceIsEmpty(result))
                {
                    // Only the first returned column is stored; if no key is found,
                    // PrimaryKeyTarget is left as it was.
                    Importer.PrimaryKeyTarget = Convert.ToString(result.Tables[0].Rows[0][0]);
                }

                #endregion

                return true;
            }
            else
            {
                MessageBox.Show(ResMan.GetString("Error_DocumentType"), ResMan.GetString("Error_Caption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
    }
}
