using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:ProductBrand(商品品牌)
	/// </summary>
	public class ProductBrand:IProductBrand
	{
		#region IProductBrand 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductBrand GetModelID(int id)
		{
			QuameLor.Model.Product.ProductBrand model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 bid,cid,name,description,attirbute,image,isrecommend,sort from mx_productbrand ");
			strSql.Append(" where bid=@bid ");
			SqlParameter[] parameters = {
					new SqlParameter("@bid", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.ProductBrand();
					model.ID = Convert.ToInt32(dataReader["bid"]);
					model.CID = Convert.ToString(dataReader["cid"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Description = Convert.ToString(dataReader["description"]);
					model.Attirbute = Convert.ToString(dataReader["attirbute"]);
					model.Images = Convert.ToString(dataReader["image"]);
					model.Isrecommend = Convert.ToInt32(dataReader["isrecommend"]);
					model.Sort = Convert.ToInt32(dataReader["sort"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 分页获取品牌列表
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage list = new DataByPage();
			list.Sql = "[select] * [from] mx_productbrand [where] 1=1 [order by] sort asc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 分页获取品牌列表（Conditions 以 " and " 开头）
		/// </summary>
		public DataByPage GetList(string orderfield, int pagesize, string Conditions)
		{
			DataByPage list = new DataByPage();
			list.Sql = "[select] * [from] mx_productbrand [where] 1=1 " + Conditions + " [order by] " + orderfield;
			list.PageSize = pagesize;
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 某分类的品牌
		/// </summary>
		public DataTable GetBrandList(string cid)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select bid,cid,name,description,attirbute,image,isrecommend,sort from mx_productbrand ");
			strSql.Append(" where cid=@cid order by sort asc");
			SqlParameter[] parameters = {
					new SqlParameter("@cid", SqlDbType.VarChar,100)};
			parameters[0].Value = cid ?? string.Empty;
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}
		#endregion
	}
}
