using System;
using System.Data;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProGiftGroup(赠品组)
	/// </summary>
	public class ProGiftGroup
	{
		private readonly IProGiftGroup dal = DataAccess.CreateProGiftGroup();

		/// <summary>
		/// 按编号（逗号分隔）取赠品组
		/// </summary>
		public DataTable GetPartData(string StrID)
		{
			return dal.GetPartData(StrID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProGiftGroup model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Product.ProGiftGroup model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 按字段进行修改
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.ProGiftGroup GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 按条件分页获取数据列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
