using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductClassNav(分类导航)
	/// </summary>
	public class ProductClassNav
	{
		private readonly IProductClassNav dal = DataAccess.CreateProductClassNav();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductClassNav model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductClassNav model)
		{
			return dal.Amend(model);
		}

		/// <summary>
		/// 更新一个字段
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductClassNav GetModelID(int id)
		{
			return dal.GetModelID(id);
		}

		/// <summary>
		/// 分页获取导航列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
