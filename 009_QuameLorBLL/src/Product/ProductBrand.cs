using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductBrand(商品品牌)
	/// </summary>
	public class ProductBrand
	{
		private readonly IProductBrand dal = DataAccess.CreateProductBrand();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductBrand GetModelID(int id)
		{
			return dal.GetModelID(id);
		}

		/// <summary>
		/// 分页获取品牌列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 分页获取品牌列表（Conditions 以 " and " 开头）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string orderfield, int pagesize, string Conditions)
		{
			return dal.GetList(orderfield, pagesize, Conditions);
		}

		/// <summary>
		/// 某分类的品牌
		/// </summary>
		public System.Data.DataTable GetBrandList(string cid)
		{
			return dal.GetBrandList(cid);
		}
	}
}
