// Stand-in for the CMS's site provider (CMS.SiteProvider): users, sites and the search task queue,
// read from and written to the CMS database.
using System;
using System.Data;

using CMS.GlobalHelper;
using CMS.IDataConnectionLibrary;
using CMS.SettingsProvider;

namespace CMS.SiteProvider
{
	public class UserInfo
	{
		public int UserID { get; internal set; }
	}

	public static class UserInfoProvider
	{
		/// <summary>
		/// The user of the ID, or null when there is none.
		/// </summary>
		public static UserInfo GetUserInfo(int userId)
		{
			object[,] param = { { "@UserID", userId } };
			DataSet ds = SqlHelperClass.ExecuteQuery("SELECT UserID FROM CMS_User WHERE UserID = @UserID", param, QueryTypeEnum.SQLQuery);
			return DataHelper.DataSourceIsEmpty(ds) ? null : new UserInfo { UserID = userId };
		}
	}

	public class SiteInfo
	{
		public string SiteName { get; internal set; }
	}

	public static class SiteInfoProvider
	{
		/// <summary>
		/// The site of the ID, or null when there is none.
		/// </summary>
		public static SiteInfo GetSiteInfo(int siteId)
		{
			object[,] param = { { "@SiteID", siteId } };
			DataSet ds = SqlHelperClass.ExecuteQuery("SELECT SiteName FROM CMS_Site WHERE SiteID = @SiteID", param, QueryTypeEnum.SQLQuery);
			return DataHelper.DataSourceIsEmpty(ds) ? null : new SiteInfo { SiteName = Convert.ToString(ds.Tables[0].Rows[0]["SiteName"]) };
		}
	}

	public static class SearchIndexInfoProvider
	{
		/// <summary>
		/// Whether the site search is on: the CMSSearchEnabled application setting.
		/// </summary>
		public static bool SearchEnabled
		{
			get
			{
				return ValidationHelper.GetString(SettingsHelper.AppSettings["CMSSearchEnabled"], "").ToLower() == "true";
			}
		}
	}

	public enum SearchTaskTypeEnum
	{
		Update
	}

	public static class SearchTaskInfoProvider
	{
		/// <summary>
		/// Queues a search index task for the object, for the indexer to pick up.
		/// </summary>
		public static void CreateTask(SearchTaskTypeEnum taskType, string objectType, string field, string value)
		{
			DataConnection connection = DataConnection.Current ?? new DataConnection(SettingsHelper.ConnectionStrings["CMSConnectionString"].ConnectionString);
			object[,] param = {
				{ "@SearchTaskID", connection.NextID("CMS_SearchTask", "SearchTaskID") },
				{ "@SearchTaskType", taskType.ToString() },
				{ "@SearchTaskObjectType", objectType },
				{ "@SearchTaskField", field },
				{ "@SearchTaskValue", value },
				{ "@SearchTaskCreated", DateTime.Now } };
			connection.ExecuteQuery("INSERT INTO CMS_SearchTask (SearchTaskID, SearchTaskType, SearchTaskObjectType, SearchTaskField, SearchTaskValue, SearchTaskCreated) " +
				"VALUES (@SearchTaskID, @SearchTaskType, @SearchTaskObjectType, @SearchTaskField, @SearchTaskValue, @SearchTaskCreated)", param, QueryTypeEnum.SQLQuery);
		}
	}
}
