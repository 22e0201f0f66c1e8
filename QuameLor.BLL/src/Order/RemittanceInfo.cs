/*
 * Adds order remittance records and reads all records that match a condition string. Both methods
 * forward straight to the data layer, which returns the new number or the list.
 */
using System;
using System.Collections.Generic;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:RemittanceInfo(订单汇款记录)
	/// </summary>
	public class RemittanceInfo
	{
		private readonly IRemittanceInfo dal = DataAccess.CreateRemittanceInfo();

		/// <summary>
		/// 增加一条数据，返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Order.RemittanceInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 按条件获取汇款记录
		/// </summary>
		public List<QuameLor.Model.Order.RemittanceInfo> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}
	}
}
