/*
 * Reads and writes recipient address rows in mx_magazine. Add and the full Amend both take their
 * parameters from ValueParas, so every @name in their SQL must exist in that set. The readers map
 * columns by ordinal, so the select lists and the indexes 0 to 12 must stay in the same order. A
 * single-column Amend escapes the column name and binds the value. Delete turns a loose id list
 * into integers before building the IN clause. The two GetList overloads hand ordered query text
 * to DataByPage for paging.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using QuameLor.IDAL;
using QuameLor.SQLServerDAL;
using QuameLor.Common.DataBase;
using QuameLor.Model;

namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// 数据访问类:Magazine
	/// </summary>
	public class Magazine:QuameLor.IDAL.Member.IMagazine
	{   
		public int  Add(QuameLor.Model.Member.Magazine model)
		{
			// ValueParas builds SqlParameter objects behind its IDbDataParameter[] return type, so
			// this cast succeeds.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_magazine(");
			strSql.Append("recivename,province,city,borough,address,zip,phone,mobile,createdate,state,replace1,replace2)");
			strSql.Append(" values (");
			strSql.Append("@recivename,@province,@city,@borough,@address,@zip,@phone,@mobile,@createdate,@state,@replace1,@replace2)");
            strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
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
		/// Overwrites every column, createdate included, on the row whose id equals model.ID. No
		/// row changes when that id does not exist.
		/// </summary>
		public void Amend(QuameLor.Model.Member.Magazine model)
		{
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_magazine set ");
			strSql.Append("recivename=@recivename,");
			strSql.Append("province=@province,");
			strSql.Append("city=@city,");
			strSql.Append("borough=@borough,");
			strSql.Append("address=@address,");
			strSql.Append("zip=@zip,");
			strSql.Append("phone=@phone,");
			strSql.Append("mobile=@mobile,");
			strSql.Append("createdate=@createdate,");
			strSql.Append("state=@state,");
			strSql.Append("replace1=@replace1,");
			strSql.Append("replace2=@replace2");
			strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}
		
		/// <summary>
		/// Builds the IN list only from parts that parse as integers. For example, "5, '7',x,9"
		/// trims to "5", "7", "x" and "9", keeps 5, 7 and 9, and runs in (5,7,9).
		/// </summary>
		public void Delete(string id)
		{	
			List<string> ids = new List<string>();
			foreach (string part in (id ?? "").Split(','))
			{
				int value;
				// Trim strips only spaces and single quotes at the ends of each part.
				// Re-serializing the parsed value means only canonical integers reach the SQL:
				// "007" becomes 7 and "+3" becomes 3.
				if (int.TryParse(part.Trim(' ', '\''), out value)) ids.Add(value.ToString());
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_magazine ");
			strSql.Append(" where [id] in ("+string.Join(",", ids)+") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
		}

        /// <summary>
        /// 更新指定字段
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="columnName">字段名</param>
        /// <param name="value">字段值</param>
        /// <returns>查询结果，无结果时为0</returns>
        public int Amend(int id, string columnName, object value)
        {
            string _SqlText = "Update [mx_magazine] set ";
            // Any ']' in the name is doubled so the name stays a single bracketed identifier; for
            // example, "a]b" becomes [a]]b]. The value is bound as @Value with its type inferred
            // from the object.
            _SqlText += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            // UpdateWhereSequel adds " Where [id] = @id", which is satisfied by the @id parameter
            // built below.
            _SqlText += UpdateWhereSequel;

            SqlParameter[] _param = new SqlParameter[2];
            _param[0] = new SqlParameter("@Value", value);
            _param[1] = new SqlParameter("@id", id);

            object obj = SQLServerHelper.ExecuteSql(_SqlText, _param);
            // A null result from ExecuteSql becomes 0; anything else is converted to int.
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
		/// Returns the row with this id as a model, or null when there is none.
		/// </summary>
		public QuameLor.Model.Member.Magazine GetModelByID(int id)
		{	
			QuameLor.Model.Member.Magazine model=new QuameLor.Model.Member.Magazine();
			StringBuilder strSql=new StringBuilder();			
			// The column order here must match the ordinals read below: id is 0 and replace2 is
			// 12.
			strSql.Append("select  top 1 id,recivename,province,city,borough,address,zip,phone,mobile,createdate,state,replace1,replace2 from mx_magazine ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
			
			// The reader is disposed in the finally block, so a failed conversion does not leave
			// it open. A NULL in createdate or state makes the conversion throw, while NULL text
			// columns become empty strings.
			SqlDataReader dataReader=SQLServerHelper.ExecuteReader(strSql.ToString(),parameters);
			try
			{
				if(dataReader != null  && dataReader.Read())
				{
					model.ID=Convert.ToInt32(dataReader[0]);
					model.ReciveName=Convert.ToString(dataReader[1]);
					model.Province=Convert.ToString(dataReader[2]);
					model.City=Convert.ToString(dataReader[3]);
					model.Borough=Convert.ToString(dataReader[4]);
					model.Address=Convert.ToString(dataReader[5]);
					model.Zip=Convert.ToString(dataReader[6]);
					model.Phone=Convert.ToString(dataReader[7]);
					model.Mobile=Convert.ToString(dataReader[8]);
					model.CreateDate=Convert.ToDateTime(dataReader[9]);
					model.State=Convert.ToInt32(dataReader[10]);
					model.Replace1=Convert.ToString(dataReader[11]);
					model.Replace2=Convert.ToString(dataReader[12]);
				}
				else
				{
					model=null;
				}
			}
			finally
			{
				if(dataReader != null) dataReader.Dispose();
            }
			return model;
		}

		/// <summary>
		/// Returns every row, in no fixed order because there is no order by. The result is an
		/// empty list, never null, when the table is empty or no reader comes back.
		/// </summary>
		public List<QuameLor.Model.Member.Magazine> GetAll()
		{
			List<QuameLor.Model.Member.Magazine> models = new List<QuameLor.Model.Member.Magazine>() ;
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select  id,recivename,province,city,borough,address,zip,phone,mobile,createdate,state,replace1,replace2 from mx_magazine ");
			
			SqlDataReader dataReader=SQLServerHelper.ExecuteReader(strSql.ToString());
			try
			{
				if(dataReader != null )
				{
					while (dataReader.Read())
					{
						
							// A new model is created for each row, so each list entry is a
							// separate object.
							QuameLor.Model.Member.Magazine model=new QuameLor.Model.Member.Magazine();

						model.ID=Convert.ToInt32(dataReader[0]);
						model.ReciveName=Convert.ToString(dataReader[1]);
						model.Province=Convert.ToString(dataReader[2]);
						model.City=Convert.ToString(dataReader[3]);
						model.Borough=Convert.ToString(dataReader[4]);
						model.Address=Convert.ToString(dataReader[5]);
						model.Zip=Convert.ToString(dataReader[6]);
						model.Phone=Convert.ToString(dataReader[7]);
						model.Mobile=Convert.ToString(dataReader[8]);
						model.CreateDate=Convert.ToDateTime(dataReader[9]);
						model.State=Convert.ToInt32(dataReader[10]);
						model.Replace1=Convert.ToString(dataReader[11]);
						model.Replace2=Convert.ToString(dataReader[12]);
						models.Add(model);
					}
				}
			}
			finally
			{
				if(dataReader != null) dataReader.Dispose();
            }
			return models;
        }
        /// <summary>
        /// With a null or empty filter, every row is returned. Otherwise the filter is appended
        /// after "where " as given, with the same ordinal mapping as GetAll().
        /// </summary>
        public List<QuameLor.Model.Member.Magazine> GetAll(string strWhere)
        {

            List<QuameLor.Model.Member.Magazine> models = new List<QuameLor.Model.Member.Magazine>();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,recivename,province,city,borough,address,zip,phone,mobile,createdate,state,replace1,replace2 ");
            strSql.Append("from mx_magazine ");
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }

            SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString());
            try
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Member.Magazine model = new QuameLor.Model.Member.Magazine();

                        model.ID = Convert.ToInt32(dataReader[0]);
                        model.ReciveName = Convert.ToString(dataReader[1]);
                        model.Province = Convert.ToString(dataReader[2]);
                        model.City = Convert.ToString(dataReader[3]);
                        model.Borough = Convert.ToString(dataReader[4]);
                        model.Address = Convert.ToString(dataReader[5]);
                        model.Zip = Convert.ToString(dataReader[6]);
                        model.Phone = Convert.ToString(dataReader[7]);
                        model.Mobile = Convert.ToString(dataReader[8]);
                        model.CreateDate = Convert.ToDateTime(dataReader[9]);
                        model.State = Convert.ToInt32(dataReader[10]);
                        model.Replace1 = Convert.ToString(dataReader[11]);
                        model.Replace2 = Convert.ToString(dataReader[12]);
                        models.Add(model);
                    }
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Dispose();
            }

            return models;
        }
        #region  自定义方法
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <returns>DataByPage</returns>
        public DataByPage GetList(string strWhere)
        {
            // Rows are paged in ascending id order under the given condition.
            DataByPage DBP = new DataByPage();
            DBP.Sql = "[select] * [from] mx_magazine ";
            DBP.Sql = DBP.Sql + "[where] " + strWhere;
            DBP.Sql = DBP.Sql + " [order by] id asc";
            DBP.GetRecordSetByPage();
            return DBP;

        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <returns>DataByPage</returns>
        public DataByPage GetList()
        {
            DataByPage DBP = new DataByPage();
            DBP.Sql = "[select] * [from] mx_magazine ";
            // 1=1 keeps a condition after [where] that matches every row.
            DBP.Sql = DBP.Sql + "[where] 1=1";
            DBP.Sql = DBP.Sql + " [order by] id asc";
            DBP.GetRecordSetByPage();
            return DBP;
        }
        #endregion
		

		#region  SqlParameterSet

		
		protected string UpdateWhereSequel
        {
            get
            {
                return " Where [id] = @id";
            }
        }



        public IDbDataParameter[] ValueParas(QuameLor.Model.Member.Magazine model)
        {
            SqlParameter[] _param = 
			{			    
						new SqlParameter("@id", SqlDbType.Int,4) ,            
						new SqlParameter("@recivename", SqlDbType.VarChar,20) ,            
						new SqlParameter("@province", SqlDbType.VarChar,20) ,            
						new SqlParameter("@city", SqlDbType.VarChar,20) ,            
						new SqlParameter("@borough", SqlDbType.VarChar,20) ,            
						new SqlParameter("@address", SqlDbType.VarChar,200) ,            
						new SqlParameter("@zip", SqlDbType.VarChar,50) ,            
						new SqlParameter("@phone", SqlDbType.VarChar,50) ,            
						new SqlParameter("@mobile", SqlDbType.VarChar,50) ,            
						new SqlParameter("@createdate", SqlDbType.DateTime) ,            
						new SqlParameter("@state", SqlDbType.Int,4) ,            
						new SqlParameter("@replace1", SqlDbType.VarChar,200) ,            
						new SqlParameter("@replace2", SqlDbType.VarChar,200) 
						
			};
			
			
			
			_param[0].Value= model.ID;
			
			_param[1].Value= model.ReciveName;
			
			_param[2].Value= model.Province;
			
			_param[3].Value= model.City;
			
			_param[4].Value= model.Borough;
			
			_param[5].Value= model.Address;
			
			_param[6].Value= model.Zip;
			
			_param[7].Value= model.Phone;
			
			_param[8].Value= model.Mobile;
			
			_param[9].Value= model.CreateDate;
			
			_param[10].Value= model.State;
			
			_param[11].Value= model.Replace1;
			
			_param[12].Value= model.Replace2;
			
				
			return _param;
		}

        public IDbDataParameter[] ValueIDPara(int id)
        {
            // The constructor infers the type from the int; setting DbType to Int32 afterwards
            // fixes it explicitly.
            SqlParameter[] _param = { new SqlParameter("@id", id) };
            _param[0].DbType = DbType.Int32;
            return _param;
        }
        #endregion
  
	}
}
