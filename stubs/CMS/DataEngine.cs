// Stand-in for the CMS's data engine (CMS.DataEngine): the transaction scope over a CMS database
// connection, and the data classes that hold a document type's coupled-table row.
using System;
using System.Data;

using CMS.IDataConnectionLibrary;
using CMS.SettingsProvider;

namespace CMS.DataEngine
{
	/// <summary>
	/// Opens the connection and a transaction on it; Commit keeps the work, disposing without
	/// Commit rolls it back.
	/// </summary>
	public class CMSTransactionScope : IDisposable
	{
		private DataConnection mConnection;

		public CMSTransactionScope(DataConnection connection)
		{
			mConnection = connection;
			connection.Connection = new System.Data.SqlClient.SqlConnection(connection.ConnectionString);
			connection.Connection.Open();
			connection.Transaction = connection.Connection.BeginTransaction();
			DataConnection.Current = connection;
		}

		public void Commit()
		{
			mConnection.Transaction.Commit();
			mConnection.Transaction = null;
		}

		public void Dispose()
		{
			if (mConnection.Transaction != null)
			{
				mConnection.Transaction.Rollback();
				mConnection.Transaction = null;
			}
			mConnection.Connection.Dispose();
			mConnection.Connection = null;
			DataConnection.Current = null;
		}
	}

	public interface IDataClass
	{
		/// <summary>
		/// A new row of the class's coupled table; its table lists the columns.
		/// </summary>
		DataRow DataRow { get; }
	}

	/// <summary>
	/// A class of cms_class with its coupled table; the table's first column is its key.
	/// </summary>
	internal class DataClass : IDataClass
	{
		public int ClassID { get; set; }
		public string TableName { get; set; }
		public DataRow DataRow { get; set; }
	}

	public static class DataClassFactory
	{
		public static IDataClass NewDataClass(string className)
		{
			object[,] param = { { "@ClassName", className } };
			DataRow row = SqlHelperClass.ExecuteQuery("SELECT ClassID, ClassTableName FROM CMS_Class WHERE ClassName = @ClassName", param, QueryTypeEnum.SQLQuery).Tables[0].Rows[0];
			DataClass cls = new DataClass();
			cls.ClassID = Convert.ToInt32(row[0]);
			cls.TableName = Convert.ToString(row[1]);
			cls.DataRow = SqlHelperClass.ExecuteQuery("SELECT * FROM " + cls.TableName + " WHERE 1 = 0", null, QueryTypeEnum.SQLQuery).Tables[0].NewRow();
			return cls;
		}
	}
}
