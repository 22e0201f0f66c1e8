/*
 * Declares ArticleChannel reads keyed by string ids, including a raw data reader.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层ArticleChannel
	/// </summary>
	public interface IArticleChannel
	{
		QuameLor.Model.SystemInfo.ArticleChannel GetModel(string Id);
		QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int top, string orderfield);
		/// <summary>
		/// A SqlDataReader reads forward only over an open connection, so the caller must close or
		/// dispose it.
		/// </summary>
		System.Data.SqlClient.SqlDataReader GetAll(string channelId);
	}
}
