using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductAlbum(商品相册)
	/// </summary>
	public class ProductAlbum
	{
		private readonly IProductAlbum dal = DataAccess.CreateProductAlbum();

		/// <summary>
		/// 商品的全部相册图片
		/// </summary>
		public System.Data.DataTable GetProAlbumAll(int productid)
		{
			return dal.GetProAlbumAll(productid);
		}
	}
}
