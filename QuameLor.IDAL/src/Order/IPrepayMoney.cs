/*
 * Contract for reading PrepayMoney models filtered by a where text.
 */
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层PrepayMoney
	/// </summary>
	public interface IPrepayMoney
	{
		System.Collections.Generic.List<QuameLor.Model.Order.PrepayMoney> GetAll(string strWhere);
	}
}
