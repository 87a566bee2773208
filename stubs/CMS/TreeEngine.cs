// Stand-in for the CMS's tree engine (CMS.TreeEngine): documents in the content tree. A document is
// a node of CMS_Tree, its culture version in CMS_Document and a row of its type's coupled table,
// all written on the TreeProvider's connection (so within its CMSTransactionScope).
using System;
using System.Collections.Generic;
using System.Data;

using CMS.DataEngine;
using CMS.GlobalHelper;
using CMS.IDataConnectionLibrary;
using CMS.SettingsProvider;
using CMS.SiteProvider;

namespace CMS.TreeEngine
{
	public class TreeProvider
	{
		public TreeProvider() : this(null)
		{
		}

		public TreeProvider(UserInfo user)
		{
			User = user;
			UpdateUser = true;
			Connection = new DataConnection(SettingsHelper.ConnectionStrings["CMSConnectionString"].ConnectionString);
		}

		internal UserInfo User { get; private set; }

		/// <summary>
		/// Whether documents record the provider's user as their creator and modifier.
		/// </summary>
		public bool UpdateUser { get; set; }

		public DataConnection Connection { get; private set; }
	}

	public class TreeNode
	{
		private TreeProvider mTree;
		private DataClass mClass;
		private Dictionary<string, object> mValues = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		private int mForeignKey;
		private int mNodeID;

		public TreeNode(string className, TreeProvider tree)
		{
			mTree = tree;
			mClass = (DataClass)DataClassFactory.NewDataClass(className);
		}

		public string DocumentCulture { get; set; }

		public int DocumentID { get; private set; }

		/// <summary>
		/// Documents are published as they are saved: the stand-in has no workflow.
		/// </summary>
		public bool PublishedVersionExists
		{
			get
			{
				return DocumentID > 0;
			}
		}

		/// <summary>
		/// Sets NodeName or a field of the coupled table; other names are kept but not stored.
		/// </summary>
		public void SetValue(string columnName, object value)
		{
			mValues[columnName] = value;
		}

		public string GetSearchID()
		{
			return DocumentID.ToString();
		}

		/// <summary>
		/// Creates the coupled row, the node under the parent node and its culture version.
		/// </summary>
		public void Insert(int parentNodeId)
		{
			DataConnection cn = mTree.Connection;
			object[,] param = { { "@NodeID", parentNodeId } };
			DataRow parent = cn.ExecuteQuery("SELECT NodeAliasPath, NodeSiteID FROM CMS_Tree WHERE NodeID = @NodeID", param, QueryTypeEnum.SQLQuery).Tables[0].Rows[0];
			string nodeName = ValidationHelper.GetString(mValues.ContainsKey("NodeName") ? mValues["NodeName"] : null, "");
			object userId = (mTree.UpdateUser && (mTree.User != null)) ? (object)mTree.User.UserID : null;

			string key = mClass.DataRow.Table.Columns[0].ColumnName;
			mForeignKey = cn.NextID(mClass.TableName, key);
			List<string> columns = CoupledColumns().FindAll(column => (mValues[column] != null) && (mValues[column] != DBNull.Value));
			columns.Insert(0, key);
			cn.ExecuteQuery("INSERT INTO " + mClass.TableName + " (" + string.Join(", ", columns) + ") VALUES (@" + string.Join(", @", columns) + ")",
				CoupledParameters(key, columns.GetRange(1, columns.Count - 1)), QueryTypeEnum.SQLQuery);

			mNodeID = cn.NextID("CMS_Tree", "NodeID");
			param = new object[,] {
				{ "@NodeID", mNodeID },
				{ "@NodeAliasPath", Convert.ToString(parent["NodeAliasPath"]).TrimEnd('/') + "/" + nodeName },
				{ "@NodeName", nodeName },
				{ "@NodeClassID", mClass.ClassID },
				{ "@NodeParentID", parentNodeId },
				{ "@NodeSiteID", parent["NodeSiteID"] },
				{ "@NodeOwner", userId } };
			cn.ExecuteQuery("INSERT INTO CMS_Tree (NodeID, NodeAliasPath, NodeName, NodeClassID, NodeParentID, NodeSiteID, NodeOwner) " +
				"VALUES (@NodeID, @NodeAliasPath, @NodeName, @NodeClassID, @NodeParentID, @NodeSiteID, @NodeOwner)", param, QueryTypeEnum.SQLQuery);

			DocumentID = cn.NextID("CMS_Document", "DocumentID");
			param = new object[,] {
				{ "@DocumentID", DocumentID },
				{ "@DocumentName", nodeName },
				{ "@DocumentCulture", DocumentCulture },
				{ "@DocumentNodeID", mNodeID },
				{ "@DocumentForeignKeyValue", mForeignKey },
				{ "@UserID", userId },
				{ "@DocumentModifiedWhen", DateTime.Now } };
			cn.ExecuteQuery("INSERT INTO CMS_Document (DocumentID, DocumentName, DocumentCulture, DocumentNodeID, DocumentForeignKeyValue, " +
				"DocumentCreatedByUserID, DocumentModifiedByUserID, DocumentModifiedWhen) VALUES (@DocumentID, @DocumentName, @DocumentCulture, " +
				"@DocumentNodeID, @DocumentForeignKeyValue, @UserID, @UserID, @DocumentModifiedWhen)", param, QueryTypeEnum.SQLQuery);
		}

