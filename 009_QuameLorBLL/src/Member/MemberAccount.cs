using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
using QuameLor.Common.Common;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:MemberAccount(会员账户)
	/// </summary>
	public class MemberAccount
	{
		private readonly IMemberAccount dal = DataAccess.CreateMemberAccount();

		/// <summary>
		/// 按登录名得到一个对象实体
		/// </summary>
		public QuameLor.Model.Member.MemberAccount GetModel(string UserId)
		{
			return dal.GetModel(UserId);
		}

		/// <summary>
		/// 按 UID 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Member.MemberAccount GetModel(int UID)
		{
			return dal.GetModel(UID);
		}

		/// <summary>
		/// 是否存在该登录名
		/// </summary>
		public bool Exists(string UserId)
		{
			return dal.Exists(UserId);
		}

		/// <summary>
		/// 是否存在该邮箱
		/// </summary>
		public bool ExistEmail(string Email)
		{
			return dal.ExistEmail(Email);
		}

		/// <summary>
		/// 增加一个会员（账户和资料），密码以 MD5 保存，返回 UID
		/// </summary>
		public int Add(QuameLor.Model.Member.MemberAccount model, QuameLor.Model.Member.MemberInfo memberInfo)
		{
			model.PassWord = DEncryptHelper.Encrypt(model.PassWord, 1);
			return dal.Add(model, memberInfo);
		}

		/// <summary>
		/// 更新一条数据；PassWord 为空时不改密码，否则以 MD5 保存
		/// </summary>
		public void Update(QuameLor.Model.Member.MemberAccount model)
		{
			if (!string.IsNullOrEmpty(model.PassWord))
			{
				model.PassWord = DEncryptHelper.Encrypt(model.PassWord, 1);
			}
			dal.Update(model);
		}

		/// <summary>
		/// 修改一行中某一列的值，返回受影响的行数
		/// </summary>
		public int Amend(int UID, string columnName, object value)
		{
			return dal.Amend(UID, columnName, value);
		}

		/// <summary>
		/// 按登录名和密码得到一个对象实体，不符时为 null
		/// </summary>
		public QuameLor.Model.Member.MemberAccount GetModelByNameAndPassword(string UserId, string PassWord)
		{
			return dal.GetModelByNameAndPassword(UserId, DEncryptHelper.Encrypt(PassWord ?? string.Empty, 1));
		}
	}
}
