/*
 * Reads membership ranks from mx_memberrank: one rank by Id, the ranks above a given priority, or
 * all ranks as a DataTable. Priority orders the ranks, and both lists sort on it ascending.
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
	/// 数据访问类:MemberRank(会员等级)
	/// </summary>
	public class MemberRank:IMemberRank
	{
		#region IMemberRank 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.MemberRank GetModel(int id)
		{
			// Stays null when no row matches. Only Id, Name, Discount and Priority are selected,
			// so UpgradeMoney and FastToBe keep their model defaults here.
			QuameLor.Model.Member.MemberRank model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 Id,Name,Discount,Priority from mx_memberrank ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Member.MemberRank();
					model.Id = Convert.ToInt32(dataReader["Id"]);
					model.Name = Convert.ToString(dataReader["Name"]);
					model.Discount = Convert.ToDecimal(dataReader["Discount"]);
					model.Priority = Convert.ToInt32(dataReader["Priority"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 比当前等级高的会员等级（按 Priority 从低到高）
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Member.MemberRank> GetNextList(int priority)
		{
			// Returns only ranks with a strictly greater Priority, lowest first: with priorities
			// 1, 2, 3 and 5 and 2 passed in, the list holds 3 then 5. A null reader or no higher
			// rank gives an empty list.
			System.Collections.Generic.List<QuameLor.Model.Member.MemberRank> list = new System.Collections.Generic.List<QuameLor.Model.Member.MemberRank>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select Id,Name,Discount,Priority,UpgradeMoney,FastToBe from mx_memberrank ");
			strSql.Append(" where Priority>@Priority order by Priority asc");
			SqlParameter[] parameters = {
					new SqlParameter("@Priority", SqlDbType.Int,4)};
			parameters[0].Value = priority;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Member.MemberRank model = new QuameLor.Model.Member.MemberRank();
					model.Id = Convert.ToInt32(dataReader["Id"]);
					model.Name = Convert.ToString(dataReader["Name"]);
					model.Discount = Convert.ToDecimal(dataReader["Discount"]);
					model.Priority = Convert.ToInt32(dataReader["Priority"]);
					// UpgradeMoney and FastToBe may be NULL; they are converted only when present,
					// and otherwise keep the model's default.
					if (dataReader["UpgradeMoney"] != DBNull.Value) model.UpgradeMoney = Convert.ToDecimal(dataReader["UpgradeMoney"]);
					if (dataReader["FastToBe"] != DBNull.Value) model.FastToBe = Convert.ToDecimal(dataReader["FastToBe"]);
					list.Add(model);
				}
			}
			return list;
		}

		/// <summary>
		/// 全部会员等级（按 Priority 从低到高）
		/// </summary>
		public DataTable GetList()
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select Id,Name,Discount,Priority from mx_memberrank ");
			strSql.Append(" order by Priority asc");
			// Returns the first table of the query result; unlike GetNextList, it does not include
			// the upgrade columns.
			return SQLServerHelper.Query(strSql.ToString()).Tables[0];
		}
		#endregion
	}
}
