/*
 * Reads and writes favourites rows in mx_collection through SQLServerHelper and maps them to the
 * Collection model. Add inserts a row and returns its new identity, and Delete removes rows given
 * a comma list of row ids. Both GetModelByID overloads pass their query and parameters to the
 * private GetModel. GetList prepares a paged query that joins each favourite to its product in
 * mx_product.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Accessories;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Accessories
{
	/// <summary>
	/// 数据访问类:Collection(收藏夹，CollectionId 为商品编号)
	/// </summary>
	public class Collection:ICollection
	{
		#region ICollection 成员

		/// <summary>
		/// 增加一条数据，返回编号
		/// </summary>
		public int Add(QuameLor.Model.Accessories.Collection model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_collection(");
			strSql.Append("CollectionId,CollectionName,CollectionUid,CollectionType,CollectionDate)");
			strSql.Append(" values (");
			strSql.Append("@CollectionId,@CollectionName,@CollectionUid,@CollectionType,@CollectionDate)");
			// The trailing select runs in the same batch, so GetSingle returns the new identity; a
			// null result is reported as 0.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@CollectionId", SqlDbType.Int,4),
					new SqlParameter("@CollectionName", SqlDbType.NVarChar,50),
					new SqlParameter("@CollectionUid", SqlDbType.Int,4),
					new SqlParameter("@CollectionType", SqlDbType.Int,4),
					new SqlParameter("@CollectionDate", SqlDbType.DateTime)};
			parameters[0].Value = model.CollectionId;
			parameters[1].Value = model.CollectionName ?? string.Empty;
			parameters[2].Value = model.CollectionUid;
			parameters[3].Value = model.CollectionType;
			parameters[4].Value = model.CollectionDate;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			// Only digits separated by commas, with optional whitespace, pass: "3, 7,12" goes
			// ahead, while null, empty text or "3;x" returns without deleting. The list is pasted
			// into the statement text, so this check must stay in front of it.
			if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
			{
				return;
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_collection ");
			// Matches the row id column, not CollectionId.
			strSql.Append(" where [id] in (" + id + ") ");
			SQLServerHelper.ExecuteSql(strSql.ToString());
		}

		/// <summary>
		/// 按编号得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Accessories.Collection GetModelByID(int id)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			return GetModel("select top 1 * from mx_collection where id=@id", parameters);
		}

		/// <summary>
		/// 某会员收藏的某商品（没有时为 null）
		/// </summary>
		public QuameLor.Model.Accessories.Collection GetModelByID(int collectionId, int uid)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@CollectionId", SqlDbType.Int,4),
					new SqlParameter("@CollectionUid", SqlDbType.Int,4)};
			parameters[0].Value = collectionId;
			parameters[1].Value = uid;
			return GetModel("select top 1 * from mx_collection where CollectionId=@CollectionId and CollectionUid=@CollectionUid", parameters);
		}

		/// <summary>
		/// 分页列表，带商品名称 proName、图片 proThumbnail、价格 Price
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage list = new DataByPage();
			// strWhere is inserted unchanged after the [where] marker, so callers write conditions
			// against the aliases c and p; rows come newest id first.
			list.Sql = "[select] c.id,c.collectionid,c.collectiondate,p.pro_Name as proName,p.pro_Thumbnail as proThumbnail,p.pro_ShopPrice as Price"
				+ " [from] mx_collection c inner join mx_product p on p.pro_ID=c.CollectionId [where] " + strWhere + " [order by] c.id desc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// Maps only the first row of the result into a new model, or returns null when the reader
		/// is null or empty; the id column is not copied into the model.
		/// </summary>
		private QuameLor.Model.Accessories.Collection GetModel(string sql, SqlParameter[] parameters)
		{
			QuameLor.Model.Accessories.Collection model = null;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(sql, parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Accessories.Collection();
					model.CollectionId = Convert.ToInt32(dataReader["CollectionId"]);
					model.CollectionName = Convert.ToString(dataReader["CollectionName"]);
					model.CollectionUid = Convert.ToInt32(dataReader["CollectionUid"]);
					model.CollectionType = Convert.ToInt32(dataReader["CollectionType"]);
					model.CollectionDate = Convert.ToDateTime(dataReader["CollectionDate"]);
				}
			}
			return model;
		}
		#endregion
	}
}
