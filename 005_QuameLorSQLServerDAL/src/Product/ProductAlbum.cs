using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:ProductAlbum(商品相册)
	/// </summary>
	public class ProductAlbum:IProductAlbum
	{
		#region IProductAlbum 成员

		/// <summary>
		/// 商品的全部相册图片
		/// </summary>
		public DataTable GetProAlbumAll(int productid)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,productid,descriptoin,originaladdress,thumbnailaddress from mx_productalbum ");
			strSql.Append(" where productid=@productid order by id asc");
			SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4)};
			parameters[0].Value = productid;
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}
		#endregion
	}
}
