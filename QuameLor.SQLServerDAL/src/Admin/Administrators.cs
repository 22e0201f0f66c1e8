/*
 * Loads one administrator row from mx_administrators into a model, either by name or by id. The id
 * lookup only resolves the name and then calls the name lookup, so both paths fill the same
 * fields. Both return null when no row matches, so callers must check the result before using it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Admin;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Admin
{
	/// <summary>
	/// 数据访问类:Administrators(管理员)
	/// </summary>
	public class Administrators:IAdministrators
	{
		#region IAdministrators 成员

        /// <summary>
        /// 按管理员名得到一个对象实体（没有时为 null）
        /// </summary>
        public QuameLor.Model.Admin.Administrators GetModelByAdminName(string adminName)
        {
            // The model is created first, filled from the reader, and replaced by null when no row
            // is read.
            QuameLor.Model.Admin.Administrators model = new QuameLor.Model.Admin.Administrators();
            StringBuilder strSql = new StringBuilder();
            // top 1 keeps a single row if several share a name; with no order by, which one is not
            // fixed.
            strSql.Append("select  top 1 id,name,password,power,state,managebegintime,manageendtime from mx_administrators ");
            strSql.Append(" where name=@name ");
            SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.VarChar,50)};
            parameters[0].Value = adminName;
            // The using block disposes the reader even when a conversion throws. Convert.ToString
            // turns a NULL column into an empty string, while the Int32 and DateTime conversions
            // throw on NULL.
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (dataReader != null && dataReader.Read())
                {
                    model.AdminId = Convert.ToInt32(dataReader["id"]);
                    model.Name = Convert.ToString(dataReader["name"]);
                    model.PassWord = Convert.ToString(dataReader["password"]);
                    model.Power = Convert.ToInt32(dataReader["power"]);
                    model.State = Convert.ToInt32(dataReader["state"]);
                    model.ManageBeginTime = Convert.ToDateTime(dataReader["managebegintime"]);
                    model.ManageEndTime = Convert.ToDateTime(dataReader["manageendtime"]);
                }
                else
                {
                    model = null;
                }
            }
            return model;
        }

        /// <summary>
        /// 按编号得到一个对象实体（没有时为 null）
        /// </summary>
        public QuameLor.Model.Admin.Administrators GetModel(int id)
        {
            // Only the name is selected here; the full row is then read by GetModelByAdminName,
            // which costs two queries.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 name from mx_administrators ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = id;
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // An unknown id gives null without a second query. A found name is passed on, and that
            // call can itself still return null.
            return obj == null ? null : GetModelByAdminName(obj.ToString());
        }

		#endregion
	}
}
