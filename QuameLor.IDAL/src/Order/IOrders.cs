/*
 * Data-access contract for Orders models, looked up by OrderId text or int Id, with an int sum by
 * product id, a decimal sum by user id, and a DataTable from OrderCount.
 */
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层Orders
	/// </summary>
	public interface IOrders
	{
		QuameLor.Model.Order.Orders GetModel(string OrderId);
		int GetSumByProductId(int ProId);
		QuameLor.Model.Order.Orders GetModel(int Id);
		void Update(QuameLor.Model.Order.Orders model);
		decimal GetSumByUserId(string UserId);
		System.Data.DataTable OrderCount(string UserId, int OrderStatus);
		QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string strWhere, int pageSize, string orderBy);
		QuameLor.Common.DataBase.DataByPage GetListByPage(string strWhere);
		int Add(QuameLor.Model.Order.Orders model);
		int Amend(int Id, string columnName, object value);
		void Delete(int Id);
	}
}
