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

		/// <summary>
		/// 增加一张相册图片
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductAlbum model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 删除一张相册图片
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 删除商品（编号逗号分隔）的全部相册图片
		/// </summary>
		public void DelAll(string productid)
		{
			dal.DelAll(productid);
		}

		/// <summary>
		/// 得到一张相册图片（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductAlbum GetModelID(int id)
		{
			return dal.GetModelID(id);
		}
	}
}
