/*
 * Records an administrator login by passing the log model to the data layer and returning whatever
 * number its Add gives back.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Admin;
namespace QuameLor.BLL.Admin
{
	/// <summary>
	/// 业务逻辑类:AdminLoginLog(管理员登录日志)
	/// </summary>
	public class AdminLoginLog
	{
		private readonly IAdminLoginLog dal = DataAccess.CreateAdminLoginLog();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Admin.AdminLoginLog model)
		{
			return dal.Add(model);
		}
	}
}
