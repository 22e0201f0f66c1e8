/*
 * Data-access contract for MemberAccount models, found by UserId text, by UID, by email, or by
 * name and password together, with existence checks for user id and email.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberAccount
	/// </summary>
	public interface IMemberAccount
	{
		QuameLor.Model.Member.MemberAccount GetModel(string UserId);
		QuameLor.Model.Member.MemberAccount GetModel(int UID);
		QuameLor.Model.Member.MemberAccount GetModelByEmail(string Email);
		bool Exists(string UserId);
		bool ExistEmail(string Email);
		/// <summary>
		/// Takes the account and its MemberInfo together, so one call supplies both models.
		/// </summary>
		int Add(QuameLor.Model.Member.MemberAccount model, QuameLor.Model.Member.MemberInfo memberInfo);
		void Update(QuameLor.Model.Member.MemberAccount model);
		int Amend(int UID, string columnName, object value);
		void UpdatePoints(string UID, string Points);
		QuameLor.Model.Member.MemberAccount GetModelByNameAndPassword(string UserId, string PassWord);
		QuameLor.Common.DataBase.DataByPage GetList();
		void DeleteAll(string id);
		void LockAddUnLock(string id, bool locked);
	}
}
