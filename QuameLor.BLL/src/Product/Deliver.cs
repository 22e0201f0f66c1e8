using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:Deliver(配送方式)
	/// </summary>
	public class Deliver
	{
		private readonly IDeliver dal = DataAccess.CreateDeliver();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.Deliver GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 启用的配送方式（按排序）
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.Deliver> GetAll()
		{
			return dal.GetAll();
		}

		/// <summary>
		/// 分页获取配送方式列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string id)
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
