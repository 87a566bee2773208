// Stand-in for the CMS's global helpers (CMS.GlobalHelper): value conversion and data set checks.
using System;
using System.Data;

namespace CMS.GlobalHelper
{
	public static class ValidationHelper
	{
		public static int GetInteger(object value, int defaultValue)
		{
			int result;
			return ((value != null) && int.TryParse(value.ToString(), out result)) ? result : defaultValue;
		}

		public static string GetString(object value, string defaultValue)
		{
			return ((value == null) || (value == DBNull.Value)) ? defaultValue : value.ToString();
		}
	}

	public static class DataHelper
	{
		public static bool DataSourceIsEmpty(DataSet ds)
		{
			return (ds == null) || (ds.Tables.Count == 0) || (ds.Tables[0].Rows.Count == 0);
		}

		/// <summary>
		/// The row's value of the column, or null when the row has no such column.
		/// </summary>
		public static object GetDataRowValue(DataRow row, string columnName)
		{
			return row.Table.Columns.Contains(columnName) ? row[columnName] : null;
		}
	}
}
