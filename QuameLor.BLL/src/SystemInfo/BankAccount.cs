using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:BankAccount(收款银行帐户)
	/// </summary>
	public class BankAccount
	{
		private readonly IBankAccount dal = DataAccess.CreateBankAccount();

		/// <summary>
		/// 增加一条数据，返回新的编号
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.BankAccount model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Update(QuameLor.Model.SystemInfo.BankAccount model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 删除多条数据（逗号分隔的编号）
		/// </summary>
		public void DeleteAll(string ids)
		{
			dal.DeleteAll(ids);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.SystemInfo.BankAccount GetModelById(int id)
		{
			return dal.GetModelById(id);
		}

		/// <summary>
		/// 分页列表
		/// </summary>
		public DataByPage GetAllList()
		{
			return dal.GetAllList();
		}
	}
}
