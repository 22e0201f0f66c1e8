/*
 * Stores and loads group-buy online sign-up rows in mx_groupbuy_onlinesignupinfo. Writes build SQL
 * text around the shared " Where [id] = @id" clause and take their parameters from ValueParas or
 * ValueIDPara, whose names must match the placeholders in that text. Reads either go through
 * SQLServerHelper.Query and GetModel, which maps a DataRow by column name, or return a DataByPage
 * whose bracket-keyword query is set before GetRecordSetByPage runs. The only instance state is
 * the cached select prefix behind SelectSequel.
 */
#region  此类所引用的程序集
using System;
using System.Data;
using QuameLor.Model.Product;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
#endregion
namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// GroupBuy_OnlineSignUpInfo DALClass
	/// </summary>
	public class GroupBuy_OnlineSignUpInfo : IGroupBuy_OnlineSignUpInfo
	{
		#region 变量定义
		/// <summary>
		/// An empty string means "not yet set"; the SelectSequel getter fills in the default on
		/// first read.
		/// </summary>
		private string selectSequel = string.Empty;
		#endregion
 
		#region 构造函数方法
		/// <summary>
		/// 构造函数
		/// </summary>
		public GroupBuy_OnlineSignUpInfo(){}
		#endregion

		#region 公共属性,方法
		#region 公共属性
		/// <summary>
		/// The getter tests for the empty string, so assigning string.Empty makes the next read
		/// return the default again. The default adds a constant column PersistStatus with value 1
		/// to every row, and it ends with a space so a where clause can follow directly.
		/// </summary>
		protected string SelectSequel
		{
			get
			{
				if( selectSequel == string.Empty )
					selectSequel = "Select *,1 PersistStatus  From [mx_groupbuy_onlinesignupinfo] ";
				return selectSequel;
			}
			set
			{
				selectSequel = value;
			}
		}
		protected string UpdateWhereSequel
		{
			get
			{
				return " Where [id] = @id";
			}
		}
		#endregion
		/// <summary>
		/// 添加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model)
		{
			// The array from ValueParas also carries @id, which the insert text does not
			// reference.
			SqlParameter[] parameters = ( SqlParameter[] )ValueParas( model ); 
			string s = "Insert into [mx_groupbuy_onlinesignupinfo](";
			s += "[sid], [uid], [name], [qq], [deposit], [createtime], [count], [state], [signupcount], [sex], [tel], [address], [content])";
			s += "Values(";
			// scope_IDENTITY() yields the id generated by this insert in the current scope, so Add
			// returns the new row id, or 0 when the helper gives back null.
			s += "@sid, @uid,@name,@qq,@deposit,@createtime,@count,@state,@signupcount,@sex,@tel,@address,@content) Select scope_IDENTITY() ";
			object obj= SQLServerHelper.GetSingle(s,parameters);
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
		/// 根据Id删除一条数据
		/// </summary>
		public void Delete(int id)
		{ 
			string s = "Delete From [mx_groupbuy_onlinesignupinfo]" + UpdateWhereSequel; 
			SqlParameter[] parameters = ( SqlParameter[] )ValueIDPara( id ); 
			SQLServerHelper.ExecuteSql(s,parameters); 
		}
		/// <summary>
		/// 修改一条数据
		/// </summary>
		public int Amend(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model)
		{
			string s = "Update [mx_groupbuy_onlinesignupinfo] set  ";
			// Every column except id is overwritten from the model, so fields left at their
			// defaults are written as defaults; the @id from ValueParas selects the row.
			s += "[sid] =@sid ,[uid] =@uid ,[name]=@name ,[qq] =@qq ,[deposit] =@deposit ,[createtime] =@createtime ,[count] =@count,[state] =@state,[signupcount] =@signupcount,[sex] =@sex,[tel] =@tel,[address] =@address,[content] =@content";
			s += UpdateWhereSequel;
			// The helper's result is returned as an int, or 0 when it is null.
			object obj= SQLServerHelper.ExecuteSql(s,( SqlParameter[] )ValueParas( model ));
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
		/// 修改单个字段
		/// </summary>
		public int Amend(int id,string columnName,object value)
		{
			string s = "Update [mx_groupbuy_onlinesignupinfo] set ";
			// The column name is bracketed with "]" doubled, e.g. "a]b" becomes "[a]]b]"; a null
			// name gives "[]".
			s += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
			s += UpdateWhereSequel;			
			SqlParameter[] param = new SqlParameter[] {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", id)
			}; 
			object obj= SQLServerHelper.ExecuteSql(s,param);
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
		/// 根据一个DataRow装载返回一个对象
		/// </summary>
		public QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo GetModel(DataRow row)
		{  
			QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model = new QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo();
			// A null row yields null rather than an empty model.
			if (row != null)
			{                
				// Each value goes through ToString and then Parse, so a DBNull numeric or date
				// column becomes an empty string and Parse throws; text columns just receive an
				// empty string.
				model.ID=int.Parse(row["id"].ToString());
				model.SID=int.Parse(row["sid"].ToString());
				model.UID=int.Parse(row["uid"].ToString());
				model.Name=row["name"].ToString();
				model.QQ=row["qq"].ToString();
				model.Deposit=decimal.Parse(row["deposit"].ToString());
				// The date is turned into text and parsed back, both using the current culture.
				model.CreateTime=DateTime.Parse(row["createtime"].ToString());
				model.Count=row["count"].ToString();
				model.State=int.Parse(row["state"].ToString());
				model.SignUpCount=int.Parse(row["signupcount"].ToString());
				model.Sex=int.Parse(row["sex"].ToString());
				model.Tel=row["tel"].ToString();
				model.Address=row["address"].ToString();
				model.Content=row["content"].ToString();
				return model;
			}
			return null;
		}
		/// <summary>
		/// 根据Id得到一条记录数
		/// </summary>
		public QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo GetModelID(int id)
		{
			string s = SelectSequel + UpdateWhereSequel ;
			SqlParameter[] parameters = ( SqlParameter[] )ValueIDPara( id );
			DataSet data = SQLServerHelper.Query(s,parameters);
			// The first table of the DataSet is used, and only its first matching row is mapped;
			// no rows gives null.
			if(data.Tables[0].Rows.Count>0)
			{
				return GetModel( data.Tables[0].Rows[0] );
			}  
			return null;	
		}
		/// <summary>
		/// 获取报名列表
		/// </summary>
		/// <param name="sid">商品编号</param>
		/// <returns></returns>
		public DataTable GetActivityList(string sid)
		{
            // SelectSequel ends with a space, so this yields "... From
            // [mx_groupbuy_onlinesignupinfo] Where [sid] = @sid"; rows come back with
            // PersistStatus and in no set order.
            string s = SelectSequel + "Where [sid] = @sid";
			SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@sid", SqlDbType.VarChar,100)};
			parameters[0].Value = sid;
			return SQLServerHelper.Query(s,parameters).Tables[0];
		}
		/// <summary>
		/// 获取分页列表
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage db = new DataByPage();
			// Sql is set before GetRecordSetByPage; PageSize is not assigned here.
			string sql = "[select] * [from] mx_groupbuy_onlinesignupinfo [where] 1=1 [order by] id asc";
			db.Sql = sql;
			db.GetRecordSetByPage();
			return db;
		}
        /// <summary>
        /// 分页查询列表
        /// </summary>
        /// <param name="orderfield">排序</param>
        /// <param name="pagesize">取回的页数</param>
        /// <param name="Conditions">条件</param>
        /// <returns></returns>
        public DataByPage GetList(string orderfield, int pagesize,string Conditions)
        {
            // Conditions follows "1=1" directly, so it should start with an operator such as " and
            // ...". orderfield must carry the whole ordering clause, because none is written here;
            // when both are empty the query has no ordering.
            string sql = "[select] * [from] mx_groupbuy_onlinesignupinfo [where] 1=1 "+Conditions+" "+orderfield;
            DataByPage db = new DataByPage();
            db.Sql = sql;
            // PageSize is assigned before GetRecordSetByPage so that the fetch uses it.
            db.PageSize = pagesize;
            db.GetRecordSetByPage();
            return db;
        }
		/// <summary>
		/// 得到一个值条件参数
		/// </summary>
		public IDbDataParameter[] ValueParas(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model)
		{
			// Positions 0 to 13 are paired with model fields below by index, so adding a parameter
			// means extending both lists in the same order.
			SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@sid", SqlDbType.Int,4),
					new SqlParameter("@uid", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.VarChar,100),
					new SqlParameter("@qq", SqlDbType.VarChar,50),
					new SqlParameter("@deposit", SqlDbType.Float,8),
					new SqlParameter("@createtime", SqlDbType.DateTime,8),
					new SqlParameter("@count", SqlDbType.VarChar,100),
					new SqlParameter("@state", SqlDbType.TinyInt,1),
					new SqlParameter("@signupcount", SqlDbType.Int,4),
					new SqlParameter("@sex", SqlDbType.TinyInt,1),
                    new SqlParameter("@tel", SqlDbType.VarChar,20),
					new SqlParameter("@address", SqlDbType.VarChar,500),
                    new SqlParameter("@content", SqlDbType.VarChar, 200)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.SID;
            parameters[2].Value = model.UID;
            parameters[3].Value = model.Name;
            parameters[4].Value = model.QQ;
            parameters[5].Value = model.Deposit;
            parameters[6].Value = model.CreateTime;
            parameters[7].Value = model.Count;
            parameters[8].Value = model.State;
            parameters[9].Value = model.SignUpCount;
            parameters[10].Value = model.Sex;
            parameters[11].Value = model.Tel;
            parameters[12].Value = model.Address;
            parameters[13].Value = model.Content;
			return parameters;
		}
		/// <summary>
		/// 得到一个值ID参数
		/// </summary>
		public IDbDataParameter[] ValueIDPara(int id)
		{
			SqlParameter[] plist = new SqlParameter[]{
					new SqlParameter("@id", id)
			}; 
			// The type is set to Int32 explicitly rather than left to inference from the value.
			plist[0].DbType = DbType.Int32;
			return plist;
		}
		#endregion
	}
}
