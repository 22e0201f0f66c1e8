/*
 * Looks up administrators by name or by number, forwarding each lookup to the data-access object
 * built with the instance. The result is returned as it comes, null included, so callers check it
 * before use.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Admin;
namespace QuameLor.BLL.Admin
{
	/// <summary>
	/// 业务逻辑类:Administrators(管理员)
	/// </summary>
	public class Administrators
	{
		private readonly IAdministrators dal = DataAccess.CreateAdministrators();

		/// <summary>
		/// 按管理员名得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Admin.Administrators GetModelByAdminName(string adminName)
		{
			return dal.GetModelByAdminName(adminName);
		}

		/// <summary>
		/// 按编号得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Admin.Administrators GetModel(int id)
		{
			return dal.GetModel(id);
		}
	}
}
