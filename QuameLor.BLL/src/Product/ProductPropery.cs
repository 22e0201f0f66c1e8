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

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.productproperty model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.Product.productproperty model)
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
		/// 删除某分类的全部属性
		/// </summary>
		public void DeleteClass(int cid)
		{
			dal.DeleteClass(cid);
		}

		/// <summary>
		/// 更新一个字段
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.productproperty GetModelID(int id)
		{
			return dal.GetModelID(id);
		}

		/// <summary>
		/// 分页获取属性列表（Conditions 以 " and " 开头）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string orderfield, int pagesize, string Conditions)
		{
			return dal.GetList(orderfield, pagesize, Conditions);
		}
	}
}
