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
	}
}
