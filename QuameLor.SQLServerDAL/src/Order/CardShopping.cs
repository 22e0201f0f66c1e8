/*
 * Handles the shopping cart table mx_cart, whose rows belong to a user through the userid column.
 * Rows carry a type. Exists without a type looks only at type 0, the gift overload and the delete
 * paths match rows by giftsid, type and datetime, and the totals count types 0 to 3. Most values
 * travel as strings and are converted inside SQL, as in the price and quantity sums.
 * Comma-separated ID lists become one parameter per ID through InParameters, while some methods
 * take caller-built SQL fragments, such as where clauses, as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using QuameLor.IDAL.Order;
using QuameLor.Model.Order;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Order
{
    public class CardShopping:ICart
    {

        /// <summary>
        /// Looks for a plain cart row (type 0) for this user that already holds the same product,
        /// style and yardage. The lookup runs as a COUNT(1) through SQLServerHelper.Exists.
        /// </summary>
        public bool Exists(int id, string style, string yardage, string userid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from mx_cart");
            strSql.Append(" where productid=@productid ");
            strSql.Append(" and style=@style ");
            strSql.Append(" and yardage=@yardage and userid=@userid and type=0");
            SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@style", SqlDbType.VarChar,500),
					new SqlParameter("@yardage", SqlDbType.VarChar,500),
					new SqlParameter("@userid", SqlDbType.VarChar,500)			};
            parameters[0].Value = id;
            parameters[1].Value = style;
            parameters[2].Value = yardage;
            parameters[3].Value = userid;

            return SQLServerHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 赠品的判断
        /// </summary>
        /// <param name="id"></param>
        /// <param name="style"></param>
        /// <param name="yardage"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool Exists(string id, string style, string yardage, string userid, string type, string giftsid)
        {
            // Uses the same match as the type-0 overload, but type and giftsid are supplied by the
            // caller, so a gift row is found only when both also match. Every value is bound as
            // VarChar, including the product ID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from mx_cart");
            strSql.Append(" where productid=@productid ");
            strSql.Append(" and style=@style ");
            strSql.Append(" and yardage=@yardage and userid=@userid and type=@type and giftsid=@giftsid");
            SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.VarChar,500),
					new SqlParameter("@style", SqlDbType.VarChar,500),
					new SqlParameter("@yardage", SqlDbType.VarChar,500),
					new SqlParameter("@userid", SqlDbType.VarChar,500),
            new SqlParameter("@type", SqlDbType.VarChar,500),
            new SqlParameter("@giftsid", SqlDbType.VarChar,500)			};
            parameters[0].Value = id;
            parameters[1].Value = style;
            parameters[2].Value = yardage;
            parameters[3].Value = userid;
            parameters[4].Value = type;
            parameters[5].Value = giftsid;
            return SQLServerHelper.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据,返回添加编号,
        /// 返回"1"表示有商品库存不足
        /// </summary>
        public int Add(QuameLor.Model.Order.Cart model)
        {
            // The column list and the values list must name the same columns in the same order.
            // @@IDENTITY in the same batch returns the key of the inserted row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_cart(");
            strSql.Append("userid,productid,quantity,style,yardage,proname,sumprice,proprice,datetime,giftsid,ParvalueAndInte,proimageurl,type)");
            strSql.Append(" values (");
            strSql.Append("@userid,@productid,@quantity,@style,@yardage,@proname,@sumprice,@proprice,@datetime,@giftsid,@ParvalueAndInte,@proimageurl,@type)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@userid", SqlDbType.NVarChar,500),
					new SqlParameter("@productid", SqlDbType.VarChar,500),
					new SqlParameter("@quantity", SqlDbType.NVarChar,500),
					new SqlParameter("@style", SqlDbType.VarChar,500),
					new SqlParameter("@yardage", SqlDbType.VarChar,500),
					new SqlParameter("@proname", SqlDbType.VarChar,500),
              ///实际金额 数量
					new SqlParameter("@sumprice", SqlDbType.VarChar,500),
              ///整个单价
					new SqlParameter("@proprice", SqlDbType.VarChar,500),
					new SqlParameter("@datetime", SqlDbType.NVarChar,500),
					new SqlParameter("@giftsid", SqlDbType.NVarChar,500),
					new SqlParameter("@ParvalueAndInte", SqlDbType.VarChar,500),
					new SqlParameter("@proimageurl", SqlDbType.NVarChar,1500),
            new SqlParameter("@type", SqlDbType.NVarChar,500)
              };
            // Every model field is a string bound as text, including quantity and prices. The
            // totals convert them in SQL, so they must hold text SQL Server can convert.
            parameters[0].Value = model.userid;
            parameters[1].Value = model.productid;
            parameters[2].Value = model.quantity;
            parameters[3].Value = model.style;
            parameters[4].Value = model.yardage;
            parameters[5].Value = model.proname;
            parameters[6].Value = model.sumprice;
            parameters[7].Value = model.proprice;
            parameters[8].Value = model.datetime;
            parameters[9].Value = model.giftsid;
            parameters[10].Value = model.ParvalueAndInte;
            parameters[11].Value = model.proimageurl;
            parameters[12].Value = model.type;



            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null scalar gives 1 here, unlike the member insert methods, which return 0.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }


        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(QuameLor.Model.Order.Cart model)
        {
            // Rewrites every column of the row whose id equals model.id, so fields left empty on
            // the model overwrite stored values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_cart set ");
            strSql.Append("userid=@userid,");
            strSql.Append("productid=@productid,");
            strSql.Append("quantity=@quantity,");
            strSql.Append("style=@style,");
            strSql.Append("yardage=@yardage,");
            strSql.Append("proname=@proname,");
            strSql.Append("sumprice=@sumprice,");
            strSql.Append("proprice=@proprice,");
            strSql.Append("datetime=@datetime,");
            strSql.Append("giftsid=@giftsid,");
            strSql.Append("proimageurl=@proimageurl,");
            strSql.Append("ParvalueAndInte=@ParvalueAndInte,");
            strSql.Append("type=@type");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.NVarChar,500),
					new SqlParameter("@productid", SqlDbType.VarChar,500),
					new SqlParameter("@quantity", SqlDbType.NVarChar,500),
					new SqlParameter("@style", SqlDbType.VarChar,500),
					new SqlParameter("@yardage", SqlDbType.VarChar,500),
					new SqlParameter("@proname", SqlDbType.VarChar,500),
					new SqlParameter("@sumprice", SqlDbType.VarChar,500),
					new SqlParameter("@proprice", SqlDbType.VarChar,500),
					new SqlParameter("@datetime", SqlDbType.NVarChar,500),
					new SqlParameter("@giftsid", SqlDbType.NVarChar,500),
					new SqlParameter("@ParvalueAndInte", SqlDbType.VarChar,500),
					new SqlParameter("@proimageurl", SqlDbType.NVarChar,1500),
            new SqlParameter("@type", SqlDbType.NVarChar,500)
              };
            // The @id entry sits first in the array, but parameters bind by name, so the array
            // order only has to agree with these index assignments.
            parameters[0].Value = model.id;
            parameters[1].Value = model.userid;
            parameters[2].Value = model.productid;
            parameters[3].Value = model.quantity;
            parameters[4].Value = model.style;
            parameters[5].Value = model.yardage;
            parameters[6].Value = model.proname;
            parameters[7].Value = model.sumprice;
            parameters[8].Value = model.proprice;
            parameters[9].Value = model.datetime;
            parameters[10].Value = model.giftsid;
            parameters[11].Value = model.ParvalueAndInte;
            parameters[12].Value = model.proimageurl;
            parameters[13].Value = model.type;
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string Id,string type,string time)
        {
            // Type "0" removes a single row by its numeric id, so Id must be text that converts to
            // an int.
            if (type == "0")
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete mx_cart ");
                strSql.Append(" where id=@id ");
                SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
                parameters[0].Value = Id;

                SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
            }
            if (type == "1")
            {
                // For type "1", Id may hold several comma-separated IDs, and each becomes its own
                // @idN parameter. Only rows that also match the given datetime text and type are
                // removed, and a null time is sent as an empty string.
                StringBuilder strSql = new StringBuilder();
                List<SqlParameter> parameters = new List<SqlParameter>();
                strSql.Append("delete mx_cart where id in(" + InParameters(Id.ToString(), parameters) + ") and datetime=@datetime and  type=@type");
                parameters.Add(new SqlParameter("@datetime", time ?? ""));
                parameters.Add(new SqlParameter("@type", type));

                SQLServerHelper.ExecuteSql(strSql.ToString(), parameters.ToArray());
            }
            else
            {
                // This branch removes the rows grouped under a gift. Id is used as the giftsid
                // value, and type and datetime must also match; nulls become empty strings.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete mx_cart where giftsid=@giftsid and type=@type and [datetime]=@datetime");
                SqlParameter[] parameters = {
                    new SqlParameter("@giftsid", Id.ToString()),
                    new SqlParameter("@type", type ?? ""),
                    new SqlParameter("@datetime", time ?? "")
                };

                SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
            }
        }
        /// <summary>
        /// 清空购物车
        /// </summary>
        /// <param name="username"></param>
        public void Clera(string username)
        {
            // Removes every row for the user, whatever its type. A null username is sent as '' and
            // so matches only rows with an empty userid.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete mx_cart ");
            strSql.Append(" where userid=@userid");
            SqlParameter[] parameters = { new SqlParameter("@userid", username ?? "") };
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        protected string UpdateWhereSequel
        {
            get
            {
               
				return " Where [userid] = @userid";
				

            }
        }
        /// <summary>
        /// 登入修改信息
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public int Amend(string userid, string columnName, object value)
        {
            // The column name is wrapped in brackets with each ']' doubled, so "a]b" becomes
            // [a]]b] and stays one identifier. The value itself is passed as a parameter.
            string strSql = "Update [mx_cart] set ";
            strSql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            strSql += this.UpdateWhereSequel;

            SqlParameter[] parameters = { new SqlParameter("@Value", value),
                                                     new SqlParameter("@userid", userid)
                                         };
            // Whatever ExecuteSql returns is converted to int and returned; null gives 0.
            object obj = SQLServerHelper.ExecuteSql(strSql, parameters);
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
        /// 根据券修改数量
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <param name="where"></param>
        public void UpdateQuantity(string columnName, string value, string where)
        {
            // The three arguments are joined as raw text: ("quantity", "3", " where id=5") yields
            // "Update mx_cart set  quantity=3 where id=5". The where argument must bring its own
            // leading space and WHERE keyword, and value is inserted unquoted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update mx_cart set  ");
            strSql.Append(columnName + "=" + value + "");
            strSql.Append(where);
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 通过数量要改数量
        /// </summary>
        /// <param name="columnNameValue"></param>
        /// <param name="id"></param>
        public void UpdateQuantitySum(string columnNameValue, string id)
        {
            // columnNameValue is a whole SET list such as "quantity=4" written as SQL text; only
            // the row id is bound as a parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update mx_cart set  ");
            strSql.Append(columnNameValue);
            strSql.Append(" where id=@id");
            SqlParameter[] parameters = { new SqlParameter("@id", id) };
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 弹出购物车统计
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet PrcSumQuantity(string userid)
        {
            StringBuilder strSql = new StringBuilder();
            // prcsum multiplies each row's proprice by its quantity and adds the results, while
            // the subquery prcconut adds up the quantities alone. Rows with proprice "12.50",
            // quantity "2" and proprice "3", quantity "1" give prcsum 28.00 and prcconut 3. Only
            // types 0 to 3 count, and both values come back NULL when the user has no such rows.
            strSql.Append("select sum(convert(decimal(10,2),proprice) * convert(int,quantity))as prcsum,(select sum(convert(int,quantity)) from mx_cart where [type] in(0,1,2,3) and userid=@userid)as prcconut from mx_cart where [type] in(0,1,2,3) and userid=@userid");
            SqlParameter[] parameters = { new SqlParameter("@userid", userid ?? "") };
            return SQLServerHelper.Query(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 返回积分
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public int ParvalueAndInte(string userid)
        {
            string Parvalue = "0";
            StringBuilder strSql = new StringBuilder();
            // Unlike the price sums, this covers every row of the user with no type filter. Each
            // row contributes ParvalueAndInte times quantity, so "10" × "3" adds 30.
            strSql.Append("select sum(convert(int,ParvalueAndInte)*convert(int,quantity)) from mx_cart where userid=@userid");
            SqlParameter[] parameters = { new SqlParameter("@userid", userid ?? "") };
            // An aggregate without GROUP BY always returns one row, so Rows[0] exists. When the
            // user has no rows the SUM is NULL, which reads as an empty string and is turned into
            // 0 below.
            Parvalue = SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0].Rows[0][0].ToString();
            if (Parvalue.Trim().Length == 0)
            {
                Parvalue = "0";
            }
            return Convert.ToInt32(Parvalue);
        }
        /// <summary>
        /// 计算出总价
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public string PrcSum(string userid)
        {
            StringBuilder strSql = new StringBuilder();
            // Adds proprice across the user's type 0–3 rows without multiplying by quantity and
            // returns the total as text. A NULL sum, as with no matching rows, becomes "0".
            strSql.Append("select sum(convert(decimal(10,2),proprice)) from mx_cart where [type] in(0,1,2,3) and userid=@userid");
            SqlParameter[] parameters = { new SqlParameter("@userid", userid ?? "") };
            DataSet ds = SQLServerHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL sum comes back as DBNull, which reads as an empty string; that is how the
                // no-rows case is caught here.
                if (ds.Tables[0].Rows[0][0].ToString() == "" || ds.Tables[0].Rows[0][0].ToString() == null)
                {
                    return "0";
                }
                else
                {
                    return ds.Tables[0].Rows[0][0].ToString();
                }
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 生成购物车明细
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataSet CardUser(string where)
        {
            StringBuilder strSql = new StringBuilder();
            // The where argument must be a complete condition. It is appended after WHERE as SQL
            // text with no parameters.
            strSql.Append("select id,userid,productid,quantity,style,yardage,proname,sumprice,proprice,datetime,giftsid,ParvalueAndInte,proimageurl,type from mx_cart ");
            strSql.Append(" where " + where + " ");
            return SQLServerHelper.Query(strSql.ToString());
        }
        /// <summary>
        /// 获取赠品id
        /// </summary>
        /// <returns></returns>
        public string CardGiftid()
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder gid = new StringBuilder();
            // Reads gift IDs from type '1' rows of all users, not one user, and joins them with a
            // trailing comma. Giftsid 4 and 9 give "4,9,", and no rows give "".
            strSql.Append("select distinct [giftsid] from mx_cart where type='1'");
            DataSet ds= SQLServerHelper.Query(strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    gid.Append(ds.Tables[0].Rows[i]["giftsid"].ToString()+",");
                }
            }
            else
            {
                gid.Append("");
            }
            return gid.ToString();
        }


        /// <summary>
        /// 获取赠品时间
        /// </summary>
        /// <returns></returns>
        public string GetTimeCardGiftid(string gid)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder times = new StringBuilder();
            // Collects the distinct datetime texts of the type '1' rows with this giftsid, each
            // followed by '|'. Two times a and b give "a|b|", and none gives "".
            strSql.Append(" select distinct [datetime] from ( select * from mx_cart where [type]='1' and giftsid=@giftsid)as giftsidtime");
            SqlParameter[] parameters = { new SqlParameter("@giftsid", gid.ToString()) };
            DataSet ds = SQLServerHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    times.Append(ds.Tables[0].Rows[i]["datetime"].ToString()+"|");
                }
            }
            else
            {
                times.Append("");
            }
            return times.ToString();
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.Order.Cart GetModel(int Id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,userid,productid,quantity,style,yardage,proname,sumprice,proprice,datetime,giftsid,ParvalueAndInte,proimageurl,type from mx_cart ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = Id;

            // The model is created before the query but returned only when a row is found; with no
            // row the method returns null.
            QuameLor.Model.Order.Cart model = new QuameLor.Model.Order.Cart();
            DataSet ds = SQLServerHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // id is parsed only when it is not empty. The other columns use ToString, so NULLs
                // become empty strings in the model.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.userid = ds.Tables[0].Rows[0]["userid"].ToString();
                model.productid = ds.Tables[0].Rows[0]["productid"].ToString();
                model.quantity = ds.Tables[0].Rows[0]["quantity"].ToString();
                model.style = ds.Tables[0].Rows[0]["style"].ToString();
                model.yardage = ds.Tables[0].Rows[0]["yardage"].ToString();
                model.proname = ds.Tables[0].Rows[0]["proname"].ToString();
                model.sumprice = ds.Tables[0].Rows[0]["sumprice"].ToString();
                model.proprice = ds.Tables[0].Rows[0]["proprice"].ToString();
                model.datetime = ds.Tables[0].Rows[0]["datetime"].ToString();
                model.giftsid = ds.Tables[0].Rows[0]["giftsid"].ToString();
                model.ParvalueAndInte = ds.Tables[0].Rows[0]["ParvalueAndInte"].ToString();
                model.proimageurl = ds.Tables[0].Rows[0]["proimageurl"].ToString();
                model.type = ds.Tables[0].Rows[0]["type"].ToString();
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
        public DataByPage GetList(string strWhere)
        {
            DataByPage data = new DataByPage();
           
			// Paging reads from P_v_cart rather than mx_cart. strWhere is spliced into the text as
			// it stands and must not be empty, because [where] is always written. Results are
			// ordered newest id first once GetRecordSetByPage loads the page.
			string sqlStr = "[select] *  [from] P_v_cart [where] " + strWhere+" [order by] id desc";
			data.Sql = sqlStr;
            data.GetRecordSetByPage();
           return data;
        }
        /// <summary>
        /// 批量删除一批数据
        /// </summary>
        public void Delete(string id)
        {
            // Removes every row whose id is in the comma-separated list, regardless of user or
            // type; InParameters binds each id separately.
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append("delete from mx_cart ");
            strSql.Append(" where [id] in (" + InParameters(id, parameters) + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters.ToArray());
        }

        private static string InParameters(string ids, List<SqlParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string part in (ids ?? "").Split(','))
            {
                if (part.Trim().Length == 0)
                {
                    continue;
                }
                // Names come from the count of names added in this call, so they start at @id0.
                // The caller's list must not already hold parameters with these names.
                string name = "@id" + names.Count;
                names.Add(name);
                parameters.Add(new SqlParameter(name, part.Trim()));
            }
            return string.Join(",", names.ToArray());
        }
    }
}
