/*
 * Reads article channels: one channel by id, the first top channels for a condition and an order,
 * and a channel with its sub-channels. GetAll hands back the SqlDataReader unread, so reading and
 * disposing it is left to the caller.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:ArticleChannel(文章频道)
	/// </summary>
	public class ArticleChannel
	{
		private readonly IArticleChannel dal = DataAccess.CreateArticleChannel();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.ArticleChannel GetModel(string Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 按条件和排序取前 top 条频道
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int top, string orderfield)
		{
			return dal.GetListByWhereAndOrder(where, top, orderfield);
		}

		/// <summary>
		/// 频道及其下级频道（Id,Name,Class_Depth）
		/// </summary>
		public System.Data.SqlClient.SqlDataReader GetAll(string channelId)
		{
			return dal.GetAll(channelId);
		}
	}
}
