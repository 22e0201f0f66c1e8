using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductUnit(商品单位)
	/// </summary>
	public class ProductUnit
	{
		private readonly IProductUnit dal = DataAccess.CreateProductUnit();

		/// <summary>
		/// 更新一条数据，返回受影响的行数
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductUnit model)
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
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductUnit GetModelID(int id)
		{
			return dal.GetModelID(id);
		}

		/// <summary>
		/// 分页获取单位列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductUnit model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 是否已有该名称的单位
		/// </summary>
		public bool ExistName(string name)
		{
			return dal.ExistName(name);
		}

		/// <summary>
		/// 按条件获取单位列表
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProductUnit> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}
	}
}
