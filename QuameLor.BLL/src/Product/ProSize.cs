using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProSize(尺码)
	/// </summary>
	public class ProSize
	{
		private readonly IProSize dal = DataAccess.CreateProSize();

		/// <summary>
		/// 增加一条数据，返回新的 ID
		/// </summary>
		public int Add(QuameLor.Model.Product.ProSize model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Product.ProSize model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 更新一个字段，返回受影响的行数
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除数据（id 可为逗号分隔的列表）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 删除某分类的全部尺码
		/// </summary>
		public void DeleteClass(int cid)
		{
			dal.DeleteClass(cid);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.ProSize GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 按编号（逗号分隔）取尺码
		/// </summary>
		public System.Data.DataTable GetSize(string id)
		{
			return dal.GetSize(id);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 按条件获得数据列表
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProSize> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}
	}
}
