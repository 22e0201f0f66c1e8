/*
 * Looks up the order card linked to a product in mx_ordercardinfo and returns only its id and
 * productid, or null when the product has none.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.OrderCard;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.OrderCard
{
	/// <summary>
	/// 数据访问类:OrderCardInfo(订单卡)
	/// </summary>
	public class OrderCardInfo:IOrderCardInfo
	{
		#region IOrderCardInfo 成员

		/// <summary>
		/// 按商品得到订单卡（没有时为 null）
		/// </summary>
		public QuameLor.Model.OrderCard.OrderCardInfo GetModelProductID(int ProductId)
		{
			QuameLor.Model.OrderCard.OrderCardInfo model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,productid from mx_ordercardinfo ");
			// When several cards share a product, order by id desc with top 1 picks the one with
			// the highest id.
			strSql.Append(" where productid=@productid order by id desc");
			SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4)};
			parameters[0].Value = ProductId;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					// Only ID and ProductID are filled; other fields of the model keep their
					// defaults.
					model = new QuameLor.Model.OrderCard.OrderCardInfo();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.ProductID = Convert.ToInt32(dataReader["productid"]);
				}
			}
			return model;
		}
		#endregion
	}
}
