/*
 * Finds an alliance member from the UPwd value by forwarding to the data layer; the model or null
 * comes back unchanged.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.ShopAalliance.Member;
namespace QuameLor.BLL.ShopAalliance.Member
{
	/// <summary>
	/// 业务逻辑类:MemberAccount(联盟会员帐户)
	/// </summary>
	public class MemberAccount
	{
		private readonly IMemberAccount dal = DataAccess.CreateSa_MemberAccount();

		/// <summary>
		/// 按推广代码得到联盟会员（没有时为 null）
		/// </summary>
		public QuameLor.Model.ShopAalliance.Member.MemberAccount GetPwdModel(string UPwd)
		{
			return dal.GetPwdModel(UPwd);
		}
	}
}
