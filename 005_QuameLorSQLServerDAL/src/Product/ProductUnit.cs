using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:ProductUnit(商品单位)
	/// </summary>
	public class ProductUnit:IProductUnit
	{
		#region IProductUnit 成员

		/// <summary>
		/// 更新一条数据，返回受影响的行数
		/// </summary>
		public int Update(QuameLor.Model.Product.ProductUnit model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_productunit set ");
			strSql.Append("name=@name,sort=@sort");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,50),
					new SqlParameter("@sort", SqlDbType.Int,4)};
			parameters[0].Value = model.ID;
			parameters[1].Value = model.Name ?? string.Empty;
			parameters[2].Value = model.Sort;
			return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			SQLServerHelper.ExecuteSql("delete from mx_productunit where id=@id ", parameters);
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductUnit GetModelID(int id)
		{
			QuameLor.Model.Product.ProductUnit model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,name,sort from mx_productunit ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.ProductUnit();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Sort = Convert.ToInt32(dataReader["sort"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 分页获取单位列表
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage list = new DataByPage();
			list.Sql = "[select] * [from] mx_productunit [where] 1=1 [order by] sort asc";
			list.GetRecordSetByPage();
			return list;
		}
		#endregion
	}
}
