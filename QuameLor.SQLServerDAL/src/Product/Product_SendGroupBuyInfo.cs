/*
 * Persists group-buy sign-up records in mx_product_sendgroupbuyinfo, each holding contact details,
 * an activity window and sign-up counts for one product. ValueParas builds one typed, named
 * parameter per column from the model and feeds both the insert and the full update. ValueIDPara
 * supplies the lone @id used by Delete and GetModelID. Reads assemble their text from SelectSequel
 * and UpdateWhereSequel and turn a DataRow into a model through GetModel. List methods instead
 * give DataByPage a bracketed query and call GetRecordSetByPage after setting Sql.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Product;
using QuameLor.Common.DataBase;

namespace QuameLor.SQLServerDAL.Product
{
    /// <summary>
    /// 数据访问类:Product_SendGroupBuyInfo
    /// </summary>
    public class Product_SendGroupBuyInfo : IProduct_SendGroupBuyInfo
    {
        /// <summary>
        /// 增加实体
        /// </summary>
        public int Add(QuameLor.Model.Product.Product_SendGroupBuyInfo model)
        {
            // @id is included here as well, but only the full update's WHERE refers to it.
            SqlParameter[] parameters = (SqlParameter[])ValueParas(model);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert into [mx_product_sendgroupbuyinfo](");
            strSql.Append("[uid], [productid], [buycount], [deposit], [address], [title], [synopsis],[content], [images], [state], [createtime],[createip], [activitystarttime], [activityendtime],[activityqq], [signupnumber], [withsignupnumber],[tel],[idcard],[name])");
            strSql.Append("Values(");
            strSql.Append("@uid, @productid, @buycount, @deposit, @address, @title, @synopsis,@content, @images, @state, @createtime,@createip, @activitystarttime, @activityendtime,@activityqq, @signupnumber, @withsignupnumber,@tel,@idcard,@name) Select scope_IDENTITY() ");

            // The INSERT produces no result set, so the first table of the DataSet holds the
            // scope_IDENTITY() value, and its first cell is the new id.
            object obj = SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0].Rows[0][0];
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
        /// 删除一条记录
        /// </summary>
        public void Delete(int id)
        {
            // Produces Delete From [mx_product_sendgroupbuyinfo] Where [id] = @id;
            // UpdateWhereSequel starts with a space, so the concatenation stays valid.
            string strSql = "Delete From [mx_product_sendgroupbuyinfo]" + UpdateWhereSequel;
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);

            SQLServerHelper.ExecuteSql(strSql, parameters);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public int Amend(QuameLor.Model.Product.Product_SendGroupBuyInfo model)
        {
            string strSql = "Update [mx_product_sendgroupbuyinfo] set  ";

            // All twenty columns, createtime and createip included, are overwritten from the
            // model, so a partly filled model replaces stored values with its defaults; the row is
            // chosen by model.ID.
            strSql += "[uid] =@uid ,[productid] =@productid ,[buycount]=@buycount ,[deposit] =@deposit ,[address] =@address ,[title] =@title ,[synopsis] =@synopsis,content=@content,images=@images,state=@state,createtime=@createtime,createip=@createip,activitystarttime=@activitystarttime,activityendtime=@activityendtime,activityqq=@activityqq,signupnumber=@signupnumber,withsignupnumber=@withsignupnumber,tel=@tel,idcard=@idcard,name=@name";
            strSql += UpdateWhereSequel;

            object obj = SQLServerHelper.ExecuteSql(strSql, (SqlParameter[])ValueParas(model));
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
        /// 更新一条记录
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string strSql = "Update [mx_product_sendgroupbuyinfo] set ";

            // The column name is bracketed with ] doubled; @Value is typed from the runtime type
            // of value.
            strSql += "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            strSql += UpdateWhereSequel;

            SqlParameter[] parameters = new SqlParameter[]{
					new SqlParameter("@Value",value),
					new SqlParameter("@id",id)
                    };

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
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.Product.Product_SendGroupBuyInfo GetModel(DataRow row)
        {
            QuameLor.Model.Product.Product_SendGroupBuyInfo model = new QuameLor.Model.Product.Product_SendGroupBuyInfo();

            // A null row yields null rather than an empty model.
            if (row != null)
            {
                // Integer, decimal and date columns are parsed from their ToString text, so none
                // of them may be NULL; State comes from a TinyInt column and is parsed into an
                // int.
                model.ID = int.Parse(row["id"].ToString());
                model.UID = int.Parse(row["uid"].ToString());
                model.ProductID = int.Parse(row["productid"].ToString());
                model.BuyCount = int.Parse(row["buycount"].ToString());
                model.Deposit = decimal.Parse(row["deposit"].ToString());
                model.Address = row["address"].ToString();
                model.Title = row["title"].ToString();
                model.Synopsis = row["synopsis"].ToString();
                model.Content = row["content"].ToString();
                model.Images = row["images"].ToString();
                model.State = int.Parse(row["state"].ToString());
                model.CreateTime = DateTime.Parse(row["createtime"].ToString());
                model.CreateIP = row["createip"].ToString();
                model.ActivityStartTime = DateTime.Parse(row["activitystarttime"].ToString());
                model.ActivityEndTime = DateTime.Parse(row["activityendtime"].ToString());
                model.ActivityQQ = row["activityqq"].ToString();
                model.SignupNumber = int.Parse(row["signupnumber"].ToString());
                model.WithSignUpNumber = int.Parse(row["withsignupnumber"].ToString());
                model.Tel = row["tel"].ToString();
                model.IDCard = row["idcard"].ToString();
                model.Name = row["name"].ToString();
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
        public QuameLor.Model.Product.Product_SendGroupBuyInfo GetModelID(int id)
        {
            // Reads the row whose id equals the argument; only the first row is used, and no row
            // gives null.
            string strSql = SelectSequel + UpdateWhereSequel;
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);

            DataSet ds = SQLServerHelper.Query(strSql, parameters);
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
        /// 得到数据列表
        /// </summary>
        public DataTable GetGroupBuyList(string productid)
        {
            // SelectSequel ends in a space, so Where joins correctly; productid is bound as
            // VarChar text, and every matching row is returned, with an empty table when none
            // match.
            string strSql = SelectSequel + "Where [productid] = @productid";
            SqlParameter[] parameters = {
					new SqlParameter("@productid", SqlDbType.VarChar,100){Value = productid}
			};
            return SQLServerHelper.Query(strSql, parameters).Tables[0];
        }
        /// <summary>
        /// 取得所有数据列表
        /// </summary>
        public DataByPage GetList()
        {
            DataByPage dateBy = new DataByPage();

            // All rows in id order, using DataByPage's own page size; Sql must be set before
            // GetRecordSetByPage runs.
            dateBy.Sql = "[select] * [from] mx_product_sendgroupbuyinfo [where] 1=1 [order by] id asc";
            dateBy.GetRecordSetByPage();

            return dateBy;
        }
        /// <summary>
        /// 得到一个分页实体
        /// </summary>
        public DataByPage GetList(string orderfield, int pagesize, string Conditions)
        {
            DataByPage dateByPage = new DataByPage();
            // Conditions follows 1=1 unchanged, so it should open with a connector such as and;
            // orderfield is appended last to supply the ordering.
            dateByPage.Sql = "[select] * [from] mx_product_sendgroupbuyinfo [where] 1=1 " + Conditions + " " + orderfield;
            // pagesize replaces the page size before the records are fetched.
            dateByPage.PageSize = pagesize;
            dateByPage.GetRecordSetByPage();

            return dateByPage;
        }


        #region attribute and method

        /// <summary>
        /// string 类型的查询SQL语句
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                // Lazily set to the default query on first read; the setter can swap in another
                // query, and assigning an empty string restores the default on the next read.
                if (selectSequel == string.Empty)
                    selectSequel = "Select *,1 PersistStatus  From [mx_product_sendgroupbuyinfo] ";
                return selectSequel;
            }
            set { selectSequel = value; }
        }

        /// <summary>
        /// string 类型的更新SQL语句
        /// </summary>
        protected string UpdateWhereSequel
        {
            // The leading space lets this be appended straight after a table name or SelectSequel.
            get { return " Where [id] = @id"; }
        }

        /// <summary>
        /// Empty until SelectSequel is first read or set.
        /// </summary>
        private string selectSequel = string.Empty;

        #endregion

        #region parameters

        /// <summary>
        /// 返回参数给各数据操作DAL
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.Product_SendGroupBuyInfo model)
        {
            // Each parameter names its column and carries its value through an object initializer,
            // so array order does not matter to the SQL; decimal Deposit is sent as Float, and
            // State is sent as TinyInt, so it must fit 0 to 255.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4){Value = model.ID},
					new SqlParameter("@uid", SqlDbType.Int,4){Value = model.UID},
					new SqlParameter("@productid", SqlDbType.Int,4){Value = model.ProductID},
					new SqlParameter("@buycount", SqlDbType.Int,4){Value = model.BuyCount},
					new SqlParameter("@deposit", SqlDbType.Float,8){Value = model.Deposit},
					new SqlParameter("@address", SqlDbType.VarChar,50){Value = model.Address},
					new SqlParameter("@title", SqlDbType.VarChar,100){Value = model.Title},
					new SqlParameter("@synopsis", SqlDbType.VarChar,500){Value = model.Synopsis},
                    new SqlParameter("@content", SqlDbType.Text,16){Value = model.Content},
					new SqlParameter("@images", SqlDbType.VarChar,200){Value = model.Images},
					new SqlParameter("@state", SqlDbType.TinyInt,1){Value = model.State},
					new SqlParameter("@createtime", SqlDbType.DateTime){Value = model.CreateTime},
					new SqlParameter("@createip", SqlDbType.VarChar,50){Value = model.CreateIP},
                    new SqlParameter("@activitystarttime", SqlDbType.DateTime){Value = model.ActivityStartTime},
					new SqlParameter("@activityendtime", SqlDbType.DateTime){Value = model.ActivityEndTime},
					new SqlParameter("@activityqq", SqlDbType.VarChar,20){Value = model.ActivityQQ},
					new SqlParameter("@signupnumber", SqlDbType.Int,4){Value = model.SignupNumber},
					new SqlParameter("@withsignupnumber", SqlDbType.Int,4){Value = model.WithSignUpNumber},
                    new SqlParameter("@tel", SqlDbType.VarChar,50){Value = model.Tel},
					new SqlParameter("@idcard", SqlDbType.VarChar,50){Value = model.IDCard},
					new SqlParameter("@name", SqlDbType.VarChar,50){Value = model.Name}};
            return parameters;
        }

        /// <summary>
        /// 返回参数给各数据操作DAL
        /// </summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            // A single @id of DbType Int32, shared by Delete and GetModelID.
            SqlParameter[] parameters ={ new SqlParameter("@id", id) {DbType=DbType.Int32 } };
            return parameters;
        }

        #endregion
    }
}
