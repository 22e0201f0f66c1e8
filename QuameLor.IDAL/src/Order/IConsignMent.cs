/*
 * Contract for listing ConsignMent records filtered by a where text.
 */
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层ConsignMent
	/// </summary>
	public interface IConsignMent
	{
		QuameLor.Common.DataBase.DataByPage GetList(string strWhere);
	}
}
