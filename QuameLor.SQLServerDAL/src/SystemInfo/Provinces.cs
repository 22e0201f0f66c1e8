/*
 * Reads and updates rows of mx_provinces, where each row points to its parent through parentid, by
 * building parameterised SQL text and passing it to SQLServerHelper. Amend writes one
 * caller-chosen column of one row. GetModel fetches only the CityName of a row. The two GetList
 * overloads return either the children of one parent or every row as a DataByPage set, both
 * ordered by sort and then id.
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
	/// 数据访问类:Provinces(省市地区)
	/// </summary>
	public class Provinces:IProvinces
	{
		/// <summary>
		/// Table name used only by Amend. In type positions, such as GetList's return type, the
		/// name DataTable still means System.Data.DataTable, not this field.
		/// </summary>
		string DataTable = "mx_provinces";

		#region  BasicMethod
		/// <summary>
		/// 修改实体中的值
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [" + DataTable + "] set ");
			// 列名不能作参数，加方括号并把 "]" 写成 "]]"
			strSql.Append("[" + (columnName ?? "").Replace("]", "]]") + "]=@Value");
			strSql.Append(" where [id]=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", SqlDbType.Int,4)};
			// @id is typed explicitly as Int, while @Value takes its SQL type from the runtime
			// type of value; for example, a string is sent as NVarChar.
			parameters[1].Value = id;

			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.Provinces GetModel(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 CityName from mx_provinces ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// Only CityName is read, so every other property of the returned model keeps its
			// default. An id with no row gives null.
			if (obj == null)
			{
				return null;
			}
			QuameLor.Model.SystemInfo.Provinces model = new QuameLor.Model.SystemInfo.Provinces();
			model.CityName = obj.ToString();
			return model;
		}

		/// <summary>
		/// 下级地区列表（id,CityName,parentid,isuse,sort），按 sort、id 排序
		/// </summary>
		public DataTable GetList(int parentId)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,CityName,parentid,isuse,sort from mx_provinces ");
			strSql.Append(" where parentid=@parentid ");
			strSql.Append(" order by sort asc,id asc");
			SqlParameter[] parameters = {
					new SqlParameter("@parentid", SqlDbType.Int,4)};
			parameters[0].Value = parentId;
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}

		/// <summary>
		/// 分页获取地区列表（id,CityName,parentid,isuse,sort），按 sort、id 排序
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage list = new DataByPage();
			// No paging fields are set before GetRecordSetByPage, so the page read is whatever a
			// new DataByPage holds. The query uses the same bracketed-keyword form that
			// Article.GetList builds.
			list.Sql = "[select] id,CityName,parentid,isuse,sort [from] mx_provinces [where] 1=1 [order by] sort asc,id asc";
			list.GetRecordSetByPage();
			return list;
		}

		#endregion  BasicMethod
	}
}
