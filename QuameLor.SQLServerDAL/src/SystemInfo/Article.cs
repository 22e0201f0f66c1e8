/*
 * Reads articles from mx_article. GetList passes a query string to DataByPage for paging. GetModel
 * fetches one article by Id through a parameterised reader and copies each column into an Article
 * model, or returns null when nothing matches.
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
	/// 数据访问类:Article(文章)
	/// </summary>
	public class Article:IArticle
	{
		#region IArticle 成员

		/// <summary>
		/// 分页获取文章列表（strWhere 以 " and " 开头）
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage list = new DataByPage();
			// The caller's strWhere is placed straight after the 1=1, so it must be empty or begin
			// with " and ", e.g. " and Channel='001'". Rows come newest Id first, and
			// GetRecordSetByPage fills in the page.
			list.Sql = "[select] * [from] mx_article [where] 1=1 " + strWhere + " [order by] Id desc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.Article GetModel(int Id)
		{
			// Stays null unless a row is read, which is how callers learn that the Id does not
			// exist.
			QuameLor.Model.SystemInfo.Article model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 Id,Channel,Title,SubTitle,KeyWord,CopyFrom,LinkUrl,Author,Users,Editor,Hits,Introduction,CreateTime,UpdateTime,IsTop,IsElite,IsPic,IsPageType,State,Area from mx_article ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = Id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				// A null reader from the helper is handled the same way as a missing row.
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.SystemInfo.Article();
					// Convert.ToString turns a database NULL into an empty string, but
					// Convert.ToInt32, ToDateTime and ToBoolean throw on NULL. So Id, Hits, both
					// times, the four flags and State must hold values.
					model.Id = Convert.ToInt32(dataReader["Id"]);
					model.Channel = Convert.ToString(dataReader["Channel"]);
					model.Title = Convert.ToString(dataReader["Title"]);
					model.SubTitle = Convert.ToString(dataReader["SubTitle"]);
					model.KeyWord = Convert.ToString(dataReader["KeyWord"]);
					model.CopyFrom = Convert.ToString(dataReader["CopyFrom"]);
					model.LinkUrl = Convert.ToString(dataReader["LinkUrl"]);
					model.Author = Convert.ToString(dataReader["Author"]);
					model.Users = Convert.ToString(dataReader["Users"]);
					model.Editor = Convert.ToString(dataReader["Editor"]);
					model.Hits = Convert.ToInt32(dataReader["Hits"]);
					model.Introduction = Convert.ToString(dataReader["Introduction"]);
					model.CreateTime = Convert.ToDateTime(dataReader["CreateTime"]);
					model.UpdateTime = Convert.ToDateTime(dataReader["UpdateTime"]);
					model.IsTop = Convert.ToBoolean(dataReader["IsTop"]);
					model.IsElite = Convert.ToBoolean(dataReader["IsElite"]);
					model.IsPic = Convert.ToBoolean(dataReader["IsPic"]);
					model.IsPageType = Convert.ToBoolean(dataReader["IsPageType"]);
					model.State = Convert.ToInt32(dataReader["State"]);
					model.Area = Convert.ToString(dataReader["Area"]);
				}
			}
			return model;
		}
		#endregion
	}
}
