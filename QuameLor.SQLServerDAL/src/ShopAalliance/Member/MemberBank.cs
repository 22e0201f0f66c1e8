/*
 * Maps rows of the sa_memberbank table, keyed by the integer UId, to and from the MemberBank
 * model. Add, Update and Delete build parameterized statements with StringBuilder and pass them to
 * SQLServerHelper.ExecuteSql. Exists, GetModel and GetList read through the helper's Exists and
 * Query calls. The class holds no fields, so its methods share no state and can be called in any
 * order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.ShopAalliance.Member;
using QuameLor.Common.DataBase;
using QuameLor.Model.ShopAalliance.Member;
namespace QuameLor.SQLServerDAL.ShopAalliance.Member
{
	/// <summary>
	/// 数据访问类:MemberBank
	/// </summary>
	public class MemberBank:IMemberBank
	{
		/// <summary>
		/// Nothing is set up here, so one instance can serve any number of calls.
		/// </summary>
		public MemberBank()
		{}
		#region  BasicMethod



		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// The key column and table name go to the helper, and its result is returned
			// unchanged.
			return QuameLor.Common.DataBase.SQLServerHelper.GetMaxID("UId", "sa_memberbank"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int UId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sa_memberbank");
			strSql.Append(" where UId=@UId ");
			// UId is bound as a 4-byte Int parameter rather than spliced into the text, and
			// SQLServerHelper.Exists turns the count query into the bool.
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4)			};
			parameters[0].Value = UId;

			return QuameLor.Common.DataBase.SQLServerHelper.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(QuameLor.Model.ShopAalliance.Member.MemberBank model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sa_memberbank(");
			// UId is listed explicitly, so the caller must supply the key. This column list and
			// the values list below must stay in the same order.
			strSql.Append("UId,UBankType,UPaymentBank,UCollectionBank,UBankNumber,UBankName)");
			strSql.Append(" values (");
			strSql.Append("@UId,@UBankType,@UPaymentBank,@UCollectionBank,@UBankNumber,@UBankName)");
			// The types and sizes follow the columns: VarChar 20 for bank type and bank name, 200
			// for collection bank, 50 for bank number, and Int for UId and UPaymentBank.
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4),
					new SqlParameter("@UBankType", SqlDbType.VarChar,20),
					new SqlParameter("@UPaymentBank", SqlDbType.Int,4),
					new SqlParameter("@UCollectionBank", SqlDbType.VarChar,200),
					new SqlParameter("@UBankNumber", SqlDbType.VarChar,50),
					new SqlParameter("@UBankName", SqlDbType.VarChar,20)};
			parameters[0].Value = model.UId;
			parameters[1].Value = model.UBankType;
			parameters[2].Value = model.UPaymentBank;
			parameters[3].Value = model.UCollectionBank;
			parameters[4].Value = model.UBankNumber;
			parameters[5].Value = model.UBankName;

			return QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.ShopAalliance.Member.MemberBank model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sa_memberbank set ");
			strSql.Append("UBankType=@UBankType,");
			strSql.Append("UPaymentBank=@UPaymentBank,");
			strSql.Append("UCollectionBank=@UCollectionBank,");
			strSql.Append("UBankNumber=@UBankNumber,");
			strSql.Append("UBankName=@UBankName");
			// UId appears only in the where clause, so Update never changes a key. A UId with no
			// row matches nothing.
			strSql.Append(" where UId=@UId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4),
					new SqlParameter("@UBankType", SqlDbType.VarChar,20),
					new SqlParameter("@UPaymentBank", SqlDbType.Int,4),
					new SqlParameter("@UCollectionBank", SqlDbType.VarChar,200),
					new SqlParameter("@UBankNumber", SqlDbType.VarChar,50),
					new SqlParameter("@UBankName", SqlDbType.VarChar,20)};
			// Placeholders bind by name, so the array order need not match the SET order.
			parameters[0].Value = model.UId;
			parameters[1].Value = model.UBankType;
			parameters[2].Value = model.UPaymentBank;
			parameters[3].Value = model.UCollectionBank;
			parameters[4].Value = model.UBankNumber;
			parameters[5].Value = model.UBankName;

			return QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int UId)
		{
			
			StringBuilder strSql=new StringBuilder();
			// Every row whose UId matches is removed.
			strSql.Append("delete sa_memberbank ");
			strSql.Append(" where UId=@UId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4)			};
			parameters[0].Value = UId;

			return QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.ShopAalliance.Member.MemberBank GetModel(int UId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select UId,UBankType,UPaymentBank,UCollectionBank,UBankNumber,UBankName from sa_memberbank ");
			strSql.Append(" where UId=@UId ");
			SqlParameter[] parameters = {
					new SqlParameter("@UId", SqlDbType.Int,4)			};
			parameters[0].Value = UId;

			// The model is built before the query, but it is returned only when a row comes back.
			QuameLor.Model.ShopAalliance.Member.MemberBank model=new QuameLor.Model.ShopAalliance.Member.MemberBank();
			DataSet ds=QuameLor.Common.DataBase.SQLServerHelper.Query(strSql.ToString(),parameters);
			// Only the first row is read. Zero rows give null, so callers must check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull.ToString gives an empty string, so a NULL int column is skipped and the
				// model keeps its default. For example, a NULL UPaymentBank never reaches
				// int.Parse("").
				if(ds.Tables[0].Rows[0]["UId"].ToString()!="")
				{
					model.UId=int.Parse(ds.Tables[0].Rows[0]["UId"].ToString());
				}
				// String columns are copied through ToString, so a NULL becomes an empty string.
				model.UBankType=ds.Tables[0].Rows[0]["UBankType"].ToString();
				if(ds.Tables[0].Rows[0]["UPaymentBank"].ToString()!="")
				{
					model.UPaymentBank=int.Parse(ds.Tables[0].Rows[0]["UPaymentBank"].ToString());
				}
				model.UCollectionBank=ds.Tables[0].Rows[0]["UCollectionBank"].ToString();
				model.UBankNumber=ds.Tables[0].Rows[0]["UBankNumber"].ToString();
				model.UBankName=ds.Tables[0].Rows[0]["UBankName"].ToString();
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
			strSql.Append("select UId,UBankType,UPaymentBank,UCollectionBank,UBankNumber,UBankName ");
			strSql.Append(" FROM sa_memberbank ");
			// strWhere must not be null, since Trim is called on it. A blank value returns all
			// rows. Otherwise the text is appended verbatim. For example, "UBankType='a'" yields
			// "... FROM sa_memberbank  where UBankType='a'".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// This Query overload receives no parameters, so any values must already be inside
			// strWhere.
			return QuameLor.Common.DataBase.SQLServerHelper.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
