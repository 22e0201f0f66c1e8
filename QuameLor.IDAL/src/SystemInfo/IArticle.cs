/*
 * Declares Article reads: a filtered paged list and a lookup by int Id.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层Article
	/// </summary>
	public interface IArticle
	{
		QuameLor.Common.DataBase.DataByPage GetList(string strWhere);
		QuameLor.Model.SystemInfo.Article GetModel(int Id);
	}
}
