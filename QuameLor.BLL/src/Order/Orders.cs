using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:Orders(订单)
	/// </summary>
	public class Orders
	{
		private readonly IOrders dal = DataAccess.CreateOrders();

		/// <summary>
		/// 按订单号得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Order.Orders GetModel(string OrderId)
		{
			return dal.GetModel(OrderId);
		}

		/// <summary>
		/// 某商品的销售数量
		/// </summary>
		public int GetSumByProductId(int ProId)
		{
			return dal.GetSumByProductId(ProId);
		}

		/// <summary>
		/// 按编号得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Order.Orders GetModel(int Id)
		{
			return dal.GetModel(Id);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.Order.Orders model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 会员已消费的金额
		/// </summary>
		public decimal GetSumByUserId(string UserId)
		{
			return dal.GetSumByUserId(UserId);
		}

		/// <summary>
		/// 会员某一状态的订单
		/// </summary>
		public System.Data.DataTable OrderCount(string UserId, int OrderStatus)
		{
			return dal.OrderCount(UserId, OrderStatus);
		}

		/// <summary>
		/// 按条件和排序分页获取订单
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string strWhere, int pageSize, string orderBy)
		{
			return dal.GetListByWhereAndOrder(strWhere, pageSize, orderBy);
		}

		/// <summary>
		/// 分页获取订单（strWhere 以 " and " 开头）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByPage(string strWhere)
		{
			return dal.GetListByPage(strWhere);
		}

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Order.Orders model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一行中某一列的值，返回受影响的行数
		/// </summary>
		public int Amend(int Id, string columnName, object value)
		{
			return dal.Amend(Id, columnName, value);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Id)
		{
			dal.Delete(Id);
		}
	}
}
