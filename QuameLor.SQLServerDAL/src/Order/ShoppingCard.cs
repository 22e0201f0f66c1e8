/*
 * Reads and writes shopping-cart rows in one SQL Server table, one row per product a user has put
 * in the cart. Every method builds its SQL text and hands it to SQLServerHelper or, for the paged
 * list, to DataByPage. The methods share only the table name. Single rows are found by the
 * identity Id that Add returns, and whole carts are found by UserId. UpateTheShopCart moves a cart
 * from one UserId to another.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Order;
using QuameLor.Model.Order;
using QuameLor.Common.DataBase;

namespace QuameLor.SQLServerDAL.Order
{
	/// <summary>
	/// 数据访问类:ShoppingCard
	/// </summary>
	public class ShoppingCard:IShoppingCard
	{
		/// <summary>
		/// Table name used by every statement in this class except UpateTheShopCart, which names
		/// mx_shoppingcard directly.
		/// </summary>
		private string tableName = "mx_ShoppingCard";
		public ShoppingCard()
		{
            tableName = "mx_ShoppingCard";
        }

		#region  BasicMethod

/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int proId, string userid)
		{
            // The count(1) query matches on both ProId and UserId, so the result tells whether
            // this user already has this product in the cart, whatever its Id.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from " + tableName);
            strSql.Append(" where ProId=@ProId and UserId=@UserId ");
            SqlParameter[] parameters = {
					new SqlParameter("@ProId", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.VarChar,50)			};
            parameters[0].Value = proId;
            parameters[1].Value = userid;

            return SQLServerHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Order.ShoppingCard model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + tableName + "(");
            strSql.Append("ProId,UserId,Quantity,Payment,PaymentZip,OtherParas,Remark,ShoppingDate)");
            strSql.Append(" values (");
            strSql.Append("@ProId,@UserId,@Quantity,@Payment,@PaymentZip,@OtherParas,@Remark,@ShoppingDate)");
            // Sends the insert and the identity select as one batch, so GetSingle's scalar is the
            // Id of the new row and Convert.ToInt32 turns it into the return value.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@ProId", SqlDbType.VarChar,50),
					new SqlParameter("@UserId", SqlDbType.VarChar,50),
					new SqlParameter("@Quantity", SqlDbType.VarChar,50),
					new SqlParameter("@Payment", SqlDbType.VarChar,50),
					new SqlParameter("@PaymentZip", SqlDbType.VarChar,50),
					new SqlParameter("@OtherParas", SqlDbType.VarChar,5000),
					new SqlParameter("@Remark", SqlDbType.VarChar,5000),
					new SqlParameter("@ShoppingDate", SqlDbType.DateTime)};
            // Values are set by array index, so each position must match the parameter declared at
            // that position in the array above.
            parameters[0].Value = model.ProId;
            parameters[1].Value = model.UserId;
            parameters[2].Value = model.Quantity;
            parameters[3].Value = model.Payment;
            parameters[4].Value = model.PaymentZip;
            parameters[5].Value = model.OtherParas;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.ShoppingDate;

            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                return 1;
            }

            return Convert.ToInt32(obj);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.Order.ShoppingCard model)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + tableName + " set ");
            strSql.Append("ProId=@ProId,");
            strSql.Append("UserId=@UserId,");
            strSql.Append("Quantity=@Quantity,");
            strSql.Append("Payment=@Payment,");
            strSql.Append("PaymentZip=@PaymentZip,");
            strSql.Append("OtherParas=@OtherParas,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("ShoppingDate=@ShoppingDate");
            strSql.Append(" where Id=@Id ");
            // @Id is first in this array, so the model values start at index 1. All eight columns
            // are overwritten, not just the changed ones.
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4),
					new SqlParameter("@ProId", SqlDbType.VarChar,50),
					new SqlParameter("@UserId", SqlDbType.VarChar,50),
					new SqlParameter("@Quantity", SqlDbType.VarChar,50),
					new SqlParameter("@Payment", SqlDbType.VarChar,50),
					new SqlParameter("@PaymentZip", SqlDbType.VarChar,50),
					new SqlParameter("@OtherParas", SqlDbType.VarChar,5000),
					new SqlParameter("@Remark", SqlDbType.VarChar,5000),
					new SqlParameter("@ShoppingDate", SqlDbType.DateTime)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.ProId;
            parameters[2].Value = model.UserId;
            parameters[3].Value = model.Quantity;
            parameters[4].Value = model.Payment;
            parameters[5].Value = model.PaymentZip;
            parameters[6].Value = model.OtherParas;
            parameters[7].Value = model.Remark;
            parameters[8].Value = model.ShoppingDate;

            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string strSql = "Update " + tableName + " set ";
            // Doubling every ] keeps the whole name inside one bracketed identifier: "a]b" becomes
            // "[a]]b]". A null name becomes the empty identifier "[]".
            strSql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            strSql += " where Id=@Id ";
            // These parameters are built from name and value only, so the SQL type is inferred
            // from the runtime type of value.
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@Id", id)};

            // The statement has no select, so the count of rows changed is returned.
            object obj = SQLServerHelper.ExecuteSql(strSql, parameters);
            if (obj == null)
            {
                return 0;
            }

            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int Id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from " + tableName);
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Unlike Delete(int), this removes every row for the user, which empties the whole cart in
        /// one statement.
        /// </summary>
        public void Delete(string UserId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from " + tableName);
            strSql.Append(" where UserId=@UserId ");
            SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.VarChar,50)			};
            parameters[0].Value = UserId;

            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public  QuameLor.Model.Order.ShoppingCard GetModel(int Id)
		{
			
            StringBuilder strSql = new StringBuilder();
            // Id identifies one row, so top 1 only bounds the result. When no row matches, the
            // method returns null rather than an empty model.
            strSql.Append("select  top 1 Id,ProId,UserId,Quantity,Payment,PaymentZip,OtherParas,Remark,ShoppingDate from " + tableName);
            strSql.Append(" where Id=@Id ");
            SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            QuameLor.Model.Order.ShoppingCard model = new QuameLor.Model.Order.ShoppingCard();
            DataSet ds = SQLServerHelper.Query(strSql.ToString(), parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
                // A NULL column turns into "" through ToString. Id and ShoppingDate are parsed
                // only when non-empty, so a NULL leaves the model's default, while the text
                // columns simply become "".
                if (ds.Tables[0].Rows[0]["Id"].ToString() != "")
                {
                    model.Id = int.Parse(ds.Tables[0].Rows[0]["Id"].ToString());
                }
                model.ProId = ds.Tables[0].Rows[0]["ProId"].ToString();
                model.UserId = ds.Tables[0].Rows[0]["UserId"].ToString();
                model.Quantity = ds.Tables[0].Rows[0]["Quantity"].ToString();
                model.Payment = ds.Tables[0].Rows[0]["Payment"].ToString();
                model.PaymentZip = ds.Tables[0].Rows[0]["PaymentZip"].ToString();
                model.OtherParas = ds.Tables[0].Rows[0]["OtherParas"].ToString();
                model.Remark = ds.Tables[0].Rows[0]["Remark"].ToString();
                if (ds.Tables[0].Rows[0]["ShoppingDate"].ToString() != "")
                {
                    // The date goes through its current-culture string and back with
                    // DateTime.Parse in the same culture.
                    model.ShoppingDate = DateTime.Parse(ds.Tables[0].Rows[0]["ShoppingDate"].ToString());
                }
                return model;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public DataByPage GetList(string userid)
		{
            DataByPage objDataPage = new DataByPage();
            // The clause starts with "1=1", so this optional fragment can be appended with a
            // leading "and" whether or not a user filter is present.
            string where = "";
            if (!userid.Equals(""))
            {
                where = " and UserId='" + userid.Replace("'", "''") + "' ";
            }
            // Each of the eight subqueries reads one mx_product column for the product whose
            // pro_ID equals this row's ProId, so every cart row carries the product's name,
            // thumbnail, cid, prices and points. A product with no match gives NULL in those
            // columns. Rows are ordered by ascending id.
            objDataPage.Sql = "[select] *,(select pro_Name from mx_product where pro_ID=" + tableName + ".ProId)as proName ,(select pro_Thumbnail from mx_product where pro_ID=" + tableName + ".ProId)as proThumbnail ,(select cid from mx_product where pro_ID=" + tableName + ".ProId)as cid ,(select pro_MarketPrice from mx_product where pro_ID=" + tableName + ".ProId)as proMarketPrice ,(select Pro_ShopPrice from mx_product where pro_ID=" + tableName + ".ProId)as ProShopPrice ,(select pro_IntegralPrice from mx_product where pro_ID=" + tableName + ".ProId)as proIntegralPrice ,(select pro_DonateIntegral from mx_product where pro_ID=" + tableName + ".ProId)as proDonateIntegral ,(select pro_EPoints from mx_product where pro_ID=" + tableName + ".ProId)as proEPoints [from] " + tableName + " [where] 1=1 " + where + "  [order by] id asc";
            // The Sql text must be set before GetRecordSetByPage is called, and the returned
            // object is the one that holds the fetched page.
            objDataPage.GetRecordSetByPage();
            return objDataPage; 
		}
        public DataTable GetListByUser(string userid)
        {
            // A null userid is treated as "", so the query matches rows whose UserId is the empty
            // string. Only the first table of the DataSet is returned.
            string strSql = "select * from "+tableName+" where UserId='" + (userid ?? "").Replace("'", "''") + "'";
            return SQLServerHelper.Query(strSql).Tables[0];
        }
        /// <summary>
        /// 更新购物车中用户Id
        /// </summary>
        /// <param name="oldUserId">原始的userId</param>
        /// <param name="newUserId">要被替换的userId</param>
        /// <returns>0:表示失败</returns>
        public int UpateTheShopCart(string oldUserId,string newUserId)
        {
            // Rewrites the UserId on every row owned by oldUserId, so the whole cart moves to
            // newUserId in one statement. Both ids have their quotes doubled, as in GetList.
            string strSql = "update mx_shoppingcard set UserId='"+(newUserId ?? "").Replace("'", "''")+"' where UserId='"+(oldUserId ?? "").Replace("'", "''")+"'";
            // Returns ExecuteSql's value. If no row has oldUserId, this is 0, the same value the
            // summary above gives for failure.
            return SQLServerHelper.ExecuteSql(strSql);
        }
		#endregion  BasicMethod
	}
}