		/// <summary>
		/// Saves the coupled-table fields and the document's modification.
		/// </summary>
		public void Update()
		{
			string key = mClass.DataRow.Table.Columns[0].ColumnName;
			List<string> columns = CoupledColumns();
			if (columns.Count > 0)
			{
				mTree.Connection.ExecuteQuery("UPDATE " + mClass.TableName + " SET " + string.Join(", ", columns.ConvertAll(column => column + " = @" + column)) +
					" WHERE " + key + " = @" + key, CoupledParameters(key, columns), QueryTypeEnum.SQLQuery);
			}

			object[,] param = {
				{ "@DocumentID", DocumentID },
				{ "@UserID", (mTree.UpdateUser && (mTree.User != null)) ? (object)mTree.User.UserID : null },
				{ "@DocumentModifiedWhen", DateTime.Now } };
			mTree.Connection.ExecuteQuery("UPDATE CMS_Document SET DocumentModifiedByUserID = @UserID, DocumentModifiedWhen = @DocumentModifiedWhen WHERE DocumentID = @DocumentID", param, QueryTypeEnum.SQLQuery);
		}

		/// <summary>
		/// The set fields that are columns of the coupled table, its key left out.
		/// </summary>
		private List<string> CoupledColumns()
		{
			List<string> columns = new List<string>();
			DataColumnCollection tableColumns = mClass.DataRow.Table.Columns;
			for (int i = 1; i < tableColumns.Count; i++)
			{
				if (mValues.ContainsKey(tableColumns[i].ColumnName))
				{
					columns.Add(tableColumns[i].ColumnName);
				}
			}
			return columns;
		}

		private object[,] CoupledParameters(string key, List<string> columns)
		{
			object[,] param = new object[columns.Count + 1, 2];
			param[0, 0] = "@" + key;
			param[0, 1] = mForeignKey;
			for (int i = 0; i < columns.Count; i++)
			{
				param[i + 1, 0] = "@" + columns[i];
				param[i + 1, 1] = mValues[columns[i]];
			}
			return param;
		}
	}

	public static class TreePathUtils
	{
		/// <summary>
		/// The ID of the node at the alias path in the site, or 0 when there is none.
		/// </summary>
		public static int GetNodeIdByAliasPath(string siteName, string aliasPath)
		{
			object[,] param = { { "@SiteName", siteName }, { "@AliasPath", aliasPath } };
			DataSet ds = SqlHelperClass.ExecuteQuery("SELECT T.NodeID FROM CMS_Tree T JOIN CMS_Site S ON S.SiteID = T.NodeSiteID " +
				"WHERE S.SiteName = @SiteName AND LOWER(T.NodeAliasPath) = LOWER(@AliasPath)", param, QueryTypeEnum.SQLQuery);
			return DataHelper.DataSourceIsEmpty(ds) ? 0 : Convert.ToInt32(ds.Tables[0].Rows[0][0]);
		}
	}
}
