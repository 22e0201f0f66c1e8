/*
 * Reads and writes member profile rows in sa_memberinfo, keyed by the integer UId, for the
 * IMemberInfo contract. Exists, Add, Update, Delete and GetModel each build their SQL in a
 * StringBuilder, bind values as typed SqlParameters, hand both to SQLServerHelper and return its
 * result unchanged. GetList and UpdateInfo instead splice text into the SQL. GetList appends a
 * filter written by the caller. UpdateInfo builds three literal statements, quotes their strings
 * through SqlText and submits them together to ExecuteSqlTran. The class keeps no state, so one
 * instance can serve any sequence of calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.ShopAalliance.Member;
using QuameLor.Common.DataBase;
using System.Collections;
namespace QuameLor.SQLServerDAL.ShopAalliance.Member
{
	/// <summary>
	/// 数据访问类:MemberInfo
	/// </summary>
	public class MemberInfo:IMemberInfo
	{
		public MemberInfo()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int UId)
		{
			StringBuilder strSql=new StringBuilder();
			// The query only counts matching rows, and SQLServerHelper.Exists decides from that
			// single value whether the UId is present.
			strSql.Append("select count(1) from sa_memberinfo");
			strSql.Append(" where UId=@UId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4)			};
			parameters[0].Value = UId;

			return SQLServerHelper.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.ShopAalliance.Member.MemberInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sa_memberinfo(");
			// UId is one of the inserted columns, so the caller must supply the key. The statement
			// does not ask the database for a generated identity, and the method returns whatever
			// ExecuteSql reports rather than a new id.
			strSql.Append("UId,UserName,UPhone,UMobile,UFax,UQQ,UMSN,UAddress,UPostcode,UIdNumber,UNetAddress,UNetName,UNetCategories,UNetBelong,UNetBelongUnitsName,UIntroduction,UNotes)");
			strSql.Append(" values (");
			strSql.Append("@UId,@UserName,@UPhone,@UMobile,@UFax,@UQQ,@UMSN,@UAddress,@UPostcode,@UIdNumber,@UNetAddress,@UNetName,@UNetCategories,@UNetBelong,@UNetBelongUnitsName,@UIntroduction,@UNotes)");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@UPhone", SqlDbType.VarChar,20),
					new SqlParameter("@UMobile", SqlDbType.VarChar,20),
					new SqlParameter("@UFax", SqlDbType.VarChar,20),
					new SqlParameter("@UQQ", SqlDbType.VarChar,20),
					new SqlParameter("@UMSN", SqlDbType.VarChar,20),
					new SqlParameter("@UAddress", SqlDbType.VarChar,200),
					new SqlParameter("@UPostcode", SqlDbType.VarChar,20),
					new SqlParameter("@UIdNumber", SqlDbType.VarChar,20),
					new SqlParameter("@UNetAddress", SqlDbType.VarChar,100),
					new SqlParameter("@UNetName", SqlDbType.VarChar,50),
					new SqlParameter("@UNetCategories", SqlDbType.VarChar,20),
					new SqlParameter("@UNetBelong", SqlDbType.VarChar,20),
					new SqlParameter("@UNetBelongUnitsName", SqlDbType.VarChar,100),
					new SqlParameter("@UIntroduction", SqlDbType.VarChar,200),
					new SqlParameter("@UNotes", SqlDbType.VarChar,200)};
			// Each index must match the order of the array above, from 0 for @UId to 16 for
			// @UNotes. A value set at the wrong index would be stored in another column.
			parameters[0].Value = model.UId;
			parameters[1].Value = model.UserName;
			parameters[2].Value = model.UPhone;
			parameters[3].Value = model.UMobile;
			parameters[4].Value = model.UFax;
			parameters[5].Value = model.UQQ;
			parameters[6].Value = model.UMSN;
			parameters[7].Value = model.UAddress;
			parameters[8].Value = model.UPostcode;
			parameters[9].Value = model.UIdNumber;
			parameters[10].Value = model.UNetAddress;
			parameters[11].Value = model.UNetName;
			parameters[12].Value = model.UNetCategories;
			parameters[13].Value = model.UNetBelong;
			parameters[14].Value = model.UNetBelongUnitsName;
			parameters[15].Value = model.UIntroduction;
			parameters[16].Value = model.UNotes;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.ShopAalliance.Member.MemberInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sa_memberinfo set ");
			strSql.Append("UserName=@UserName,");
			strSql.Append("UPhone=@UPhone,");
			strSql.Append("UMobile=@UMobile,");
			strSql.Append("UFax=@UFax,");
			strSql.Append("UQQ=@UQQ,");
			strSql.Append("UMSN=@UMSN,");
			strSql.Append("UAddress=@UAddress,");
			strSql.Append("UPostcode=@UPostcode,");
			strSql.Append("UIdNumber=@UIdNumber,");
			strSql.Append("UNetAddress=@UNetAddress,");
			strSql.Append("UNetName=@UNetName,");
			strSql.Append("UNetCategories=@UNetCategories,");
			strSql.Append("UNetBelong=@UNetBelong,");
			strSql.Append("UNetBelongUnitsName=@UNetBelongUnitsName,");
			strSql.Append("UIntroduction=@UIntroduction,");
			strSql.Append("UNotes=@UNotes");
			// UId appears only in the where clause, so this statement can change every profile
			// column except the key. A UId that matches no row leaves the table unchanged.
			strSql.Append(" where UId=@UId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4),
					new SqlParameter("@UserName", SqlDbType.VarChar,50),
					new SqlParameter("@UPhone", SqlDbType.VarChar,20),
					new SqlParameter("@UMobile", SqlDbType.VarChar,20),
					new SqlParameter("@UFax", SqlDbType.VarChar,20),
					new SqlParameter("@UQQ", SqlDbType.VarChar,20),
					new SqlParameter("@UMSN", SqlDbType.VarChar,20),
					new SqlParameter("@UAddress", SqlDbType.VarChar,200),
					new SqlParameter("@UPostcode", SqlDbType.VarChar,20),
					new SqlParameter("@UIdNumber", SqlDbType.VarChar,20),
					new SqlParameter("@UNetAddress", SqlDbType.VarChar,100),
					new SqlParameter("@UNetName", SqlDbType.VarChar,50),
					new SqlParameter("@UNetCategories", SqlDbType.VarChar,20),
					new SqlParameter("@UNetBelong", SqlDbType.VarChar,20),
					new SqlParameter("@UNetBelongUnitsName", SqlDbType.VarChar,100),
					new SqlParameter("@UIntroduction", SqlDbType.VarChar,200),
					new SqlParameter("@UNotes", SqlDbType.VarChar,200)};
			// Parameters bind by name, so @UId can come first in the array even though it comes
			// last in the SQL text. The indices must still follow the array order above.
			parameters[0].Value = model.UId;
			parameters[1].Value = model.UserName;
			parameters[2].Value = model.UPhone;
			parameters[3].Value = model.UMobile;
			parameters[4].Value = model.UFax;
			parameters[5].Value = model.UQQ;
			parameters[6].Value = model.UMSN;
			parameters[7].Value = model.UAddress;
			parameters[8].Value = model.UPostcode;
			parameters[9].Value = model.UIdNumber;
			parameters[10].Value = model.UNetAddress;
			parameters[11].Value = model.UNetName;
			parameters[12].Value = model.UNetCategories;
			parameters[13].Value = model.UNetBelong;
			parameters[14].Value = model.UNetBelongUnitsName;
			parameters[15].Value = model.UIntroduction;
			parameters[16].Value = model.UNotes;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int UId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete sa_memberinfo ");
			strSql.Append(" where UId=@UId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4)			};
			parameters[0].Value = UId;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.ShopAalliance.Member.MemberInfo GetModel(int UId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select UId,UserName,UPhone,UMobile,UFax,UQQ,UMSN,UAddress,UPostcode,UIdNumber,UNetAddress,UNetName,UNetCategories,UNetBelong,UNetBelongUnitsName,UIntroduction,UNotes from sa_memberinfo ");
			strSql.Append(" where UId=@UId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4)			};
			parameters[0].Value = UId;

			// The model is created before the query, but it is returned only when at least one row
			// comes back, and then only Rows[0] is read. With no row the method returns null, so
			// callers must check for null before reading fields.
			QuameLor.Model.ShopAalliance.Member.MemberInfo model=new QuameLor.Model.ShopAalliance.Member.MemberInfo();
			DataSet ds=SQLServerHelper.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				 // A NULL column comes back as DBNull, whose ToString() is an empty string. This
				 // check keeps int.Parse from throwing on it and leaves UId at its default. The
				 // string columns below need no such check, because NULL simply becomes an empty
				 // string.
				 if (ds.Tables[0].Rows[0]["UId"].ToString() != "")
				{
					model.UId=int.Parse(ds.Tables[0].Rows[0]["UId"].ToString());
				}
				model.UserName=ds.Tables[0].Rows[0]["UserName"].ToString();
				model.UPhone=ds.Tables[0].Rows[0]["UPhone"].ToString();
				model.UMobile=ds.Tables[0].Rows[0]["UMobile"].ToString();
				model.UFax=ds.Tables[0].Rows[0]["UFax"].ToString();
				model.UQQ=ds.Tables[0].Rows[0]["UQQ"].ToString();
				model.UMSN=ds.Tables[0].Rows[0]["UMSN"].ToString();
				model.UAddress=ds.Tables[0].Rows[0]["UAddress"].ToString();
				model.UPostcode=ds.Tables[0].Rows[0]["UPostcode"].ToString();
				model.UIdNumber=ds.Tables[0].Rows[0]["UIdNumber"].ToString();
				model.UNetAddress=ds.Tables[0].Rows[0]["UNetAddress"].ToString();
				model.UNetName=ds.Tables[0].Rows[0]["UNetName"].ToString();
				model.UNetCategories=ds.Tables[0].Rows[0]["UNetCategories"].ToString();
				model.UNetBelong=ds.Tables[0].Rows[0]["UNetBelong"].ToString();
				model.UNetBelongUnitsName=ds.Tables[0].Rows[0]["UNetBelongUnitsName"].ToString();
				model.UIntroduction=ds.Tables[0].Rows[0]["UIntroduction"].ToString();
				model.UNotes=ds.Tables[0].Rows[0]["UNotes"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select UId,UserName,UPhone,UMobile,UFax,UQQ,UMSN,UAddress,UPostcode,UIdNumber,UNetAddress,UNetName,UNetCategories,UNetBelong,UNetBelongUnitsName,UIntroduction,UNotes ");
			strSql.Append(" FROM sa_memberinfo ");
			// When strWhere is blank or only whitespace, no where clause is added and every member
			// row is returned. Otherwise the text is appended as it stands after where, so it must
			// be a complete condition such as UId>10.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SQLServerHelper.Query(strSql.ToString());
		}

        /// <summary>
        /// 更新用户名下详细信息
        /// </summary>
        public bool UpdateInfo(string UserEmail,QuameLor.Model.ShopAalliance.Member.MemberInfo M_MemberInfo)
        {
            // The first statement writes the e-mail address into sa_memberaccount for the same
            // UId. The address is quoted through SqlText, while UId is an int and is spliced in
            // without quotes.
            string UpdateBasSql = "update sa_memberaccount set [Email] ='" + SqlText(UserEmail) + "' where [UId]=" + M_MemberInfo.UId;


            StringBuilder Sbbas = new StringBuilder();
            // Each string field is wrapped in single quotes after SqlText doubles any quote inside
            // it, so O'Neil becomes 'O''Neil' and stays one literal. UNotes is not among the
            // columns set here, so it keeps its stored value.
            Sbbas.Append("update sa_memberinfo set [UserName] ='" + SqlText(M_MemberInfo.UserName) + "'");
            Sbbas.Append(",[UPhone] = '" + SqlText(M_MemberInfo.UPhone) + "'");
            Sbbas.Append(",[UMobile] =  '" + SqlText(M_MemberInfo.UMobile) + "'");
            Sbbas.Append(",[UFax] = '" + SqlText(M_MemberInfo.UFax) + "'");
            Sbbas.Append(",[UQQ] =  '" + SqlText(M_MemberInfo.UQQ) + "'");
            Sbbas.Append(",[UMSN] =  '" + SqlText(M_MemberInfo.UMSN) + "'");
            Sbbas.Append(",[UAddress] =  '" + SqlText(M_MemberInfo.UAddress) + "'");
            Sbbas.Append(",[UPostcode] =  '" + SqlText(M_MemberInfo.UPostcode) + "'");
            Sbbas.Append(",[UIdNumber] =  '" + SqlText(M_MemberInfo.UIdNumber) + "'");
            Sbbas.Append(",[UNetAddress] = '" + SqlText(M_MemberInfo.UNetAddress) + "'");
            Sbbas.Append(",[UNetName] =  '" + SqlText(M_MemberInfo.UNetName) + "'");
            Sbbas.Append(",[UNetCategories] =  '" + SqlText(M_MemberInfo.UNetCategories) + "'");
            Sbbas.Append(",[UNetBelong] =  '" + SqlText(M_MemberInfo.UNetBelong) + "'");
            Sbbas.Append(",[UNetBelongUnitsName] =  '" + SqlText(M_MemberInfo.UNetBelongUnitsName) + "'");
            Sbbas.Append(",[UIntroduction] =  '" + SqlText(M_MemberInfo.UIntroduction) + "'");
            Sbbas.Append(" where [UId]=" + M_MemberInfo.UId);

            string Sql1, type;
            // Sql1 holds the bank account type label. It starts as the personal-account label and
            // is replaced by the company-account label only when UNetBelong is exactly the string
            // "1".
            Sql1 = "个人账户";
            if (M_MemberInfo.UNetBelong.Equals("1"))
            {
                	Sql1 = "公司账户";
            }

            // The third statement copies that label into sa_memberbank.UBankType for the same UId,
            // so the bank record follows the member's UNetBelong setting.
            type = "update sa_memberbank set [UBankType] ='" + Sql1 + "' where [UId]=" + M_MemberInfo.UId;
            // The statements are queued in a fixed order: account e-mail, then profile, then bank
            // type. ExecuteSqlTran receives them as one list, and the method returns true or false
            // exactly as that call does.
            ArrayList listSql = new ArrayList();
            listSql.Add(UpdateBasSql);
            listSql.Add(Sbbas.ToString());
            listSql.Add(type);

            if (QuameLor.Common.DataBase.SQLServerHelper.ExecuteSqlTran(listSql))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal: null becomes an empty string and
        /// every ' is doubled, so ab'c yields ab''c. It does not add the surrounding quotes, which
        /// the callers supply.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
		#endregion  BasicMethod
	}
}
