/*
 * Handles points-redemption offers: lookups by product or by the offer's own id, add, update,
 * delete and a paged list. Each is forwarded to one data-access object.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:Product_IntegratePurchas(积分换购)
	/// </summary>
	public class Product_IntegratePurchas
	{
		private readonly IProduct_IntegratePurchas dal = DataAccess.CreateProduct_IntegratePurchas();

		/// <summary>
		/// 按商品得到积分换购信息
		/// </summary>
		public QuameLor.Model.Product.Product_IntegratePurchas GetModelProductID(int ProductId)
		{
			return dal.GetModelProductID(ProductId);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.Product_IntegratePurchas GetModelID(int id)
		{
			return dal.GetModelID(id);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.Product_IntegratePurchas model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.Product.Product_IntegratePurchas model)
		{
			// The update is carried out by the data layer's Amend, and the number Amend returns is
			// passed back to the caller.
			return dal.Amend(model);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public void Delete(string ID)
		{
			// The ID string is passed down unchanged.
			dal.Delete(ID);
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
