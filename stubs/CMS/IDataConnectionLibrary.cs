// Stand-in for the CMS's data connection library (CMS.IDataConnectionLibrary): a connection to the
// CMS database that runs SQL through SqlClient, on its own transaction while a CMSTransactionScope
// holds it. Only what 002_SQLImport and the other stand-in files call.
using System;
using System.Data;
using System.Data.SqlClient;

namespace CMS.IDataConnectionLibrary
{
	public enum QueryTypeEnum
	{
		SQLQuery
	}

	public class DataConnection
	{
		/// <summary>
		/// The connection that a CMSTransactionScope holds on this thread; queries that name no
		/// connection run on it, so that they take part in the transaction.
		/// </summary>
		[ThreadStatic]
		internal static DataConnection Current;

		internal SqlConnection Connection;
		internal SqlTransaction Transaction;

		public DataConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; set; }

		/// <summary>
		/// Runs the query with parameters given as rows of { name, value } and returns its result
		/// sets. Outside a transaction the query gets a connection of its own.
		/// </summary>
		public DataSet ExecuteQuery(string query, object[,] parameters, QueryTypeEnum queryType)
		{
			SqlConnection connection = Connection ?? new SqlConnection(ConnectionString);
			try
			{
				SqlCommand command = new SqlCommand(query, connection, Transaction);
				for (int i = 0; (parameters != null) && (i <= parameters.GetUpperBound(0)); i++)
				{
					command.Parameters.AddWithValue((string)parameters[i, 0], parameters[i, 1] ?? DBNull.Value);
				}
				DataSet ds = new DataSet();
				new SqlDataAdapter(command).Fill(ds);
				return ds;
			}
			finally
			{
				if (connection != Connection)
				{
					connection.Dispose();
				}
			}
		}

		/// <summary>
		/// The next free value of an integer key column, for a new row of the table.
		/// </summary>
		internal int NextID(string table, string column)
		{
			return Convert.ToInt32(ExecuteQuery("SELECT COALESCE(MAX(" + column + "), 0) + 1 FROM " + table, null, QueryTypeEnum.SQLQuery).Tables[0].Rows[0][0]);
		}
	}
}
