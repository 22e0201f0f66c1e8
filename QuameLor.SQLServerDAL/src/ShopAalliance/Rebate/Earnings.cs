/*
 * Provides data access for sa_earnings rows, each holding a member name, order counts, several
 * money columns, a rate, a state, three names, order ids and notes. Add, Update(model), Delete and
 * GetModel use typed SqlParameters built inline; Add returns the new identity, read from the first
 * cell of a DataSet. Exists, Update(string), GetList and the two DataByPage methods instead place
 * caller-supplied SQL fragments straight into the text, so the caller writes each condition, set
 * list or sort. GetModel returns null when no row matches.
 */
using System;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.IDAL.ShopAalliance.Rebate;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace QuameLor.SQLServerDAL.ShopAalliance.Rebate
{
	/// <summary>
	/// Earnings
	/// </summary>
	public class Earnings:IEarnings
	{
		public Earnings()
		{}
		/// <summary>
		/// Counts rows matching the caller's condition, which is appended after " where " verbatim,
		/// for example "EState=0". The condition carries no parameters, so Exists gets an empty
		/// parameter array.
		/// </summary>
		public bool Exists(string where)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from sa_earnings");
			strSql.Append(" where "+where);
			return SQLServerHelper.Exists(strSql.ToString(), new SqlParameter[0]);
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.ShopAalliance.Rebate.Earnings model)
		{
			// The seventeen columns are listed in the same order as the parameter array, and the
			// index assignments below rely on that order.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into sa_earnings(");
			strSql.Append("ETime,MemberName,UnOredrsCount,UsOredrsCount,UsCommissionMoeney,EarningsPercentage,TaxMoney,Rate,RateMoney,UpMonthMoney,CommissionMoney,EState,TreatmentName,AuditName,RebateName,OrderIds,Notes)");
			strSql.Append(" values (");
			strSql.Append("@ETime,@MemberName,@UnOredrsCount,@UsOredrsCount,@UsCommissionMoeney,@EarningsPercentage,@TaxMoney,@Rate,@RateMoney,@UpMonthMoney,@CommissionMoney,@EState,@TreatmentName,@AuditName,@RebateName,@OrderIds,@Notes)");
			strSql.Append(";select @@IDENTITY");
			// Money columns use SqlDbType.Money. MemberName is limited to 20 characters, OrderIds
			// to 1000 and Notes to 500.
			SqlParameter[] parameters = {
					new SqlParameter("@ETime", SqlDbType.DateTime),
					new SqlParameter("@MemberName", SqlDbType.VarChar,20),
					new SqlParameter("@UnOredrsCount", SqlDbType.Int,4),
					new SqlParameter("@UsOredrsCount", SqlDbType.Int,4),
					new SqlParameter("@UsCommissionMoeney", SqlDbType.Money,8),
					new SqlParameter("@EarningsPercentage", SqlDbType.Int,4),
					new SqlParameter("@TaxMoney", SqlDbType.Money,8),
					new SqlParameter("@Rate", SqlDbType.Int,4),
					new SqlParameter("@RateMoney", SqlDbType.Money,8),
					new SqlParameter("@UpMonthMoney", SqlDbType.Money,8),
					new SqlParameter("@CommissionMoney", SqlDbType.Money,8),
					new SqlParameter("@EState", SqlDbType.Int,4),
					new SqlParameter("@TreatmentName", SqlDbType.VarChar,50),
					new SqlParameter("@AuditName", SqlDbType.VarChar,50),
					new SqlParameter("@RebateName", SqlDbType.VarChar,50),
					new SqlParameter("@OrderIds", SqlDbType.VarChar,1000),
					new SqlParameter("@Notes", SqlDbType.VarChar,500)};
			// Values are assigned by index, so each one must line up with the parameter declared
			// at the same position above.
			parameters[0].Value = model.ETime;
			parameters[1].Value = model.MemberName;
			parameters[2].Value = model.UnOredrsCount;
			parameters[3].Value = model.UsOredrsCount;
			parameters[4].Value = model.UsCommissionMoeney;
			parameters[5].Value = model.EarningsPercentage;
			parameters[6].Value = model.TaxMoney;
			parameters[7].Value = model.Rate;
			parameters[8].Value = model.RateMoney;
			parameters[9].Value = model.UpMonthMoney;
			parameters[10].Value = model.CommissionMoney;
			parameters[11].Value = model.EState;
			parameters[12].Value = model.TreatmentName;
			parameters[13].Value = model.AuditName;
			parameters[14].Value = model.RebateName;
			parameters[15].Value = model.OrderIds;
			parameters[16].Value = model.Notes;

			// Query runs the insert and the trailing select @@IDENTITY as one batch. The identity
			// is the first cell of the first returned table.
			DataSet ds=SQLServerHelper.Query(strSql.ToString(),parameters);
			return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
		}
		/// <summary>
		/// 修改一条数据
		/// </summary>
		public int Update(string StrSql)
		{
			// StrSql must hold everything after "set", both the assignments and the where clause,
			// for example "EState=1 where Id=5". Without a where clause, every row in sa_earnings
			// is updated.
			string sqlstr="update sa_earnings set "+StrSql;
			return SQLServerHelper.ExecuteSql(sqlstr);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(QuameLor.Model.ShopAalliance.Rebate.Earnings model)
		{
			// Rewrites all seventeen data columns of the row whose Id matches model.Id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update sa_earnings set ");
			strSql.Append("ETime=@ETime,");
			strSql.Append("MemberName=@MemberName,");
			strSql.Append("UnOredrsCount=@UnOredrsCount,");
			strSql.Append("UsOredrsCount=@UsOredrsCount,");
			strSql.Append("UsCommissionMoeney=@UsCommissionMoeney,");
			strSql.Append("EarningsPercentage=@EarningsPercentage,");
			strSql.Append("TaxMoney=@TaxMoney,");
			strSql.Append("Rate=@Rate,");
			strSql.Append("RateMoney=@RateMoney,");
			strSql.Append("UpMonthMoney=@UpMonthMoney,");
			strSql.Append("CommissionMoney=@CommissionMoney,");
			strSql.Append("EState=@EState,");
			strSql.Append("TreatmentName=@TreatmentName,");
			strSql.Append("AuditName=@AuditName,");
			strSql.Append("RebateName=@RebateName,");
			strSql.Append("OrderIds=@OrderIds,");
			strSql.Append("Notes=@Notes");
			strSql.Append(" where Id=@Id ");
			// Here @Id sits at index 0, so every index is one higher than in Add. Parameters bind
			// to the text by name, not by position.
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@ETime", SqlDbType.DateTime),
					new SqlParameter("@MemberName", SqlDbType.VarChar,20),
					new SqlParameter("@UnOredrsCount", SqlDbType.Int,4),
					new SqlParameter("@UsOredrsCount", SqlDbType.Int,4),
					new SqlParameter("@UsCommissionMoeney", SqlDbType.Money,8),
					new SqlParameter("@EarningsPercentage", SqlDbType.Int,4),
					new SqlParameter("@TaxMoney", SqlDbType.Money,8),
					new SqlParameter("@Rate", SqlDbType.Int,4),
					new SqlParameter("@RateMoney", SqlDbType.Money,8),
					new SqlParameter("@UpMonthMoney", SqlDbType.Money,8),
					new SqlParameter("@CommissionMoney", SqlDbType.Money,8),
					new SqlParameter("@EState", SqlDbType.Int,4),
					new SqlParameter("@TreatmentName", SqlDbType.VarChar,50),
					new SqlParameter("@AuditName", SqlDbType.VarChar,50),
					new SqlParameter("@RebateName", SqlDbType.VarChar,50),
					new SqlParameter("@OrderIds", SqlDbType.VarChar,1000),
					new SqlParameter("@Notes", SqlDbType.VarChar,500)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.ETime;
			parameters[2].Value = model.MemberName;
			parameters[3].Value = model.UnOredrsCount;
			parameters[4].Value = model.UsOredrsCount;
			parameters[5].Value = model.UsCommissionMoeney;
			parameters[6].Value = model.EarningsPercentage;
			parameters[7].Value = model.TaxMoney;
			parameters[8].Value = model.Rate;
			parameters[9].Value = model.RateMoney;
			parameters[10].Value = model.UpMonthMoney;
			parameters[11].Value = model.CommissionMoney;
			parameters[12].Value = model.EState;
			parameters[13].Value = model.TreatmentName;
			parameters[14].Value = model.AuditName;
			parameters[15].Value = model.RebateName;
			parameters[16].Value = model.OrderIds;
			parameters[17].Value = model.Notes;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int Id)
		{
			
			// Deletes by Id only. "delete sa_earnings" is valid T-SQL with FROM omitted.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete sa_earnings ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.ShopAalliance.Rebate.Earnings GetModel(int Id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,ETime,MemberName,UnOredrsCount,UsOredrsCount,UsCommissionMoeney,EarningsPercentage,TaxMoney,Rate,RateMoney,UpMonthMoney,CommissionMoney,EState,TreatmentName,AuditName,RebateName,OrderIds,Notes from sa_earnings ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
			parameters[0].Value = Id;

			// The model is built before the query but returned only when a row exists; with no row
			// the method returns null.
			QuameLor.Model.ShopAalliance.Rebate.Earnings model=new QuameLor.Model.ShopAalliance.Rebate.Earnings();
			DataSet ds=SQLServerHelper.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// Each nullable column is read through ToString, which turns DBNull into an empty
				// string. It is parsed only when that text is not empty, so a NULL leaves the
				// value the new model starts with.
				if(ds.Tables[0].Rows[0]["Id"].ToString()!="")
				{
					model.Id=int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ETime"].ToString()!="")
				{
					// ETime goes through its string form, so DateTime.Parse reads it back under
					// the same current culture that ToString wrote it in.
					model.ETime=DateTime.Parse(ds.Tables[0].Rows[0]["ETime"].ToString());
				}
				// Text columns need no check, because a NULL simply becomes an empty string.
				model.MemberName=ds.Tables[0].Rows[0]["MemberName"].ToString();
				if(ds.Tables[0].Rows[0]["UnOredrsCount"].ToString()!="")
				{
					model.UnOredrsCount=int.Parse(ds.Tables[0].Rows[0]["UnOredrsCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UsOredrsCount"].ToString()!="")
				{
					model.UsOredrsCount=int.Parse(ds.Tables[0].Rows[0]["UsOredrsCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UsCommissionMoeney"].ToString()!="")
				{
					model.UsCommissionMoeney=decimal.Parse(ds.Tables[0].Rows[0]["UsCommissionMoeney"].ToString());
				}
				if(ds.Tables[0].Rows[0]["EarningsPercentage"].ToString()!="")
				{
					model.EarningsPercentage=int.Parse(ds.Tables[0].Rows[0]["EarningsPercentage"].ToString());
				}
				if(ds.Tables[0].Rows[0]["TaxMoney"].ToString()!="")
				{
					model.TaxMoney=decimal.Parse(ds.Tables[0].Rows[0]["TaxMoney"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Rate"].ToString()!="")
				{
					model.Rate=int.Parse(ds.Tables[0].Rows[0]["Rate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["RateMoney"].ToString()!="")
				{
					model.RateMoney=decimal.Parse(ds.Tables[0].Rows[0]["RateMoney"].ToString());
				}
				if(ds.Tables[0].Rows[0]["UpMonthMoney"].ToString()!="")
				{
					model.UpMonthMoney=decimal.Parse(ds.Tables[0].Rows[0]["UpMonthMoney"].ToString());
				}
				if(ds.Tables[0].Rows[0]["CommissionMoney"].ToString()!="")
				{
					model.CommissionMoney=decimal.Parse(ds.Tables[0].Rows[0]["CommissionMoney"].ToString());
				}
				if(ds.Tables[0].Rows[0]["EState"].ToString()!="")
				{
					model.EState=int.Parse(ds.Tables[0].Rows[0]["EState"].ToString());
				}
				model.TreatmentName=ds.Tables[0].Rows[0]["TreatmentName"].ToString();
				model.AuditName=ds.Tables[0].Rows[0]["AuditName"].ToString();
				model.RebateName=ds.Tables[0].Rows[0]["RebateName"].ToString();
				model.OrderIds=ds.Tables[0].Rows[0]["OrderIds"].ToString();
				model.Notes=ds.Tables[0].Rows[0]["Notes"].ToString();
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
			// strWhere is appended after " where " only when it is not blank after trimming. A
			// blank string returns every row with no ORDER BY; a null string throws on Trim.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,ETime,MemberName,UnOredrsCount,UsOredrsCount,UsCommissionMoeney,EarningsPercentage,TaxMoney,Rate,RateMoney,UpMonthMoney,CommissionMoney,EState,TreatmentName,AuditName,RebateName,OrderIds,Notes ");
			strSql.Append(" from sa_earnings ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SQLServerHelper.Query(strSql.ToString());
		}

		/// <summary>
		/// 根据条件分页展示数据
		/// </summary>
		/// <param name="where">条件</param>
		public DataByPage GetAllList(string where)
		{
		    // The caller's fragment follows "1=1 " directly, so it must start with a connector
		    // such as "and EState=0", or be empty to list everything. Rows come newest ETime
		    // first.
		    DataByPage d=new DataByPage();
		    string sql="[select] * [from] sa_earnings [where] 1=1 "+where+" [order by] ETime desc";
		    d.Sql = sql;
		    d.GetRecordSetByPage();
		    return d;
		}

        /// <summary>
        /// 根据条件和排序自段分页展示数据
        /// </summary>
        public DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
        {
            // Both where and orderfield are inserted verbatim, so where must be a full condition
            // and orderfield a sort list such as "ETime desc". PageSize is set before
            // GetRecordSetByPage is called.
            DataByPage d = new DataByPage();
            d.Sql = "[select] * [from] sa_earnings [where]  " + where + " [order by] " + orderfield + " ";
            d.PageSize = pagesize;
            d.GetRecordSetByPage();
            return d;
        }
	}
}
