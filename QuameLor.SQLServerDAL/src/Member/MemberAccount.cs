/*
 * Reads and writes member accounts in mx_memberaccount. Lookups by UID or email first fetch the
 * UserId and then call GetModel(string), so every lookup fills the same fields and returns null
 * when nothing matches. ValueParas builds one 20-parameter set shared by Add and Update, and
 * Update leaves the stored password alone when the model has none. Add also inserts the member's
 * info row under the new UID, and DeleteAll removes both rows. The bulk methods take
 * comma-separated UID lists that must match a digits-and-commas pattern before being placed into
 * SQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Member;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// 数据访问类:MemberAccount
	/// </summary>
	public class MemberAccount:IMemberAccount
	{   
		#region IMemberAccount 成员

        /// <summary>
        /// 按登录名得到一个对象实体
        /// </summary>
        public QuameLor.Model.Member.MemberAccount GetModel(string UserId)
        {
            // The model is created first and replaced by null when the reader yields no row.
            QuameLor.Model.Member.MemberAccount model = new QuameLor.Model.Member.MemberAccount();
            StringBuilder strSql = new StringBuilder();
            // top 1 keeps one row if several share a UserId; with no order by, which one is not
            // fixed.
            strSql.Append("select  top 1 UID,UserId,PassWord,Email,UserType,UserGroup,State,Signed,Question,Answer,Capital,Coupons,Points,PeriodOfValidity,RegisterDate,RegisterIP,LastLoginDate,LastLoginIP,LoginTimes,FromWhere from mx_memberaccount ");
            strSql.Append(" where UserId=@UserId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.NVarChar,50)};
            parameters[0].Value = UserId;
            // The using block closes the reader even if a conversion throws. NULL numeric or date
            // columns make Convert.ToInt32, Convert.ToDecimal or Convert.ToDateTime throw, while
            // NULL text columns become empty strings.
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dataReader != null && dataReader.Read())
                {
                    model.UID = Convert.ToInt32(dataReader["UID"]);
                    model.UserId = Convert.ToString(dataReader["UserId"]);
                    model.PassWord = Convert.ToString(dataReader["PassWord"]);
                    model.Email = Convert.ToString(dataReader["Email"]);
                    model.UserType = Convert.ToInt32(dataReader["UserType"]);
                    model.UserGroup = Convert.ToInt32(dataReader["UserGroup"]);
                    model.State = Convert.ToInt32(dataReader["State"]);
                    model.Signed = Convert.ToString(dataReader["Signed"]);
                    model.Question = Convert.ToString(dataReader["Question"]);
                    model.Answer = Convert.ToString(dataReader["Answer"]);
                    model.Capital = Convert.ToDecimal(dataReader["Capital"]);
                    model.Coupons = Convert.ToDecimal(dataReader["Coupons"]);
                    model.Points = Convert.ToDecimal(dataReader["Points"]);
                    model.PeriodOfValidity = Convert.ToDateTime(dataReader["PeriodOfValidity"]);
                    model.RegisterDate = Convert.ToDateTime(dataReader["RegisterDate"]);
                    model.RegisterIP = Convert.ToString(dataReader["RegisterIP"]);
                    model.LastLoginDate = Convert.ToDateTime(dataReader["LastLoginDate"]);
                    model.LastLoginIP = Convert.ToString(dataReader["LastLoginIP"]);
                    model.LoginTimes = Convert.ToInt32(dataReader["LoginTimes"]);
                    model.FromWhere = Convert.ToString(dataReader["FromWhere"]);
                }
                else
                {
                    model = null;
                }
            }
            return model;
        }

        /// <summary>
        /// 按 UID 得到一个对象实体（没有时为 null）
        /// </summary>
        public QuameLor.Model.Member.MemberAccount GetModel(int UID)
        {
            // Two queries: this one resolves the UID to a UserId, and GetModel(string) then loads
            // the full row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 UserId from mx_memberaccount ");
            strSql.Append(" where UID=@UID ");
            SqlParameter[] parameters = {
					new SqlParameter("@UID", SqlDbType.Int,4)};
            parameters[0].Value = UID;
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // An unknown UID returns null without the second query.
            return obj == null ? null : GetModel(obj.ToString());
        }

        /// <summary>
        /// 按邮箱得到一个对象实体（没有时为 null）
        /// </summary>
        public QuameLor.Model.Member.MemberAccount GetModelByEmail(string Email)
        {
            // Resolves an email to a UserId and loads that account. A null email is sent as '', so
            // it can only match rows whose Email is empty.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 UserId from mx_memberaccount ");
            strSql.Append(" where Email=@Email ");
            SqlParameter[] parameters = {
					new SqlParameter("@Email", SqlDbType.VarChar,100)};
            parameters[0].Value = Email ?? string.Empty;
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            return obj == null ? null : GetModel(obj.ToString());
        }

        /// <summary>
        /// 是否存在该登录名
        /// </summary>
        public bool Exists(string UserId)
        {
            StringBuilder strSql = new StringBuilder();
            // The count query is handed to SQLServerHelper.Exists, which turns it into the bool
            // result. A null UserId is sent as ''.
            strSql.Append("select count(1) from mx_memberaccount");
            strSql.Append(" where UserId=@UserId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.NVarChar,50)};
            parameters[0].Value = UserId ?? string.Empty;
            return SQLServerHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该邮箱
        /// </summary>
        public bool ExistEmail(string Email)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from mx_memberaccount");
            strSql.Append(" where Email=@Email ");
            SqlParameter[] parameters = {
					new SqlParameter("@Email", SqlDbType.VarChar,100)};
            // A null email is checked as the empty string, just as in GetModelByEmail.
            parameters[0].Value = Email ?? string.Empty;
            return SQLServerHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一个会员：账户和资料两行，返回 UID
        /// </summary>
        public int Add(QuameLor.Model.Member.MemberAccount model, QuameLor.Model.Member.MemberInfo memberInfo)
        {
            // Inserts the account row from ValueParas; the @UID parameter in that set is not
            // referenced by the insert. When no identity comes back, the method returns 0 and the
            // info row is not written.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_memberaccount(");
            strSql.Append("UserId,PassWord,Email,UserType,UserGroup,State,Signed,Question,Answer,Capital,");
            strSql.Append("Coupons,Points,PeriodOfValidity,RegisterDate,RegisterIP,LastLoginDate,LastLoginIP,LoginTimes,FromWhere)");
            strSql.Append(" values (");
            strSql.Append("@UserId,@PassWord,@Email,@UserType,@UserGroup,@State,@Signed,@Question,@Answer,@Capital,");
            strSql.Append("@Coupons,@Points,@PeriodOfValidity,@RegisterDate,@RegisterIP,@LastLoginDate,@LastLoginIP,@LoginTimes,@FromWhere)");
            strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), (SqlParameter[])ValueParas(model));
            if (obj == null)
            {
                return 0;
            }
            // The caller's memberInfo object is changed: its UID now holds the new account id, and
            // the same value is returned.
            memberInfo.UID = Convert.ToInt32(obj);
            // The info row is written through a new MemberInfo instance using the UID just
            // assigned.
            new MemberInfo().Add(memberInfo);
            return memberInfo.UID;
        }

        /// <summary>
        /// 更新一条数据；PassWord 为空时不改密码
        /// </summary>
        public void Update(QuameLor.Model.Member.MemberAccount model)
        {
            // Updates every column of the row with model.UID, and the password only when one is
            // given.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_memberaccount set ");
            strSql.Append("UserId=@UserId,Email=@Email,UserType=@UserType,UserGroup=@UserGroup,State=@State,Signed=@Signed,");
            strSql.Append("Question=@Question,Answer=@Answer,Capital=@Capital,Coupons=@Coupons,Points=@Points,");
            strSql.Append("PeriodOfValidity=@PeriodOfValidity,RegisterDate=@RegisterDate,RegisterIP=@RegisterIP,");
            strSql.Append("LastLoginDate=@LastLoginDate,LastLoginIP=@LastLoginIP,LoginTimes=@LoginTimes,FromWhere=@FromWhere");
            // Example: with PassWord null or "", the SET list ends at FromWhere and the stored
            // password stays. ValueParas still sends @PassWord as '', but this statement does not
            // use it.
            if (!string.IsNullOrEmpty(model.PassWord))
            {
                strSql.Append(",PassWord=@PassWord");
            }
            strSql.Append(" where UID=@UID ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), (SqlParameter[])ValueParas(model));
        }

        /// <summary>
        /// 修改一行中某一列的值，返回受影响的行数
        /// </summary>
        public int Amend(int UID, string columnName, object value)
        {
            // Changes one column by name. ']' is doubled so the name stays one bracketed
            // identifier, and the value is bound as @Value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_memberaccount set ");
            strSql.Append("[" + (columnName ?? "").Replace("]", "]]") + "]=@Value");
            strSql.Append(" where UID=@UID ");
            // A SqlParameter with a null Value is treated as not supplied, so DBNull.Value is used
            // to write SQL NULL instead.
            SqlParameter[] parameters = { new SqlParameter("@Value", value ?? DBNull.Value), new SqlParameter("@UID", UID) };
            return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 修改会员积分
        /// </summary>
        public void UpdatePoints(string UID, string Points)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_memberaccount set Points=@Points");
            strSql.Append(" where UID=@UID ");
            SqlParameter[] parameters = {
                    new SqlParameter("@Points", SqlDbType.Decimal),
                    new SqlParameter("@UID", SqlDbType.Int,4)};
            // The strings are parsed before any SQL runs. Text that does not parse throws a
            // FormatException, and a null string converts to 0.
            parameters[0].Value = Convert.ToDecimal(Points);
            parameters[1].Value = Convert.ToInt32(UID);
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 按登录名和密码（已加密）得到一个对象实体，不符时为 null
        /// </summary>
        public QuameLor.Model.Member.MemberAccount GetModelByNameAndPassword(string UserId, string PassWord)
        {
            // Matches the password exactly as stored, so callers must pass it already in stored
            // form. A match costs a count query plus the full load by GetModel(UserId).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from mx_memberaccount");
            strSql.Append(" where UserId=@UserId and PassWord=@PassWord ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@PassWord", SqlDbType.VarChar,100)};
            parameters[0].Value = UserId ?? string.Empty;
            parameters[1].Value = PassWord ?? string.Empty;
            return SQLServerHelper.Exists(strSql.ToString(), parameters) ? GetModel(UserId) : null;
        }

        /// <summary>
        /// 分页获取会员列表（含等级名称）
        /// </summary>
        public DataByPage GetList()
        {
            DataByPage list = new DataByPage();
            // The left join keeps members whose UserGroup has no rank row, with GroupName as NULL.
            // The newest UID comes first.
            list.Sql = "[select] a.UID,a.UserId,a.Email,a.UserGroup,a.State,a.Capital,a.Coupons,a.Points,a.RegisterDate,r.Name as GroupName"
                + " [from] mx_memberaccount a left join mx_memberrank r on r.Id=a.UserGroup [where] 1=1 [order by] a.UID desc";
            list.GetRecordSetByPage();
            return list;
        }

        /// <summary>
        /// 删除会员的账户和资料（UID 以逗号分隔）
        /// </summary>
        public void DeleteAll(string id)
        {
            // The same pattern as the other bulk methods gates the UID list. The info rows are
            // deleted before the account rows, in one batch.
            if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_memberinfo where UID in (" + id + ");");
            strSql.Append("delete from mx_memberaccount where UID in (" + id + ")");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 锁定（State=1）或解锁（State=0）会员（UID 以逗号分隔）
        /// </summary>
        public void LockAddUnLock(string id, bool locked)
        {
            // Only a validated UID list is spliced into the IN clause. State is bound as 1 when
            // locked and 0 when unlocked.
            if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_memberaccount set State=@State");
            strSql.Append(" where UID in (" + id + ")");
            SqlParameter[] parameters = {
					new SqlParameter("@State", SqlDbType.Int,4)};
            parameters[0].Value = locked ? 1 : 0;
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        public IDbDataParameter[] ValueParas(QuameLor.Model.Member.MemberAccount model)
        {
            // Declares the parameters in the insert's column order, with @UID last for Update's
            // WHERE clause. Values are set by index, so the declarations and the assignments must
            // stay aligned.
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@PassWord", SqlDbType.VarChar,100),
					new SqlParameter("@Email", SqlDbType.VarChar,100),
					new SqlParameter("@UserType", SqlDbType.Int,4),
					new SqlParameter("@UserGroup", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Signed", SqlDbType.VarChar,100),
					new SqlParameter("@Question", SqlDbType.NVarChar,200),
					new SqlParameter("@Answer", SqlDbType.NVarChar,200),
					new SqlParameter("@Capital", SqlDbType.Decimal),
					new SqlParameter("@Coupons", SqlDbType.Decimal),
					new SqlParameter("@Points", SqlDbType.Decimal),
					new SqlParameter("@PeriodOfValidity", SqlDbType.DateTime),
					new SqlParameter("@RegisterDate", SqlDbType.DateTime),
					new SqlParameter("@RegisterIP", SqlDbType.VarChar,50),
					new SqlParameter("@LastLoginDate", SqlDbType.DateTime),
					new SqlParameter("@LastLoginIP", SqlDbType.VarChar,50),
					new SqlParameter("@LoginTimes", SqlDbType.Int,4),
					new SqlParameter("@FromWhere", SqlDbType.VarChar,50),
					new SqlParameter("@UID", SqlDbType.Int,4)};
            parameters[0].Value = model.UserId;
            // Only PassWord gets a null fallback, so the parameter always has a value even when
            // Update leaves it out of the SQL.
            parameters[1].Value = model.PassWord ?? string.Empty;
            parameters[2].Value = model.Email;
            parameters[3].Value = model.UserType;
            parameters[4].Value = model.UserGroup;
            parameters[5].Value = model.State;
            parameters[6].Value = model.Signed;
            parameters[7].Value = model.Question;
            parameters[8].Value = model.Answer;
            parameters[9].Value = model.Capital;
            parameters[10].Value = model.Coupons;
            parameters[11].Value = model.Points;
            parameters[12].Value = model.PeriodOfValidity;
            parameters[13].Value = model.RegisterDate;
            parameters[14].Value = model.RegisterIP;
            parameters[15].Value = model.LastLoginDate;
            parameters[16].Value = model.LastLoginIP;
            parameters[17].Value = model.LoginTimes;
            parameters[18].Value = model.FromWhere;
            parameters[19].Value = model.UID;
            return parameters;
        }
        #endregion
	}
}
