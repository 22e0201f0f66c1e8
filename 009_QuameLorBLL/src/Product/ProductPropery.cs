using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductPropery(商品属性)
	/// </summary>
	public class ProductPropery
	{
		private readonly IProductPropery dal = DataAccess.CreateProductPropery();

		/// <summary>
		/// 某分类的属性
		/// </summary>
		public System.Data.DataTable GetProperty(string cid)
		{
			return dal.GetProperty(cid);
		}
	}
}
