/*
 * Lookups, existence checks, deletes and locking pass straight to the data layer. The methods that
 * take a password hash it first with DEncryptHelper.Encrypt(…, 1), so a non-empty password never
 * reaches the data layer as plain text. GetList builds the admin HTML table of members with remit,
 * lock or unlock, and delete links, followed by the paging bar.
 */
using System;
using System.Data;
using System.Web;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
using QuameLor.Common.Common;
using QuameLor.Common.WebPage;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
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
		/// 按邮箱得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.MemberAccount GetModelByEmail(string Email)
		{
			return dal.GetModelByEmail(Email);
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
			// Overwrites the caller's model with the hash before saving, so after this call the
			// passed model no longer holds the plain password.
			model.PassWord = DEncryptHelper.Encrypt(model.PassWord, 1);
			return dal.Add(model, memberInfo);
		}

		/// <summary>
		/// 更新一条数据；PassWord 为空时不改密码，否则以 MD5 保存
		/// </summary>
		public void Update(QuameLor.Model.Member.MemberAccount model)
		{
			// Only a non-empty password is hashed; null or empty goes down unchanged, so the data
			// layer can tell that no new password was given.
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
		/// 修改会员积分
		/// </summary>
		public void UpdatePoints(string UID, string Points)
		{
			dal.UpdatePoints(UID, Points);
		}

		/// <summary>
		/// 按登录名和密码得到一个对象实体，不符时为 null
		/// </summary>
		public QuameLor.Model.Member.MemberAccount GetModelByNameAndPassword(string UserId, string PassWord)
		{
			// The password is hashed the same way as in Add, so hash is compared with stored hash;
			// null becomes an empty string first so the digest never receives null.
			return dal.GetModelByNameAndPassword(UserId, DEncryptHelper.Encrypt(PassWord ?? string.Empty, 1));
		}

		/// <summary>
		/// 会员列表（汇款、锁定/解锁、删除链接）和分页条
		/// </summary>
		public string GetList()
		{
			// AddRow closes each row, so the header cells form the first row and each member's ten
			// cells form a row of their own.
			Table table = new Table();
			table.AddHeadCol("", "<input type=\"checkbox\" id=\"chkAll\" onclick=\"CheckAll(this.form)\" alt=\"全选/取消\" />选择");
			table.AddHeadCol("", "用户账号");
			table.AddHeadCol("", "邮箱");
			table.AddHeadCol("", "会员等级");
			table.AddHeadCol("", "资金");
			table.AddHeadCol("", "点券");
			table.AddHeadCol("", "积分");
			table.AddHeadCol("", "注册时间");
			table.AddHeadCol("", "状态");
			table.AddHeadCol("", "操作");
			table.AddRow();
			DataByPage list = dal.GetList();
			SqlDataReader row = list.DataReader;
			// The null check covers a result with no reader; an empty page then leaves only the
			// header row.
			while (row != null && row.Read())
			{
				string uid = row["UID"].ToString();
				// State "1" marks a locked member; any other value shows as normal.
				bool locked = row["State"].ToString() == "1";
				table.AddCol("<input ID=\"cBox\" type=\"checkbox\" value=\"" + uid + "\" />");
				table.AddCol(HttpUtility.HtmlEncode(row["UserId"].ToString()));
				table.AddCol(HttpUtility.HtmlEncode(row["Email"].ToString()));
				table.AddCol(HttpUtility.HtmlEncode(row["GroupName"].ToString()));
				table.AddCol(row["Capital"].ToString());
				table.AddCol(row["Coupons"].ToString());
				table.AddCol(row["Points"].ToString());
				table.AddCol(row["RegisterDate"].ToString());
				table.AddCol(locked ? "锁定" : "正常");
				// For UID 42 with State "1" this renders member_bank_remit.aspx?uid=42, an
				// Unlocked(42,this) link labelled 解锁, and Del(42,this); unlocked rows call
				// locked(42,this) instead.
				table.AddCol(string.Format("<a href=\"member_bank_remit.aspx?uid={0}\">汇款</a> <a href='javascript:void(0)' onclick='{1}({0},this)'>{2}</a> <a href='javascript:void(0)' onclick='Del({0},this)'>删除</a>",
					uid, locked ? "Unlocked" : "locked", locked ? "解锁" : "锁定"));
				table.AddRow();
			}
			// The reader is released once every row has been read, and the page bar is then
			// appended under the table.
			list.Dispose();
			return table.GetTable() + list.PageToolBar;
		}

		/// <summary>
		/// 删除会员的账户和资料（UID 以逗号分隔）
		/// </summary>
		public void DeleteAll(string id)
		{
			dal.DeleteAll(id);
		}

		/// <summary>
		/// 锁定或解锁会员（UID 以逗号分隔）
		/// </summary>
		public void LockAddUnLock(string id, bool locked)
		{
			dal.LockAddUnLock(id, locked);
		}
	}
}
