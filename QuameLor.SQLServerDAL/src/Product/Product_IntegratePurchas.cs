/*
 * Stores and reads points-purchase activity rows in mx_productintegratepurchase. Inserts and full
 * updates both take their parameters from ValueParas, which maps every model property to a named
 * parameter. Single-row reads build their text from SelectSequel plus UpdateWhereSequel and turn
 * the first DataRow into a model through GetModel. Deletes take a comma list of ids that is
 * filtered down to integers first. List methods give DataByPage a bracketed query, setting Sql
 * before calling GetRecordSetByPage.
 */
using System;
using System.Data;
using QuameLor.Common.DataBase;
using QuameLor.IDAL.Product;
using System.Text;
using System.Data.SqlClient;

namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:商品积分购买活动
	/// </summary>
	public class Product_IntegratePurchas:IProduct_IntegratePurchas
	{
		#region  BasicMethod

		/// <summary>
		/// 插入一条数据
		/// </summary>
		public  int Add(QuameLor.Model.Product.Product_IntegratePurchas model)
		{
			// The array also carries @id, which the insert text does not reference; the other ten
			// parameters match the column list by name.
			SqlParameter[] prams = (SqlParameter[])ValueParas(model);

			string strSql = "Insert into [mx_productintegratepurchase](";
            strSql += "[productid], [productName], [startime], [endtime], [deposit], [count], [donateintegral], [laddercount], [ladderPrice], [description])";
			strSql += "Values(";
            // Select scope_IDENTITY() runs in the same batch and returns the id generated for this
            // insert, which GetSingle hands back as the first cell; when no cell comes back the
            // method returns 0.
            strSql += "@productid, @productName,@startime,@endtime,@deposit,@count,@donateintegral,@laddercount,@ladderPrice,@description) Select scope_IDENTITY() ";

			object obj = QuameLor.Common.DataBase.SQLServerHelper.GetSingle(strSql, prams);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public  void Delete(string ID)
        {
		StringBuilder idList = new StringBuilder();
		foreach (string part in (ID ?? string.Empty).Split(','))
		{
			int value;
			// Each part is trimmed of spaces and single quotes before parsing, and only parts that
			// parse are kept, so "3, '7',x" yields the list 3,7.
			if (int.TryParse(part.Trim().Trim('\''), out value))
			{
				idList.Append(idList.Length > 0 ? "," : "").Append(value);
			}
		}
		StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_productintegratepurchase ");
		strSql.Append(" where id in ("+idList.ToString()+") ");
		SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Amend(QuameLor.Model.Product.Product_IntegratePurchas model)
        {
        string strSql = "Update [mx_productintegratepurchase] set  ";
            // Every column is overwritten from the model, so the caller must pass a fully loaded
            // model; the row is chosen by model.ID through @id.
            strSql += "[productid] =@productid ,[productName] =@productName ,[startime]=@startime ,[endtime] =@endtime ,[deposit] =@deposit ,[count] =@count ,[donateintegral] =@donateintegral,[laddercount] =@laddercount,[ladderPrice] =@ladderPrice,[description] =@description";
        strSql += UpdateWhereSequel;

        object obj=QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(strSql, (SqlParameter[])ValueParas(model));
			if (obj == null)
			{
				return 0;
			}
			else
			{
               return Convert.ToInt32(obj);
			}
        }
		/// <summary>
		/// 更新设置指定的值
		/// </summary>
		/// <param name="id">需要修改的数据ID</param>
		/// <param name="columnName">需要修改数据的字段名称</param>
		/// <param name="value">要修改的数据值</param>
		/// <returns>成功返回大于0</returns>
		public int Amend(int id, string columnName, object value)
		{
            string sql = "Update [mx_productintegratepurchase] set ";
			// The column name is bracketed with ] doubled; @Value takes its SQL type from the
			// runtime type of value.
			sql = sql + "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
			sql += UpdateWhereSequel;
			SqlParameter[] paras = { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
			object obj = QuameLor.Common.DataBase.SQLServerHelper.ExecuteSql(sql, paras);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 根据DataRow创建实体对象。
		/// </summary>
		public  QuameLor.Model.Product.Product_IntegratePurchas GetModel(DataRow row)
		{
			if (row != null)
			{
				QuameLor.Model.Product.Product_IntegratePurchas model = new QuameLor.Model.Product.Product_IntegratePurchas();     
                // Each numeric and date column is parsed from its ToString text, so these columns
                // must hold a value; a NULL reads as an empty string and the parse throws.
                model.ID = int.Parse(row["id"].ToString());
				model.ProductID=int.Parse(row["productid"].ToString()); 
				model.ProductName=row["productName"].ToString();
                model.StartTime = Convert.ToDateTime(row["startime"].ToString());
                model.EndTime = Convert.ToDateTime(row["endtime"].ToString());
                model.Deposit = decimal.Parse(row["deposit"].ToString());
                model.Count = int.Parse(row["count"].ToString());
                model.DonateIntegral = decimal.Parse(row["donateintegral"].ToString());
                model.LadderCount = row["laddercount"].ToString(); 
                model.LadderPrice=row["ladderPrice"].ToString(); 
                model.Description=row["description"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public  QuameLor.Model.Product.Product_IntegratePurchas GetModelID(int id)
		{
			// Builds Select *,1 PersistStatus From [mx_productintegratepurchase]  Where [id] = @id
			// and keeps only the first returned row; no row gives null.
			string strSql = SelectSequel + UpdateWhereSequel;
			SqlParameter[] paras = { new SqlParameter("@id", id) };

			DataSet ds = QuameLor.Common.DataBase.SQLServerHelper.Query(strSql, paras);
			if (ds.Tables[0].Rows.Count > 0)
			{
				return GetModel(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}
        ///<summary>
        ///根据商品ID得到第一个对象实体
        ///</summary>
        public QuameLor.Model.Product.Product_IntegratePurchas GetModelProductID(int ProductId)
        {
            // Several activities may share one product id, and with no ORDER BY the query does not
            // fix which of them comes first.
            string strSql = SelectSequel + " Where [productid] = @productid";
            SqlParameter[] paras = { new SqlParameter("@productid", ProductId) };

            DataSet ds = QuameLor.Common.DataBase.SQLServerHelper.Query(strSql, paras);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return GetModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public DataByPage GetList()
        {
            DataByPage list = new DataByPage();
            list.Sql = "[select] * [from] mx_productintegratepurchase [where] 1=1 [order by] id asc";
            list.GetRecordSetByPage();
            return list;
        }
		#endregion  BasicMethod

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataByPage GetList(string orderfield, int pagesize, string Conditions)
        {
            DataByPage list = new DataByPage();
            // Conditions is placed right after 1=1 and orderfield after it, so Conditions is
            // expected to begin with a connector such as and, and orderfield must carry the
            // ordering clause in the same bracketed form.
            list.Sql = "[select] * [from] mx_productintegratepurchase [where] 1=1 " + Conditions + " " + orderfield;
            list.PageSize = pagesize;
            list.GetRecordSetByPage();
            return list;
        }

		#region BasicMethod

		/// <summary>
		/// Backing field for SelectSequel; empty means it has not been filled yet.
		/// </summary>
		private string selectSequel = string.Empty;
		protected string SelectSequel
		{
			set { selectSequel = value;}
			get 
			{
				// Filled lazily on first read; setting SelectSequel to an empty string makes the
				// next read restore this default. The constant column PersistStatus is added to
				// every row, but GetModel does not read it.
				if (selectSequel == string.Empty)
					selectSequel = "Select *,1 PersistStatus  From [mx_productintegratepurchase] ";
				return selectSequel;
			}
		}
		protected string UpdateWhereSequel
		{
			// Shared by the full update, the single-column update and GetModelID, so each of them
			// needs an @id parameter.
			get { return " Where [id] = @id"; }
		}

		/// <summary>
		/// 设置参数值
		/// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.Product_IntegratePurchas model)
		{
			SqlParameter[] prams = { 
            		new SqlParameter("@id", SqlDbType.Int,4),	
				new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@productName", SqlDbType.VarChar,200),
					new SqlParameter("@startime", SqlDbType.DateTime),
					new SqlParameter("@endtime", SqlDbType.DateTime),
					new SqlParameter("@deposit", SqlDbType.Float),
					new SqlParameter("@count", SqlDbType.Int,4),
					new SqlParameter("@donateintegral", SqlDbType.Float),
					new SqlParameter("@laddercount", SqlDbType.NVarChar,100),
					new SqlParameter("@ladderPrice", SqlDbType.NVarChar,100),
					new SqlParameter("@description", SqlDbType.NVarChar,2000)};
			// Values are assigned by index, so this order has to match the declaration order
			// above; Deposit and DonateIntegral are sent as Float.
			prams[0].Value = model.ID;
			prams[1].Value = model.ProductID;
			prams[2].Value = model.ProductName;
			prams[3].Value = model.StartTime;
			prams[4].Value = model.EndTime;
			prams[5].Value = model.Deposit;
			prams[6].Value = model.Count;
			prams[7].Value = model.DonateIntegral;
			prams[8].Value = model.LadderCount;
			prams[9].Value = model.LadderPrice;
			prams[10].Value = model.Description;
			return prams;
		}

		/// <summary>
		/// 设置参数值
		/// </summary>
		public IDbDataParameter[] ValueIDPara(int id)
		{
			// A single Int32 @id parameter for statements keyed by id.
			SqlParameter[] prams ={	new SqlParameter("@id",id) };
			prams[0].DbType=DbType.Int32;
			return prams;
		}    
		#endregion BasicMethod
	}
}
