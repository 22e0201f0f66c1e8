/*
 * Reads product categories from mx_productclass, where fatherid links a category to its parent.
 * Single-category lookups share the private GetModel, which reads the first row of a data reader
 * into a model or returns null. The list methods return DataTables or a DataByPage, ordered by
 * sort and then by cid.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:Productclass(商品分类，fatherid 指向上级，顶级为 0)
	/// </summary>
	public class Productclass:IProductclass
	{
		#region IProductclass 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.Productclass GetModelID(int cid)
		{
			StringBuilder strSql = new StringBuilder();
			// cid picks one category; top 1 still caps the reader at a single row.
			strSql.Append("select  top 1 cid,fatherid,name,parentpath,nowPrice,orPrice,points from mx_productclass ");
			strSql.Append(" where cid=@cid ");
			SqlParameter[] parameters = {
					new SqlParameter("@cid", SqlDbType.Int,4)};
			parameters[0].Value = cid;
			return GetModel(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 商品所属分类（分类价格 nowPrice、orPrice），没有时为 null
		/// </summary>
		public QuameLor.Model.Product.Productclass GetPriceById(int proId, string type)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 cid,fatherid,name,parentpath,nowPrice,orPrice,points from mx_productclass ");
			// The subquery finds the cid of the product with that pro_ID, so the result is that
			// product's category; top 1 keeps a single row.
			strSql.Append(" where cid in (select cid from mx_product where pro_ID=@pro_ID) ");
			SqlParameter[] parameters = {
					new SqlParameter("@pro_ID", SqlDbType.Int,4)};
			parameters[0].Value = proId;
			return GetModel(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 下级分类（fatherid=0 为顶级），按 sort 排序
		/// </summary>
		public DataTable GetFatherList(int fatherid)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select cid,fatherid,name,parentpath,sort,isImplement,isrecommend from mx_productclass ");
			// cid breaks ties between equal sort values, so the order is fixed.
			strSql.Append(" where fatherid=@fatherid order by sort asc,cid asc");
			SqlParameter[] parameters = {
					new SqlParameter("@fatherid", SqlDbType.Int,4)};
			parameters[0].Value = fatherid;
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}

		/// <summary>
		/// 多个分类的名称（strId 为逗号分隔的分类编号，如 "1,3"）
		/// </summary>
		public DataTable GetMoreThanClassName(string strId)
		{
			string[] ids = (strId ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select cid,name from mx_productclass ");
			// The list opens with 0 so the IN clause is never empty; "1,3" gives in
			// (0,@cid0,@cid1) with the values 1 and 3.
			strSql.Append(" where cid in (0");
			SqlParameter[] parameters = new SqlParameter[ids.Length];
			for (int i = 0; i < ids.Length; i++)
			{
				int cid;
				// Entries that do not parse leave cid at 0 and so add nothing beyond the leading
				// 0; empty entries were already dropped by the split.
				int.TryParse(ids[i].Trim(), out cid);
				strSql.Append(",@cid" + i);
				parameters[i] = new SqlParameter("@cid" + i, SqlDbType.Int, 4);
				parameters[i].Value = cid;
			}
			strSql.Append(") order by sort asc,cid asc");
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}

		/// <summary>
		/// 按编号取分类（StrID 为逗号分隔的分类编号）
		/// </summary>
		public DataTable GetPartData(string StrID)
		{
			return GetMoreThanClassName(StrID);
		}

		/// <summary>
		/// 全部分类（分页）
		/// </summary>
		public DataByPage GetCList()
		{
			DataByPage data = new DataByPage();
			data.Sql = "[select] cid,fatherid,name,parentpath,sort [from] mx_productclass [order by] sort asc,cid asc";
			data.GetRecordSetByPage();
			return data;
		}

		private QuameLor.Model.Product.Productclass GetModel(string strSql, SqlParameter[] parameters)
		{
			QuameLor.Model.Product.Productclass model = null;
			// The using block closes the reader on every path; only the first row is read.
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql, parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.Productclass();
					// The id, price and points columns must hold values, since Convert fails on
					// DBNull.
					model.ID = Convert.ToInt32(dataReader["cid"]);
					model.Fatherid = Convert.ToInt32(dataReader["fatherid"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Parentpath = Convert.ToString(dataReader["parentpath"]);
					model.nowPrice = Convert.ToDecimal(dataReader["nowPrice"]);
					model.OrPrice = Convert.ToDecimal(dataReader["orPrice"]);
					model.points = Convert.ToDecimal(dataReader["points"]);
				}
			}
			return model;
		}
		#endregion
	}
}
