// Stand-in for the CMS's settings provider (CMS.SettingsProvider): settings from the program's
// configuration file, and queries on the CMS database (connection string CMSConnectionString).
using System.Collections.Specialized;
using System.Configuration;
using System.Data;

using CMS.IDataConnectionLibrary;

namespace CMS.SettingsProvider
{
	public static class SettingsHelper
	{
		public static ConnectionStringSettingsCollection ConnectionStrings
		{
			get
			{
				return ConfigurationManager.ConnectionStrings;
			}
		}

		public static NameValueCollection AppSettings
		{
			get
			{
				return ConfigurationManager.AppSettings;
			}
		}
	}

	public static class SettingsKeyProvider
	{
		/// <summary>
		/// Folder of the CMS web application on disk.
		/// </summary>
		public static string WebApplicationPhysicalPath { get; set; }
	}

	public static class SqlHelperClass
	{
		/// <summary>
		/// Runs the query on the CMS database, within the transaction of the open
		/// CMSTransactionScope if there is one.
		/// </summary>
		public static DataSet ExecuteQuery(string query, object[,] parameters, QueryTypeEnum queryType)
		{
			DataConnection connection = DataConnection.Current ?? new DataConnection(SettingsHelper.ConnectionStrings["CMSConnectionString"].ConnectionString);
			return connection.ExecuteQuery(query, parameters, queryType);
		}
	}
}
