/*
 * Reads the article channel table, where each channel Id is a string that grows by three
 * characters per level, so a child's Id starts with its parent's. GetModel loads one channel, and
 * GetListByWhereAndOrder pages a filtered, ordered list. GetAll uses the Id prefix to pull a
 * channel together with everything beneath it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	/// 数据访问类:ArticleChannel(文章频道，Id 每级 3 位)
	/// </summary>
	public class ArticleChannel:IArticleChannel
	{
		#region IArticleChannel 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.ArticleChannel GetModel(string Id)
		{
			QuameLor.Model.SystemInfo.ArticleChannel model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 Id,Name,Shop,Users,Description,Type,ProjectName,ProjectUtil,Target,Template,MeteKey,MeteDescription,Power,sort,state from mx_articlechannel ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.VarChar,500)};
			// A null Id is sent as an empty string rather than as a null parameter value, so the
			// query still runs and looks for an empty Id.
			parameters[0].Value = Id ?? string.Empty;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.SystemInfo.ArticleChannel();
					model.Id = Convert.ToString(dataReader["Id"]);
					model.Name = Convert.ToString(dataReader["Name"]);
					model.Shop = Convert.ToString(dataReader["Shop"]);
					model.Users = Convert.ToString(dataReader["Users"]);
					model.Description = Convert.ToString(dataReader["Description"]);
					model.Type = Convert.ToString(dataReader["Type"]);
					model.ProjectName = Convert.ToString(dataReader["ProjectName"]);
					model.ProjectUtil = Convert.ToString(dataReader["ProjectUtil"]);
					model.Target = Convert.ToString(dataReader["Target"]);
					model.Template = Convert.ToString(dataReader["Template"]);
					model.MeteKey = Convert.ToString(dataReader["MeteKey"]);
					model.MeteDescription = Convert.ToString(dataReader["MeteDescription"]);
					model.Power = Convert.ToString(dataReader["Power"]);
					// Sort and State go through Convert.ToInt32, which throws if the column is
					// NULL.
					model.Sort = Convert.ToInt32(dataReader["sort"]);
					model.State = Convert.ToInt32(dataReader["state"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 按条件和排序取前 top 条频道
		/// </summary>
		public DataByPage GetListByWhereAndOrder(string where, int top, string orderfield)
		{
			DataByPage list = new DataByPage();
			// where is used as the whole condition and orderfield as the whole ORDER BY, so both
			// must be non-empty SQL fragments.
			list.Sql = "[select] * [from] mx_articlechannel [where] " + where + " [order by] " + orderfield;
			// Page 1 with a page size of top limits the result to the first top rows; top=5 gives
			// rows 1 to 5 of the ordered set.
			list.PageSize = top;
			list.PageIndex = 1;
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 频道及其下级频道（Id,Name,Class_Depth），channelId 为空或 "0"（顶级）时取全部
		/// </summary>
		public SqlDataReader GetAll(string channelId)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select Id,Name,Class_Depth from mx_articlechannel ");
			strSql.Append(" where Id like @Id order by Id asc");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.VarChar,500)};
			// Prefix match: channelId "001" becomes "001%" and matches "001", "001002" and
			// "001002003", while "0" or null becomes "%" and matches every row. Sorting the string
			// Ids ascending puts each parent directly before its descendants.
			parameters[0].Value = (channelId == "0" ? string.Empty : channelId ?? string.Empty) + "%";
			// The reader is returned open, so the caller owns it and must dispose it.
			return SQLServerHelper.ExecuteReader(strSql.ToString(), parameters);
		}
		#endregion
	}
}
