using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Accessories;
namespace QuameLor.BLL.Accessories
{
	/// <summary>
	/// 业务逻辑类:EmailOrder(邮件订阅)
	/// </summary>
	public class EmailOrder
	{
		private readonly IEmailOrder dal = DataAccess.CreateEmailOrder();

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 修改一行中某一列的值
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Accessories.EmailOrder GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 分页获取订阅邮箱
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 是否已订阅该邮箱
		/// </summary>
		public bool Exists(string email)
		{
			return dal.Exists(email);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Accessories.EmailOrder model)
		{
			return dal.Add(model);
		}
	}
}
