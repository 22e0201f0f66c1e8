/*
 * Maintains template records in mx_mouldinfo. GetModelName is the one full row reader. GetModel
 * looks up a Name by id and then calls GetModelName, so it costs two queries. Add and Update share
 * the private ValueParas, Delete removes one row by Id, and GetList pages the table through
 * DataByPage.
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
	/// 数据访问类:MouldInfo(模板)
	/// </summary>
	public class MouldInfo:IMouldInfo
	{
		#region IMouldInfo 成员

		/// <summary>
		/// 按模型名称得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.MouldInfo GetModelName(string Name)
		{
			// Stays null when no row carries that Name.
			QuameLor.Model.SystemInfo.MouldInfo model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 Id,Name,MouldType,WebPagePath,Description,Stat from mx_mouldinfo ");
			strSql.Append(" where Name=@Name ");
			SqlParameter[] parameters = {
					new SqlParameter("@Name", SqlDbType.VarChar,50)};
			parameters[0].Value = Name;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.SystemInfo.MouldInfo();
					model.Id = Convert.ToInt32(dataReader["Id"]);
					model.Name = Convert.ToString(dataReader["Name"]);
					model.MouldType = Convert.ToInt32(dataReader["MouldType"]);
					model.WebPagePath = Convert.ToString(dataReader["WebPagePath"]);
					model.Description = Convert.ToString(dataReader["Description"]);
					model.Stat = Convert.ToInt32(dataReader["Stat"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 增加一条数据，返回新的 Id
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.MouldInfo model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_mouldinfo(");
			strSql.Append("Name,MouldType,WebPagePath,Description,Stat)");
			strSql.Append(" values (");
			strSql.Append("@Name,@MouldType,@WebPagePath,@Description,@Stat)");
			strSql.Append(";select @@IDENTITY");
			// ValueParas also supplies @Id, which the insert text does not use. The scalar from
			// the trailing select @@IDENTITY becomes the new Id, or 0 when null.
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), ValueParas(model));
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.SystemInfo.MouldInfo model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_mouldinfo set ");
			strSql.Append("Name=@Name,");
			strSql.Append("MouldType=@MouldType,");
			strSql.Append("WebPagePath=@WebPagePath,");
			strSql.Append("Description=@Description,");
			strSql.Append("Stat=@Stat");
			strSql.Append(" where Id=@Id ");
			// The row is chosen by model.Id, and all other columns are overwritten from the model.
			SQLServerHelper.ExecuteSql(strSql.ToString(), ValueParas(model));
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_mouldinfo ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.MouldInfo GetModel(int id)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 Name from mx_mouldinfo ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			// The first step reads only the Name for this id. No row gives null and skips the
			// second query.
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// The second step reloads by Name. If several rows share that Name, the row returned
			// is whichever one top 1 picks, and it need not have this id.
			return obj == null ? null : GetModelName(obj.ToString());
		}

		/// <summary>
		/// 分页获取模型列表（Id,Name,MouldType,WebPagePath,Description,Stat）
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage list = new DataByPage();
			// Grouped by MouldType, then ordered by Id within each group.
			list.Sql = "[select] Id,Name,MouldType,WebPagePath,Description,Stat [from] mx_mouldinfo [where] 1=1 [order by] MouldType asc,Id asc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// Built fresh on every call; the names must match the placeholders in Add and Update.
		/// Description is NVarChar while the other text columns are VarChar.
		/// </summary>
		private SqlParameter[] ValueParas(QuameLor.Model.SystemInfo.MouldInfo model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,50),
					new SqlParameter("@MouldType", SqlDbType.Int,4),
					new SqlParameter("@WebPagePath", SqlDbType.VarChar,200),
					new SqlParameter("@Description", SqlDbType.NVarChar,500),
					new SqlParameter("@Stat", SqlDbType.Int,4)};
			parameters[0].Value = model.Id;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.MouldType;
			parameters[3].Value = model.WebPagePath;
			parameters[4].Value = model.Description;
			parameters[5].Value = model.Stat;
			return parameters;
		}
		#endregion
	}
}
