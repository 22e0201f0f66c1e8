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
	}
}
