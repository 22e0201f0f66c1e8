/*
 * Contract for adding OrderProduct models and listing them by a where text.
 */
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层OrderProduct
	/// </summary>
	public interface IOrderProduct
	{
		QuameLor.Common.DataBase.DataByPage GetListByPage(string strWhere);
		int Add(QuameLor.Model.Order.OrderProduct model);
	}
}
