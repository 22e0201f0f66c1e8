using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:Article(文章)
	/// </summary>
	public class Article
	{
		private readonly IArticle dal = DataAccess.CreateArticle();

		/// <summary>
		/// 分页获取文章列表（strWhere 以 " and " 开头）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.Article GetModel(int Id)
		{
			return dal.GetModel(Id);
		}
	}
}
