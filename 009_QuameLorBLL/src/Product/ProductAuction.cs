using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductAuction(商品竞拍)
	/// </summary>
	public class ProductAuction
	{
		private readonly IProductAuction dal = DataAccess.CreateProductAuction();

		/// <summary>
		/// 商品最新的一次竞拍（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductAuction GetModelProductID(int ProductId)
		{
			return dal.GetModelProductID(ProductId);
		}
	}
}
