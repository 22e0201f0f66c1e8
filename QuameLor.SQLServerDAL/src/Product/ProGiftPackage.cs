/*
 * Reads and writes gift packages in mx_giftpackage through SQLServerHelper, implementing
 * IProGiftPackage. Add and Amend bind all eight data columns plus @id from ValueParas, and
 * single-row reads bind @id through ValueIDPara. Most read methods add fixed filters on top of the
 * caller's condition: State=1 for active rows, Type=0 for the ordinary lists, and Type=1 in
 * GetGift. Ids for Delete pass through SafeIdList. Results come back as mapped models, raw
 * DataSets or a DataByPage paging object, always ordered by sort ascending.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using QuameLor.IDAL;
using QuameLor.IDAL.Product;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.Model.Product;
namespace QuameLor.SQLServerDAL.Product
{
    public class ProGiftPackage : IProGiftPackage
    {
        #region 公用方法
        public int Add(QuameLor.Model.Product.ProGiftPackage model)
        {
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_giftpackage(");
            strSql.Append("GiftName,Groupid,GiftPrice,Price,Type,State,Sort,Notes)");
			strSql.Append(" values (");
            strSql.Append("@GiftName,@Groupid,@GiftPrice,@Price,@Type,@State,@Sort,@Notes)");
			// select @@IDENTITY returns the identity value produced by the insert as the batch's
			// scalar; if GetSingle returns null, Add returns 0.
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

        public void Amend(QuameLor.Model.Product.ProGiftPackage model)
        {
			// All eight data columns are overwritten from the model, with the row matched by
			// model.id, so any model field left unset replaces the stored value.
			SqlParameter[] parameters = (SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_giftpackage set ");
			strSql.Append("GiftName=@GiftName,");
			strSql.Append("Groupid=@Groupid,");
			strSql.Append("GiftPrice=@GiftPrice,");
			strSql.Append("Price=@Price,");
			strSql.Append("Type=@Type,");
			strSql.Append("State=@State,");
			strSql.Append("Sort=@Sort,");
			strSql.Append("Notes=@Notes");
			strSql.Append(" where id=@id ");
			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
        }

        public void Delete(string id)
        {
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_giftpackage ");
			// SafeIdList keeps only the integer parts of id; for example, "4,a, 9" becomes 4,9.
			strSql.Append(" where [id] in (" + SafeIdList(id) + ") ");
			SQLServerHelper.ExecuteSql(strSql.ToString());
        }

		
		public int Amend(int id,string columnName,object value)
		{
            string _TempSqlstr = "Update [mx_giftpackage] set ";
            // The column name is quoted as a T-SQL identifier, in brackets with any ] doubled; the
            // new value is bound as @Value and the row is matched by @id through
            // UpdateWhereSequel.
            _TempSqlstr += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            _TempSqlstr += UpdateWhereSequel;
            SqlParameter[] parameters = { new SqlParameter("@Value",value),
                                        new SqlParameter("@id",id)};            
            // The ExecuteSql result is converted to int, and a null result gives 0.
            object obj = SQLServerHelper.ExecuteSql(_TempSqlstr, parameters);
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
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.Product.ProGiftPackage GetModelByID(int id)
        {
			QuameLor.Model.Product.ProGiftPackage model=new QuameLor.Model.Product.ProGiftPackage();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,GiftName,Groupid,GiftPrice,Price,Type,State,Sort,Notes from mx_giftpackage ");
			// Besides matching the id, the row must have State=1; an inactive or missing package
			// leaves the newly created model unchanged, so the caller gets default values rather
			// than null.
			strSql.Append(" where id=@id  and State=1");
			SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
			using (SqlDataReader dr=SQLServerHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				if(dr!=null && dr.Read())
				{
                    // Columns are read by ordinal, so these assignments follow the select list
                    // order; GiftPrice and Price are converted to decimal.
                    model.id = Convert.ToInt32(dr[0]);
                    model.GiftName = Convert.ToString(dr[1]);
                    model.Groupid = Convert.ToString(dr[2]);
                    model.GiftPrice = Convert.ToDecimal(dr[3]);
                    model.Price = Convert.ToDecimal(dr[4]);
                    model.Type = Convert.ToInt32(dr[5]);
                    model.State = Convert.ToInt32(dr[6]);
                    model.Sort = Convert.ToInt32(dr[7]);
                    model.Notes = Convert.ToString(dr[8]);					
				}
			}
			return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Product.ProGiftPackage> GetAll()
        {
			List<QuameLor.Model.Product.ProGiftPackage> all=new List<QuameLor.Model.Product.ProGiftPackage>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,GiftName,Groupid,GiftPrice,Price,Type,State,Sort,Notes from mx_giftpackage ");
			// Only rows with Type=0 and State=1 are listed; 1=1 just opens the condition.
			strSql.Append(" where 1=1 and Type=0 and State=1");
			strSql.Append(" order by sort asc");
			using (SqlDataReader dr=SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
				if(dr!=null)
				{
					while(dr.Read())
					{
						QuameLor.Model.Product.ProGiftPackage model=new QuameLor.Model.Product.ProGiftPackage();
						model.id = Convert.ToInt32(dr[0]);
						model.GiftName = Convert.ToString(dr[1]);
						model.Groupid = Convert.ToString(dr[2]);
						model.GiftPrice = Convert.ToDecimal(dr[3]);
						model.Price = Convert.ToDecimal(dr[4]);
						model.Type = Convert.ToInt32(dr[5]);
						model.State = Convert.ToInt32(dr[6]);
						model.Sort = Convert.ToInt32(dr[7]);
						model.Notes = Convert.ToString(dr[8]);
						all.Add(model);
					}
				}
			}
			return all;
        }
        public List<QuameLor.Model.Product.ProGiftPackage> GetAll(string strWhere)
        {
            List<QuameLor.Model.Product.ProGiftPackage> all = new List<QuameLor.Model.Product.ProGiftPackage>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,GiftName,Groupid,GiftPrice,Price,Type,State,Sort,Notes from mx_giftpackage ");
            // The Type=0 and State=1 filters are appended together with the caller's condition, so
            // when strWhere is null or empty no where clause is written and rows of every type and
            // state are returned.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " and Type=0 and State=1 ");
            }
            strSql.Append(" order by sort asc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.ProGiftPackage model = new QuameLor.Model.Product.ProGiftPackage();
                        model.id = Convert.ToInt32(dr[0]);
                        model.GiftName = Convert.ToString(dr[1]);
                        model.Groupid = Convert.ToString(dr[2]);
                        model.GiftPrice = Convert.ToDecimal(dr[3]);
                        model.Price = Convert.ToDecimal(dr[4]);
                        model.Type = Convert.ToInt32(dr[5]);
                        model.State = Convert.ToInt32(dr[6]);
                        model.Sort = Convert.ToInt32(dr[7]);
                        model.Notes = Convert.ToString(dr[8]);
                        all.Add(model);
                    }
                }
            }
            return all;
        }
        public DataByPage GetList(string strWhere)
        {
            DataByPage paging = new DataByPage();
            // strWhere is joined to the fixed filters with and, so it must be a complete condition
            // on its own; for example, Groupid='2' gives where Groupid='2' and Type=0 and State=1.
            paging.Sql = "[select] * [from] mx_giftpackage [where] " + strWhere + " and Type=0 and State=1  [order by] sort asc";
            paging.GetRecordSetByPage();
            return paging;
        }
        public DataSet GetListsql(string strWhere)
        {
            // Applies the same filters as GetList(strWhere), but runs a direct query and returns a
            // DataSet instead of a paging object.
            string sql = "select * from mx_giftpackage where " + strWhere + " and Type=0 and State=1 order by sort asc";
            return SQLServerHelper.Query(sql.ToString());
        }
        public DataSet GetGift(string strWhere)
        {
            // strWhere is placed directly before Type=1 with no joining word, so it must be empty
            // or end with one, as in "Groupid='2' and "; the result lists active packages of Type
            // 1.
            string sql = "select * from mx_giftpackage where  " + strWhere + " Type=1 and State=1 order by sort asc";
            return SQLServerHelper.Query(sql.ToString());
        }
        public DataByPage GetList()
        {
            DataByPage paging = new DataByPage();
            // Unlike the other lists, this one filters only on State=1, so rows of both types
            // appear; GetRecordSetByPage runs after Sql is set.
            paging.Sql = "[select] * [from] mx_giftpackage [where] 1=1 and State=1 [order by] sort asc";
            paging.GetRecordSetByPage();
            return paging;
        }
        #endregion

        #region 私有方法公用
        /// <summary>
		/// Update
		/// </summary>
		protected string UpdateWhereSequel
		{
			get
			{
			   // Starts with a space because it is appended right after the set clause.
			   return " Where [id] = @id";
			}
		}
        /// <summary>
        /// 参数赋值(增和改)
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProGiftPackage model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@GiftName", SqlDbType.NVarChar,50),
					new SqlParameter("@Groupid", SqlDbType.NVarChar,50),
					new SqlParameter("@GiftPrice", SqlDbType.Decimal,9),
					new SqlParameter("@Price", SqlDbType.Decimal,9),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@State", SqlDbType.Int,4),
					new SqlParameter("@Sort", SqlDbType.Int,4),
					new SqlParameter("@Notes", SqlDbType.NVarChar,500)};
            // Values are assigned by position, matching the declaration order above; the two
            // prices are declared as decimal with size 9, and Notes as nvarchar(500).
            parameters[0].Value = model.id;
            parameters[1].Value = model.GiftName;
            parameters[2].Value = model.Groupid;
            parameters[3].Value = model.GiftPrice;
            parameters[4].Value = model.Price;
            parameters[5].Value = model.Type;
            parameters[6].Value = model.State;
            parameters[7].Value = model.Sort;
            parameters[8].Value = model.Notes;
            return parameters;
        }
        /// <summary>
        ///参数赋值(查询)
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = { 
            new SqlParameter("@id",id)
            };
            // The id is passed as a boxed value, and its DbType is then fixed to Int32.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
        private static string SafeIdList(string ids)
        {
            List<string> safe = new List<string>();
            if (ids != null)
            {
                foreach (string part in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(part.Trim(), out value))
                    {
                        safe.Add(value.ToString());
                    }
                }
            }
            // Each part is trimmed, parsed and written back from its parsed integer; if no part
            // parses, the result is an empty string.
            return string.Join(",", safe);
        }
        #endregion
    }
}
