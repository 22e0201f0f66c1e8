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
            QuameLor.Model.Member.MemberAccount model = new QuameLor.Model.Member.MemberAccount();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 UID,UserId,PassWord,Email,UserType,UserGroup,State,Signed,Question,Answer,Capital,Coupons,Points,PeriodOfValidity,RegisterDate,RegisterIP,LastLoginDate,LastLoginIP,LoginTimes,FromWhere from mx_memberaccount ");
            strSql.Append(" where UserId=@UserId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.NVarChar,50)};
            parameters[0].Value = UserId;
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
        #endregion
	}
}
