using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductInfo(商品)
	/// </summary>
	public class ProductInfo
	{
		private readonly IProductInfo dal = DataAccess.CreateProductInfo();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductInfo GetModel(int pro_ID)
		{
			return dal.GetModel(pro_ID);
		}

		/// <summary>
		/// 购买该商品的客户也购买的商品
		/// </summary>
		public System.Data.DataSet GetBuySameProduct(int proId, int OrderStatus, string ProClassId)
		{
			return dal.GetBuySameProduct(proId, OrderStatus, ProClassId);
		}

		/// <summary>
		/// 按编号列表（逗号分隔）取浏览过的商品
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProductInfo> GetProductInfoByIdBrow(string id)
		{
			return dal.GetProductInfoByIdBrow(id);
		}
	}
}
