/*
 * Reads rows from a source SQL Server database and creates one document of the configured type per
 * row in the content tree of a site, under the node found at Path. The caller must first set
 * SiteId, Path, Query, DocumentType, CultureCode, MapField, FileImport and NodeName. ImportData
 * gets rows through GetSourceData and GetDS, copies the mapped columns into a new node, and
 * inserts it. It then reads files named in the columns flagged by FileImport from disk, attaches
 * them and updates the node with their GUIDs. All inserts share one transaction scope, so a
 * failure on any row discards the whole import.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;

using CMS.GlobalHelper;
using CMS.SettingsProvider;
using CMS.SiteProvider;
using CMS.FileManager;
using CMS.TreeEngine;
using CMS.DataEngine;
using CMS.CMSHelper;
using System.IO;

using TreeNode = CMS.TreeEngine.TreeNode;

namespace SQLImport
{
    public class ImportEngine : AbstractStep
    {
        #region "Private Variables"

        private string mSiteName = "";
        private string mCultureCode = "";
        private string mPath = "";
        private string mQuery = "";
        private string mDocumentType = "";
        private string mFieldMaps = "";
        private string mSourceConnectionString;
        private string mTargetConnectionString;
        private int mUserID;
        private int mSiteId;
        private string mNodeName = "";
        private string mPrimaryKeyTarget = "";

        /// <summary>
        /// Two columns per mapping: [i, 0] is the source column name read from the data row, [i, 1]
        /// is the document field it is written to.
        /// </summary>
        private string[,] mMapField;
        private int mNodeIndex;
        private string[] mSourceColumns;
        /// <summary>
        /// Parallel to the rows of MapField, so it needs at least MapField.GetUpperBound(0) + 1
        /// entries; true marks a source column holding a file path to attach rather than a value to
        /// copy.
        /// </summary>
        private bool[] mFileImport;
        

        #endregion

        /// <summary>
        /// Hold the message and stack trace of the latest failed row, overwritten by each later
        /// failure and not reset when a new import starts.
        /// </summary>
        public string errorMessage = "";
        public string errorStackTrace = "";
        #region "Public Properties"

        public virtual int SiteId
        {
            get
            {
                return mSiteId;
            }
            set
            {
                mSiteId = value;
            }
        }
        public virtual string SiteName
        {
            get
            {
                return mSiteName;
            }
            set
            {
                mSiteName = value;
            }
        }
        public virtual string CultureCode
        {
            get
            {
                return mCultureCode;
            }
            set
            {
                mCultureCode = value;
            }
        }
        public virtual string Path
        {
            get
            {
                return mPath;
            }
            set
            {
                mPath = value;
            }
        }
        public virtual string Query
        {
            get
            {
                return mQuery;
            }
            set
            {
                mQuery = value;
            }
        }
        public virtual string DocumentType
        {
            get
            {
                return mDocumentType;
            }
            set
            {
                mDocumentType = value;
            }
        }
        public virtual string FieldMaps
        {
            get
            {
                return mFieldMaps;
            }
            set
            {
                mFieldMaps = value;
            }
        }
        #endregion
        #region "Public Properties"
        public virtual string[] SourceColumns
        {
            get
            {
                return mSourceColumns;
            }
            set
            {
                mSourceColumns = value;

            }
        }
        public bool[] FileImport
        {
            get
            {
                return mFileImport;
            }
            set
            {
                mFileImport = value;

            }
        }
        public string[,] MapField
        {
            get
            {
                return mMapField;
            }
            set
            {
                mMapField = value;
            }
        }
        public int NodeNameIndex
        {
            get
            {
                return mNodeIndex;
            }
            set
            {
                mNodeIndex = value;
            }
        }
        public string NodeName
        {
            get
            {
                return mNodeName;
            }
            set
            {
                mNodeName = value;
            }
        }

        #endregion
        #region "Connection String"

        public string SourceConnectionString
        {
            get
            {
                // string.Concat turns null into "", so both an unset and an empty value trigger
                // the lookup in the configuration's connection strings.
                if (string.Concat(mSourceConnectionString, "") == "")
                {
                    mSourceConnectionString = SettingsHelper.ConnectionStrings["SourceConnectionString"].ToString();
                }
                return mSourceConnectionString;

            }
            set
            {
                mSourceConnectionString = value;
            }
        }
        public string TargetConnectionString
        {
            get
            {
                if (string.Concat(mTargetConnectionString, "") == "")
                {
                    mTargetConnectionString = SettingsHelper.ConnectionStrings["CMSConnectionString"].ToString();
                }
                return mTargetConnectionString;

            }
            set
            {
                mTargetConnectionString = value;
            }
        }
        public int UserID
        {
            get
            {
                // Zero counts as unset; if CMSDefaultUserID is missing or not a number, GetInteger
                // yields 0 again and the lookup repeats on every read.
                if (mUserID == 0)
                {
                    mUserID = ValidationHelper.GetInteger(SettingsHelper.AppSettings["CMSDefaultUserID"], 0);
                }
                return mUserID;

            }
            set
            {
                mUserID = value;
            }
        }
        #endregion
        #region "Public Properties"

        public string PrimaryKeyTarget
        {
            get
            {
                return mPrimaryKeyTarget;
            }

            set
            {
                mPrimaryKeyTarget = value;
            }
        }

        #endregion
        #region "Compare String Array"

        /// <summary>
        /// Compares element by element with case-sensitive string equality; either array being null
        /// gives false, even when both are. Example: {"a","b"} against {"a","b"} is true, {"a"}
        /// against {"a","b"} fails on length.
        /// </summary>
        public bool CompareStringArray(string[] firstArray, string[] secondArray)
        {
            if (firstArray == null || secondArray == null)
            {
                return false;
            }
            //Verifica se os arrays possuem o mesmo tamanho
            if (firstArray.Length != secondArray.Length)
            {
                return false;
            }
            //Percorre o array para verificar se os valores são os mesmos
            for (int i = 0; i < firstArray.Length && i < secondArray.Length; i++)
            {
                if (firstArray[i] != secondArray[i])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
        #region "Import Data"
        /// <summary>
        /// Static, so the extension table is shared by every instance and loaded at most once per
        /// process, on the first GetMimeType call that finds the file.
        /// </summary>
        private static Hashtable mimeTypes;

        /// <summary>
        /// Looks the extension up in mimetypes.txt in the application startup folder, read as
        /// "extension,mime type" lines. A leading dot is removed and the key lowercased, so ".JPG"
        /// and "jpg" both look up "jpg". If the file is absent, the table stays null, each call
        /// checks the disk again, and the answer is "UnknownType".
        /// </summary>
        public string GetMimeType(string fileExtension)
        {
            string UnknownMIMEType = "UnknownType";
            string startProcPath = Application.StartupPath + "\\mimetypes.txt";
            string[] eachfileExtension;

            if (mimeTypes == null) // We haven't loaded it yet.
            {
                if (File.Exists(startProcPath))
                {
                    StreamReader reader = null;
                    reader = File.OpenText(startProcPath);

                    if (mimeTypes == null)
                        mimeTypes = new Hashtable();

                    while (reader.Peek() > -1)  // Reads the whole file
                    {
                        string currentLine = reader.ReadLine();
                        if (currentLine != null && (currentLine.Trim() != ""))
                        {
                            eachfileExtension = currentLine.Split(',');

                            //if the current line has 1 element then there is no
                            //associated Mime Type
                            if (eachfileExtension.GetUpperBound(0) != 0
                                    && eachfileExtension[0].Trim() != ""
                                    && eachfileExtension[1].Trim() != "")
                            {
                                // The key is lowercased but neither part is trimmed, so a space
                                // beside the comma becomes part of the stored key or value.
                                mimeTypes[eachfileExtension[0].ToLower()] = eachfileExtension[1];
                            }
                        }
                    }
                    reader.Close();
                }
            }

            if (mimeTypes != null)
            {
                if (fileExtension.StartsWith("."))
                {
                    fileExtension = fileExtension.Remove(0, 1);
                }
                if (mimeTypes[fileExtension.ToLower()] != null)
                {
                    return mimeTypes[fileExtension.ToLower()].ToString();
                }
                return UnknownMIMEType;
            }
            return UnknownMIMEType;
        }


        /// <summary>
        /// Returns null when there is nothing to import, when the site is not found, or when any
        /// row fails. Otherwise it commits and returns the source rows' view filtered on
        /// ImportErrorDescription. The progress bar is driven from the calling thread.
        /// </summary>
        public DataView ImportData(ProgressBar progressBar)
        {
            CMSContext.Init();
            SettingsKeyProvider.WebApplicationPhysicalPath = ValidationHelper.GetString(SettingsHelper.AppSettings["WebApplicationPhysicalPath"], "");
            // Replaces any connection strings set through the properties with the configured ones.
            SourceConnectionString = SettingsHelper.ConnectionStrings["SourceConnectionString"].ToString();
            TargetConnectionString = SettingsHelper.ConnectionStrings["CMSConnectionString"].ToString();
            string DiskPath = "";
            string attachmentPath = "";

            if (ValidationHelper.GetString(SettingsHelper.AppSettings["ImportFilesDiskPath"], "").Trim() != "")
            {
                DiskPath = ValidationHelper.GetString(SettingsHelper.AppSettings["ImportFilesDiskPath"], "").Trim();
                // The trailing backslash is dropped because each file path is later given a
                // leading one. Example: "C:\files\" becomes "C:\files", and "img\a.jpg" becomes
                // "C:\files\img\a.jpg".
                if (DiskPath.EndsWith("\\"))
                {
                    DiskPath = DiskPath.TrimEnd('\\');
                }
            }

            progressBar.Value = 0;
            TreeProvider tree = null;
            UserInfo user = UserInfoProvider.GetUserInfo(UserID);

            // Without a matching user, the provider runs with no user and UpdateUser turned off.
            if (user != null)
            {
                tree = new TreeProvider(user);
            }
            else
            {
                tree = new TreeProvider();
                tree.UpdateUser = false;
            }


            int processedRows = 0;
            bool rollback = false;
            // Set before the scope is created, so the transaction covers the target database.
            tree.Connection.ConnectionString = TargetConnectionString;
            using (CMSTransactionScope scope = new CMSTransactionScope(tree.Connection))
            {
                try
                {
                    DataSet ds = GetSourceData();


                    //Verifies if there is anything to import
                    if (DataHelper.DataSourceIsEmpty(ds))
                    {
                        return null;
                    }
                    // Holds each row's failure text; it is set to "" when the row succeeds.
                    ds.Tables[0].Columns.Add(new DataColumn("ImportErrorDescription"));
                    

                    SiteInfo si = SiteInfoProvider.GetSiteInfo(SiteId);
                    if (si == null)
                    {
                        // Leaving the scope here without Commit writes nothing.
                        return null;
                    }
                    int ParentNodeID = TreePathUtils.GetNodeIdByAliasPath(si.SiteName, Path);

                    foreach (DataRow drRow in ds.Tables[0].Rows)
                    {
                            try
                            {
                                TreeNode newNode = new TreeNode(DocumentType, tree);
                                newNode.DocumentCulture = CultureCode;
                                // The first pass copies plain values and leaves file fields null.
                                // The attachments need newNode.DocumentID, which is read only
                                // after Insert below.
                                for (int i = 0; i <= MapField.GetUpperBound(0); i++)
                                {
                                    attachmentPath = "";
                                    if (FileImport[i] == false)
                                    {
                                        newNode.SetValue(MapField[i, 1], drRow[MapField[i, 0]]);
                                    }
                                    else
                                    {
                                        newNode.SetValue(MapField[i, 1], null);
                                    }
                                }
                                // NodeName holds a source column name; the node's name is that
                                // column's value.
                                newNode.SetValue("NodeName", drRow[NodeName]);
                                newNode.Insert(ParentNodeID);
                                // The second pass runs after Insert and handles only the columns
                                // flagged in FileImport.
                                for (int i = 0; i <= MapField.GetUpperBound(0); i++)
                                {
                                    attachmentPath = "";
                                    if (FileImport[i] == true)
                                    {
                                        // Example: DiskPath "D:\img" and a column value "a\b.png"
                                        // give "D:\img\a\b.png". A file that does not exist is
                                        // skipped without error and its field stays null.
                                        attachmentPath = ValidationHelper.GetString(drRow[MapField[i, 0]], "");
                                        
                                        //The image path starts with \ ?
                                        if (!attachmentPath.StartsWith("\\")){
                                            attachmentPath = "\\" + attachmentPath;
                                        }
                                        //generates the full path for image file
                                        attachmentPath = DiskPath + attachmentPath;

                                        if (File.Exists(attachmentPath))
                                        {
                                            FileInfo fileinfo = new FileInfo(attachmentPath);
                                            Guid newGuid = Guid.NewGuid();
                                            AttachmentInfo attachment = new AttachmentInfo(tree.Connection);
                                            AttachmentManager attachmentManager = new AttachmentManager(tree.Connection);
                                            attachment.AttachmentBinary = File.ReadAllBytes(attachmentPath);
                                            attachment.AttachmentGUID = newGuid;
                                            attachment.AttachmentName = fileinfo.Name;
                                            attachment.AttachmentExtension = fileinfo.Extension;
                                            attachment.AttachmentMimeType = GetMimeType(fileinfo.Extension);
                                            // Convert.ToInt32 throws an OverflowException for
                                            // files larger than int.MaxValue bytes. That fails the
                                            // row and so the whole import.
                                            attachment.AttachmentSize = Convert.ToInt32(fileinfo.Length);
                                            attachment.AttachmentLastHistoryID = 0;
                                            attachment.AttachmentDocumentID = newNode.DocumentID;
                                            attachmentManager.SetAttachmentInfo(attachment);
                                            // The field stores the attachment's GUID, which is the
                                            // value used to link the document to its file.
                                            newNode.SetValue(MapField[i, 1], newGuid);
                                        }
                                    }
                                }

                                // Writes the attachment GUIDs set since the Insert.
                                newNode.Update();

                                if (newNode.PublishedVersionExists && SearchIndexInfoProvider.SearchEnabled)
                                {
                                    // A search update task is queued only when a published version
                                    // exists and search is enabled.
                                    SearchTaskInfoProvider.CreateTask(SearchTaskTypeEnum.Update, "cms.document", "_id", newNode.GetSearchID());
                                }

                                drRow["ImportErrorDescription"] = "";
                                processedRows++;
                                // The value is the percentage of rows done. Example: 3 of 8 rows
                                // is 37.5, which Convert.ToInt32 rounds to the even 38.
                                progressBar.Value = Convert.ToInt32(((float)processedRows / ds.Tables[0].Rows.Count) * 100);

                            }
                            catch (Exception ex)
                            {
                                // The loop goes on after a failure, so every later row is still
                                // tried and gets its own error text. Nothing from this run is
                                // committed once rollback is set.
                                drRow["ImportErrorDescription"] = ex.Message;
                                rollback = true;
                                errorMessage = ex.Message;
                                errorStackTrace = ex.StackTrace;
                            }
                       

                    }

                    // rollback is set by any single row failure. Leaving the scope without Commit
                    // discards every insert made so far.
                    if (rollback == false)
                    {
                        scope.Commit();
                    }
                    else
                    {
                        // The per-row errors in ds are not returned to the caller here; only
                        // errorMessage and errorStackTrace keep the latest one.
                        return null;
                    }


                    //Return the DataView with the erros

                    DataView newDataView;
                    newDataView = ds.Tables[0].DefaultView;
                    // Leaves only rows whose ImportErrorDescription is not blank.
                    newDataView.RowFilter = "ImportErrorDescription <> ''";
                    return newDataView;
                }
                finally
                {
                }
            }
        }

        #endregion

        #region "Private Functions"

        //Create a new dataset with the source data
        private DataSet GetDS(SqlConnection cn, string query)
        {
            // Fill opens and closes a closed connection itself. It loads every result set the
            // query returns, though ImportData reads only the first table.
            SqlDataAdapter da = new SqlDataAdapter(query, cn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }

        //get MIME type from a registry
        public string GetMIMEType(string filenameExtension)
        {
            string UnknownMIMEType = "Unknown type";
            if (filenameExtension == null)
            {
                return UnknownMIMEType;
            }
            try
            {
                RegistryPermission regPerm =
                    new RegistryPermission(RegistryPermissionAccess.Read,
                    "\\HKEY_CLASSES_ROOT");
                RegistryKey rkRoot = Registry.ClassesRoot;
                RegistryKey rkMimeDB = rkRoot.OpenSubKey("MIME\\Database\\Content Type");
                string[] contentTypes = rkMimeDB.GetSubKeyNames();
                rkMimeDB.Close();
                foreach (string contentType in contentTypes)
                {
                    using (RegistryKey rkContentType =
                        rkRoot.OpenSubKey("MIME\\Database\\Content Type\\" + contentType))
                    {
                        if ((rkContentType.GetValue("Extension") != null) &&
                            (rkContentType.GetValue("Extension").ToString().ToLower() ==
                            filenameExtension.ToLower()))
                        {
                            return contentType;
                        }
                    }
                }
            }
            catch
            {
                return UnknownMIMEType;
            }
            return UnknownMIMEType;
        }

        //Get Data from source
        private DataSet GetSourceData()
        {
            // A blank or null Query gives null, which ImportData treats as nothing to import.
            SqlConnection cn = new SqlConnection(SourceConnectionString);
            if ((cn != null) && (Query != null) && (Query != ""))
            {
                return GetDS(cn, Query);
            }
            return null;
        }
        #endregion
    }
}
