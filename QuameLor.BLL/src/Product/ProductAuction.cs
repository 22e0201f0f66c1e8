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

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductAuction GetModelID(int id)
		{
			return dal.GetModelID(id);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductAuction model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductAuction model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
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
