using System;
using System.Collections.Generic;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:BankInfo(银行类别)
	/// </summary>
	public class BankInfo
	{
		private readonly IBankInfo dal = DataAccess.CreateBankInfo();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.BankInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.SystemInfo.BankInfo model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 修改一行中某一列的值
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
		public QuameLor.Model.SystemInfo.BankInfo GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 全部银行
		/// </summary>
		public List<QuameLor.Model.SystemInfo.BankInfo> GetAll()
		{
			return dal.GetAll();
		}

		/// <summary>
		/// 分页列表
		/// </summary>
		public DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
