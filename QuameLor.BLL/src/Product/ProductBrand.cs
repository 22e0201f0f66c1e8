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

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductBrand model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductBrand model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 更新一个字段，返回受影响的行数
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}
	}
}
