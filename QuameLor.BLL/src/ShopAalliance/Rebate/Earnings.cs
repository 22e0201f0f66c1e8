using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.ShopAalliance.Rebate;
namespace QuameLor.BLL.ShopAalliance.Rebate
{
	/// <summary>
	/// 业务逻辑类:Earnings(联盟返利报表)
	/// </summary>
	public class Earnings
	{
		private readonly IEarnings dal = DataAccess.CreateSa_Earnings();

		/// <summary>
		/// 分页获取报表（where 以 " and " 开头）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetAllList(string where)
		{
			return dal.GetAllList(where);
		}
	}
}
