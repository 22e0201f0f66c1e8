/*
 * Reads rows of mx_terracemanage through a SqlDataReader and copies their eleven columns into
 * TerraceManage models. GetModelById fetches one row by Tmid. GetAll returns every row whose
 * Tmsetup is 1, ordered by Tmtaxis and then Tmid.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	/// 数据访问类:TerraceManage(支付方式)
	/// </summary>
	public class TerraceManage:ITerraceManage
	{
		#region ITerraceManage 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.TerraceManage GetModelById(int id)
		{
			// Starts as null and is replaced only when the reader yields a row, so a Tmid with no
			// row returns null.
			QuameLor.Model.SystemInfo.TerraceManage model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 * from mx_terracemanage ");
			strSql.Append(" where Tmid=@Tmid ");
			SqlParameter[] parameters = {
					new SqlParameter("@Tmid", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.SystemInfo.TerraceManage();
					// The five integer columns go through Convert.ToInt32, which throws on DBNull,
					// so they must be non-null. The string columns go through Convert.ToString,
					// which gives an empty string for DBNull.
					model.Tmid = Convert.ToInt32(dataReader["Tmid"]);
					model.Tmname = Convert.ToString(dataReader["Tmname"]);
					model.Tmgarden = Convert.ToString(dataReader["Tmgarden"]);
					model.Tmseller = Convert.ToString(dataReader["Tmseller"]);
					model.Tmkey = Convert.ToString(dataReader["Tmkey"]);
					model.Tmaccount = Convert.ToString(dataReader["Tmaccount"]);
					model.Tmexpenses = Convert.ToString(dataReader["Tmexpenses"]);
					model.Tmputoutid = Convert.ToInt32(dataReader["Tmputoutid"]);
					model.Tmputouttypeid = Convert.ToInt32(dataReader["Tmputouttypeid"]);
					model.Tmsetup = Convert.ToInt32(dataReader["Tmsetup"]);
					model.Tmtaxis = Convert.ToInt32(dataReader["Tmtaxis"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 启用的支付方式（按排序）
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.SystemInfo.TerraceManage> GetAll()
		{
			System.Collections.Generic.List<QuameLor.Model.SystemInfo.TerraceManage> list = new System.Collections.Generic.List<QuameLor.Model.SystemInfo.TerraceManage>();
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from mx_terracemanage ");
			// Only rows with Tmsetup equal to 1 are listed, and ties in Tmtaxis are broken by
			// Tmid. For example, Tmtaxis 1, 1, 2 with Tmid 5, 3, 4 yields Tmid 3, 5, 4.
			strSql.Append(" where Tmsetup=1 order by Tmtaxis asc,Tmid asc ");
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				// The list is returned empty, never null, when no row matches or the reader is
				// null. The using block disposes the reader once reading ends.
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.SystemInfo.TerraceManage model = new QuameLor.Model.SystemInfo.TerraceManage();
					model.Tmid = Convert.ToInt32(dataReader["Tmid"]);
					model.Tmname = Convert.ToString(dataReader["Tmname"]);
					model.Tmgarden = Convert.ToString(dataReader["Tmgarden"]);
					model.Tmseller = Convert.ToString(dataReader["Tmseller"]);
					model.Tmkey = Convert.ToString(dataReader["Tmkey"]);
					model.Tmaccount = Convert.ToString(dataReader["Tmaccount"]);
					model.Tmexpenses = Convert.ToString(dataReader["Tmexpenses"]);
					model.Tmputoutid = Convert.ToInt32(dataReader["Tmputoutid"]);
					model.Tmputouttypeid = Convert.ToInt32(dataReader["Tmputouttypeid"]);
					model.Tmsetup = Convert.ToInt32(dataReader["Tmsetup"]);
					model.Tmtaxis = Convert.ToInt32(dataReader["Tmtaxis"]);
					list.Add(model);
				}
			}
			return list;
		}
		#endregion
	}
}
