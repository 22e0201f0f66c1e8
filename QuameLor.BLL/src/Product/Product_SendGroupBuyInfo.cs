/*
 * Handles group buys started by members: add, read one by id, change one column, delete, and list
 * them. The list comes either as a DataTable of one product's group buys or as a paged list of all
 * of them. All calls go to one data-access object.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:Product_SendGroupBuyInfo(会员发起的团购)
	/// </summary>
	public class Product_SendGroupBuyInfo
	{
		private readonly IProduct_SendGroupBuyInfo dal = DataAccess.CreateProduct_SendGrouBuyInfo();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.Product_SendGroupBuyInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.Product_SendGroupBuyInfo GetModelID(int id)
		{
			return dal.GetModelID(id);
		}

		/// <summary>
		/// 按字段进行修改
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			// Only the named column of that row is changed, and the returned number comes from the
			// data layer.
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 商品的团购活动
		/// </summary>
		public System.Data.DataTable GetGroupBuyList(string productid)
		{
			return dal.GetGroupBuyList(productid);
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
