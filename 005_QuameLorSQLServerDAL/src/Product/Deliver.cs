using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:Deliver(配送方式)
	/// </summary>
	public class Deliver:IDeliver
	{
		#region IDeliver 成员

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.Deliver GetModelByID(int id)
		{
			QuameLor.Model.Product.Deliver model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 id,name,description,inceptprice,isused from mx_deliver ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Product.Deliver();
					model.ID = Convert.ToInt32(dataReader["id"]);
					model.Name = Convert.ToString(dataReader["name"]);
					model.Description = Convert.ToString(dataReader["description"]);
					model.InceptPrice = Convert.ToDecimal(dataReader["inceptprice"]);
					model.IsUsed = Convert.ToInt32(dataReader["isused"]);
				}
			}
			return model;
		}
		#endregion
	}
}
