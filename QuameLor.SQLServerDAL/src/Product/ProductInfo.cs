/*
 * Maps product rows of the mx_product table, plus lookups in mx_productclass, mx_giftgroup,
 * mx_giftpackage and the order tables, to and from the product model through SQLServerHelper.
 * Writes go through ValueParas, which builds one named parameter per column so Add and Update
 * share the same binding. Single-row reads parse DataRow or SqlDataReader values column by column
 * into the model. List methods either hand a SQL string with bracketed keyword markers to
 * DataByPage for paging, or read a reader into lightweight models holding only the columns a page
 * needs. Caller text that is put into SQL passes through SqlQuote or KeepChars wherever the code
 * applies them, and numeric arguments are appended as integers; the one piece of instance state is
 * the cached SelectSequel text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using QuameLor.Common.DataBase;
using QuameLor.Common.Common;
using QuameLor.Model.Product;
using M = QuameLor.Model.Product;
using QuameLor.IDAL.Product;

namespace QuameLor.SQLServerDAL.Product
{
    /// <summary>
    /// 商品表ShopMX.ProductInfo
    /// </summary>
    public class ProductInfo : IProductInfo
    {
        #region  BasicMethod

        /// <summary>
        /// Backing text for SelectSequel; an empty string means it has not been set yet, and the
        /// getter then fills in the default query.
        /// </summary>
        private string selectSequel = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProductInfo()
        { }

        /// <summary>
        /// Inserts the model as a new row and returns the key the server generated. Every column
        /// except pro_ID is listed, so the key comes from the table's identity and is read back in
        /// the same batch by SCOPE_IDENTITY.
        /// </summary>
        public int Add(QuameLor.Model.Product.ProductInfo model)
        {
            // ValueParas returns IDbDataParameter[] whose runtime type is SqlParameter[], so this
            // cast succeeds. Its @pro_ID entry is passed along with the rest, but the insert text
            // does not refer to it.
            SqlParameter[] parameters = (SqlParameter[])this.ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_product(");
            // The column list here and the values list below must stay in the same order, pair by
            // pair. The parameters themselves bind by name, so their order inside ValueParas does
            // not matter to this statement.
            strSql.Append("pro_Property,cid,pro_BrandID,pro_Name,pro_Model,pro_NO,pro_KeyWord,pro_ShopPrice,pro_MarketPrice,pro_RatingDiscount,pro_EPoints,pro_DonateIntegral,pro_Thumbnail,pro_Images,pro_Original,pro_Synopsis,pro_Content,pro_MetaKeywords,pro_MetaDescription,pro_MetaTitle,pro_Weight,pro_WeightUnit,pro_Stock,pro_Unit,pro_Alarm,pro_AuditCount,pro_Audit,pro_State,pro_Designation,pro_RelatingproID,pro_RelatingArtID,pro_CreateTime,pro_UpdateTime,pro_OnClicks,pro_IsAllowComment,pro_SaleNum,pro_CostPrice,pro_AutoUp,pro_AutoDown,pro_IsAuto,pro_SaleType,pro_IntegralPrice,pro_Area,pro_PutoutID,pro_PutoutType,pro_Templates,pro_ContentTemplate,pro_color,pro_colorimg,pro_washtype,pro_size,pro_isgift,pro_sizeproperty,pro_GiftPrice,pro_isLack,pro_isInvocation,pro_isFlush,cid_other)");
            // Every value is a named parameter, so product text such as names, content and
            // keywords never becomes part of the SQL text in this method.
            strSql.Append(" values (");
            strSql.Append("@pro_Property,@cid,@pro_BrandID,@pro_Name,@pro_Model,@pro_NO,@pro_KeyWord,@pro_ShopPrice,@pro_MarketPrice,@pro_RatingDiscount,@pro_EPoints,@pro_DonateIntegral,@pro_Thumbnail,@pro_Images,@pro_Original,@pro_Synopsis,@pro_Content,@pro_MetaKeywords,@pro_MetaDescription,@pro_MetaTitle,@pro_Weight,@pro_WeightUnit,@pro_Stock,@pro_Unit,@pro_Alarm,@pro_AuditCount,@pro_Audit,@pro_State,@pro_Designation,@pro_RelatingproID,@pro_RelatingArtID,@pro_CreateTime,@pro_UpdateTime,@pro_OnClicks,@pro_IsAllowComment,@pro_SaleNum,@pro_CostPrice,@pro_AutoUp,@pro_AutoDown,@pro_IsAuto,@pro_SaleType,@pro_IntegralPrice,@pro_Area,@pro_PutoutID,@pro_PutoutType,@pro_Templates,@pro_ContentTemplate,@pro_color,@pro_colorimg,@pro_washtype,@pro_size,@pro_isgift,@pro_sizeproperty,@pro_GiftPrice,@pro_isLack,@pro_isInvocation,@pro_isFlush,@cid_other)");
            // Appended to the same batch so the identity value produced by this insert comes back
            // as the single result that GetSingle reads.
            strSql.Append(" Select scope_IDENTITY() ");

            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);

            // When GetSingle yields no value, 1 is returned instead of a generated key.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // SCOPE_IDENTITY comes back as a decimal, which Convert.ToInt32 narrows to the int
                // key, e.g. 1057m becomes 1057.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 变更指定列
        /// </summary>
        public int Amend(int pro_ID, string columnName, object value)
        {
            // Updates one column of one product. A column name cannot be passed as a parameter, so
            // it goes into the text inside square brackets, while the new value and the key are
            // parameters.
            string amendsql = "Update mx_product set ";
            // Doubling each ']' keeps the whole name inside one bracketed identifier: pro_Name
            // gives [pro_Name], and a]b gives [a]]b]. A null name becomes [], an empty identifier
            // that the server rejects.
            amendsql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            amendsql += " where pro_ID=@pro_ID";
            // The SQL type of @Value is inferred by SqlParameter from the runtime type of the
            // object passed in, so an int, string or DateTime each bind as their matching type.
            SqlParameter[] parameters ={ new SqlParameter("@Value", value),
                                         new SqlParameter("@pro_ID", pro_ID)
            };
            // Returns whatever ExecuteSql reports for this update statement.
            return SQLServerHelper.ExecuteSql(amendsql, parameters);
        }

        /// <summary>
        /// Rewrites every listed column of the row whose pro_ID equals model.pro_ID, using the same
        /// parameter set as Add. Fields left at their defaults in the model are written over the
        /// stored values too.
        /// </summary>
        public void Update(QuameLor.Model.Product.ProductInfo model)
        {
            // Here @pro_ID is used, by the where clause at the end of the statement.
            SqlParameter[] parameters = (SqlParameter[])this.ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_product set ");
            strSql.Append("pro_Property=@pro_Property,");
            strSql.Append("cid=@cid,");
            strSql.Append("pro_BrandID=@pro_BrandID,");
            strSql.Append("pro_Name=@pro_Name,");
            strSql.Append("pro_Model=@pro_Model,");
            strSql.Append("pro_NO=@pro_NO,");
            strSql.Append("pro_KeyWord=@pro_KeyWord,");
            strSql.Append("pro_ShopPrice=@pro_ShopPrice,");
            strSql.Append("pro_MarketPrice=@pro_MarketPrice,");
            strSql.Append("pro_RatingDiscount=@pro_RatingDiscount,");
            strSql.Append("pro_EPoints=@pro_EPoints,");
            strSql.Append("pro_DonateIntegral=@pro_DonateIntegral,");
            strSql.Append("pro_Thumbnail=@pro_Thumbnail,");
            strSql.Append("pro_Images=@pro_Images,");
            strSql.Append("pro_Original=@pro_Original,");
            strSql.Append("pro_Synopsis=@pro_Synopsis,");
            strSql.Append("pro_Content=@pro_Content,");
            strSql.Append("pro_MetaKeywords=@pro_MetaKeywords,");
            strSql.Append("pro_MetaDescription=@pro_MetaDescription,");
            strSql.Append("pro_MetaTitle=@pro_MetaTitle,");
            strSql.Append("pro_Weight=@pro_Weight,");
            strSql.Append("pro_WeightUnit=@pro_WeightUnit,");
            strSql.Append("pro_Stock=@pro_Stock,");
            strSql.Append("pro_Unit=@pro_Unit,");
            strSql.Append("pro_Alarm=@pro_Alarm,");
            strSql.Append("pro_AuditCount=@pro_AuditCount,");
            strSql.Append("pro_Audit=@pro_Audit,");
            strSql.Append("pro_State=@pro_State,");
            strSql.Append("pro_Designation=@pro_Designation,");
            strSql.Append("pro_RelatingproID=@pro_RelatingproID,");
            strSql.Append("pro_RelatingArtID=@pro_RelatingArtID,");
            strSql.Append("pro_CreateTime=@pro_CreateTime,");
            strSql.Append("pro_UpdateTime=@pro_UpdateTime,");
            strSql.Append("pro_OnClicks=@pro_OnClicks,");
            strSql.Append("pro_IsAllowComment=@pro_IsAllowComment,");
            strSql.Append("pro_SaleNum=@pro_SaleNum,");
            strSql.Append("pro_CostPrice=@pro_CostPrice,");
            strSql.Append("pro_AutoUp=@pro_AutoUp,");
            strSql.Append("pro_AutoDown=@pro_AutoDown,");
            strSql.Append("pro_IsAuto=@pro_IsAuto,");
            strSql.Append("pro_SaleType=@pro_SaleType,");
            strSql.Append("pro_IntegralPrice=@pro_IntegralPrice,");
            strSql.Append("pro_Area=@pro_Area,");
            strSql.Append("pro_PutoutID=@pro_PutoutID,");
            strSql.Append("pro_PutoutType=@pro_PutoutType,");
            strSql.Append("pro_Templates=@pro_Templates,");
            strSql.Append("pro_ContentTemplate=@pro_ContentTemplate,");
            strSql.Append("pro_color=@pro_color,");
            strSql.Append("pro_colorimg=@pro_colorimg,");
            strSql.Append("pro_washtype=@pro_washtype,");
            strSql.Append("pro_size=@pro_size,");
            strSql.Append("pro_isgift=@pro_isgift,");
            strSql.Append("pro_sizeproperty=@pro_sizeproperty,");
            strSql.Append("pro_GiftPrice=@pro_GiftPrice,");
            // isInvocation, isFlush and isLack appear in a different order than in Add; binding is
            // by parameter name, so the order of assignments in this text has no effect.
            strSql.Append("pro_isInvocation=@pro_isInvocation,");
            strSql.Append("pro_isFlush=@pro_isFlush,");
            strSql.Append("pro_isLack=@pro_isLack,");
            strSql.Append("cid_other=@cid_other");
            // The where clause keys on @pro_ID. A model whose pro_ID matches no row changes
            // nothing, and the method returns nothing to report that.
            strSql.Append(" where pro_ID=@pro_ID ");

            // The result of ExecuteSql is not passed back to the caller.
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Deletes all products whose IDs appear in a comma-separated list such as "3,7,12". A list
        /// cannot be one parameter, so it is filtered and then written into the statement text.
        /// </summary>
        public void Delete(string pro_ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_product ");
            // KeepChars drops everything but digits, commas and spaces: "3, 7;x12" becomes "3,
            // 712". If nothing is left, or the input is null, the text reads in () and the server
            // rejects the statement.
            strSql.Append(" where pro_ID in (" + KeepChars(pro_ID, IdListChars) + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
        #endregion  BasicMethod

        #region SqlGetSqlCommandReturnSet
        /// <summary>
        /// 获得一个实体对象
        /// </summary>      
        public QuameLor.Model.Product.ProductInfo GetModel(int pro_ID)
        {
            // Loads one full product by key through a typed int parameter and returns null when no
            // row matches.
            StringBuilder strSql = new StringBuilder();
            // The select list names each column the mapping below reads, so adding a property
            // means adding its column here as well.
            strSql.Append("select  top 1 pro_ID,pro_Property,cid,pro_BrandID,pro_Name,pro_Model,pro_NO,pro_KeyWord,pro_ShopPrice,pro_MarketPrice,pro_RatingDiscount,pro_EPoints,pro_DonateIntegral,pro_Images,pro_Thumbnail,pro_Original,pro_Synopsis,pro_Content,pro_MetaKeywords,pro_MetaDescription,pro_MetaTitle,pro_Weight,pro_WeightUnit,pro_Stock,pro_Unit,pro_Alarm,pro_AuditCount,pro_Audit,pro_State,pro_Designation,pro_RelatingproID,pro_RelatingArtID,pro_CreateTime,pro_UpdateTime,pro_OnClicks,pro_IsAllowComment,pro_SaleNum,pro_CostPrice,pro_AutoUp,pro_AutoDown,pro_IsAuto,pro_SaleType,pro_IntegralPrice,pro_Area,pro_PutoutID,pro_PutoutType,pro_Templates,pro_ContentTemplate,pro_color,pro_colorimg,pro_washtype,pro_size,pro_isgift,pro_sizeproperty,pro_GiftPrice,pro_isLack,pro_isInvocation,pro_isFlush,cid_other from mx_product ");
            strSql.Append(" where pro_ID=@pro_ID ");
            SqlParameter[] parameters = {
					new SqlParameter("@pro_ID", SqlDbType.Int,4)			};
            parameters[0].Value = pro_ID;

            // The model is created before the query runs; it is returned only when a row is found.
            QuameLor.Model.Product.ProductInfo model = new QuameLor.Model.Product.ProductInfo();
            DataSet ds = SQLServerHelper.Query(strSql.ToString(), parameters);
            // Only the first table and its first row are read; top 1 already limits the result to
            // a single row.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // DBNull.ToString() returns an empty string, so each != "" check skips NULL
                // columns and leaves that property at its default instead of passing empty text to
                // Parse.
                if (ds.Tables[0].Rows[0]["pro_ID"].ToString() != "")
                {
                    model.pro_ID = int.Parse(ds.Tables[0].Rows[0]["pro_ID"].ToString());
                }
                // String columns are copied without a check; a NULL comes through as an empty
                // string.
                model.pro_Property = ds.Tables[0].Rows[0]["pro_Property"].ToString();
                // The table column cid maps to model.pro_CID, not a property named cid.
                model.pro_CID = ds.Tables[0].Rows[0]["cid"].ToString();
                if (ds.Tables[0].Rows[0]["pro_BrandID"].ToString() != "")
                {
                    model.pro_BrandID = int.Parse(ds.Tables[0].Rows[0]["pro_BrandID"].ToString());
                }
                model.pro_Name = ds.Tables[0].Rows[0]["pro_Name"].ToString();
                model.pro_Model = ds.Tables[0].Rows[0]["pro_Model"].ToString();
                model.pro_NO = ds.Tables[0].Rows[0]["pro_NO"].ToString();
                model.pro_KeyWord = ds.Tables[0].Rows[0]["pro_KeyWord"].ToString();
                if (ds.Tables[0].Rows[0]["pro_ShopPrice"].ToString() != "")
                {
                    // decimal.Parse reads the text produced by the value's ToString; both use the
                    // current culture, so the text round-trips, e.g. 19.90 back to 19.90.
                    model.pro_ShopPrice = decimal.Parse(ds.Tables[0].Rows[0]["pro_ShopPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_MarketPrice"].ToString() != "")
                {
                    model.pro_MarketPrice = decimal.Parse(ds.Tables[0].Rows[0]["pro_MarketPrice"].ToString());
                }
                // pro_RatingDiscount is stored and read as text, not as a number, unlike the
                // prices around it.
                model.pro_RatingDiscount = ds.Tables[0].Rows[0]["pro_RatingDiscount"].ToString();
                if (ds.Tables[0].Rows[0]["pro_EPoints"].ToString() != "")
                {
                    model.pro_EPoints = decimal.Parse(ds.Tables[0].Rows[0]["pro_EPoints"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_DonateIntegral"].ToString() != "")
                {
                    model.pro_DonateIntegral = decimal.Parse(ds.Tables[0].Rows[0]["pro_DonateIntegral"].ToString());
                }
                model.pro_Images = ds.Tables[0].Rows[0]["pro_Images"].ToString();
                model.pro_Thumbnail = ds.Tables[0].Rows[0]["pro_Thumbnail"].ToString();
                model.pro_Original = ds.Tables[0].Rows[0]["pro_Original"].ToString();
                model.pro_Synopsis = ds.Tables[0].Rows[0]["pro_Synopsis"].ToString();
                model.pro_Content = ds.Tables[0].Rows[0]["pro_Content"].ToString();
                model.pro_MetaKeywords = ds.Tables[0].Rows[0]["pro_MetaKeywords"].ToString();
                model.pro_MetaDescription = ds.Tables[0].Rows[0]["pro_MetaDescription"].ToString();
                model.pro_MetaTitle = ds.Tables[0].Rows[0]["pro_MetaTitle"].ToString();
                if (ds.Tables[0].Rows[0]["pro_Weight"].ToString() != "")
                {
                    model.pro_Weight = decimal.Parse(ds.Tables[0].Rows[0]["pro_Weight"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_WeightUnit"].ToString() != "")
                {
                    // Integer columns take the same path: NULL is skipped, any other value is
                    // turned into text and parsed back with int.Parse.
                    model.pro_WeightUnit = int.Parse(ds.Tables[0].Rows[0]["pro_WeightUnit"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_Stock"].ToString() != "")
                {
                    model.pro_Stock = int.Parse(ds.Tables[0].Rows[0]["pro_Stock"].ToString());
                }
                model.pro_Unit = ds.Tables[0].Rows[0]["pro_Unit"].ToString();
                if (ds.Tables[0].Rows[0]["pro_Alarm"].ToString() != "")
                {
                    model.pro_Alarm = int.Parse(ds.Tables[0].Rows[0]["pro_Alarm"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_AuditCount"].ToString() != "")
                {
                    model.pro_AuditCount = int.Parse(ds.Tables[0].Rows[0]["pro_AuditCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_Audit"].ToString() != "")
                {
                    model.pro_Audit = int.Parse(ds.Tables[0].Rows[0]["pro_Audit"].ToString());
                }
                // pro_State, pro_Designation and the two relating columns are plain text; relating
                // IDs stay a single string here and are not split into a list.
                model.pro_State = ds.Tables[0].Rows[0]["pro_State"].ToString();
                model.pro_Designation = ds.Tables[0].Rows[0]["pro_Designation"].ToString();
                model.pro_RelatingproID = ds.Tables[0].Rows[0]["pro_RelatingproID"].ToString();
                model.pro_RelatingArtID = ds.Tables[0].Rows[0]["pro_RelatingArtID"].ToString();
                if (ds.Tables[0].Rows[0]["pro_CreateTime"].ToString() != "")
                {
                    // DateTime columns also go through their culture-formatted text and back
                    // through DateTime.Parse.
                    model.pro_CreateTime = DateTime.Parse(ds.Tables[0].Rows[0]["pro_CreateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_UpdateTime"].ToString() != "")
                {
                    model.pro_UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["pro_UpdateTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_OnClicks"].ToString() != "")
                {
                    model.pro_OnClicks = int.Parse(ds.Tables[0].Rows[0]["pro_OnClicks"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_IsAllowComment"].ToString() != "")
                {
                    model.pro_IsAllowComment = int.Parse(ds.Tables[0].Rows[0]["pro_IsAllowComment"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_SaleNum"].ToString() != "")
                {
                    model.pro_SaleNum = int.Parse(ds.Tables[0].Rows[0]["pro_SaleNum"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_CostPrice"].ToString() != "")
                {
                    model.pro_CostPrice = decimal.Parse(ds.Tables[0].Rows[0]["pro_CostPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_AutoUp"].ToString() != "")
                {
                    model.pro_AutoUp = DateTime.Parse(ds.Tables[0].Rows[0]["pro_AutoUp"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_AutoDown"].ToString() != "")
                {
                    model.pro_AutoDown = DateTime.Parse(ds.Tables[0].Rows[0]["pro_AutoDown"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_IsAuto"].ToString() != "")
                {
                    model.pro_IsAuto = int.Parse(ds.Tables[0].Rows[0]["pro_IsAuto"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_SaleType"].ToString() != "")
                {
                    model.pro_SaleType = int.Parse(ds.Tables[0].Rows[0]["pro_SaleType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_IntegralPrice"].ToString() != "")
                {
                    model.pro_IntegralPrice = decimal.Parse(ds.Tables[0].Rows[0]["pro_IntegralPrice"].ToString());
                }
                model.pro_Area = ds.Tables[0].Rows[0]["pro_Area"].ToString();
                if (ds.Tables[0].Rows[0]["pro_PutoutID"].ToString() != "")
                {
                    model.pro_PutoutID = int.Parse(ds.Tables[0].Rows[0]["pro_PutoutID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_PutoutType"].ToString() != "")
                {
                    model.pro_PutoutType = int.Parse(ds.Tables[0].Rows[0]["pro_PutoutType"].ToString());
                }
                // Template, colour, wash and size columns are copied as text; NULL becomes an
                // empty string.
                model.pro_Templates = ds.Tables[0].Rows[0]["pro_Templates"].ToString();
                model.pro_ContentTemplate = ds.Tables[0].Rows[0]["pro_ContentTemplate"].ToString();
                // The lower-case table columns pro_color and pro_colorimg map to pro_Color and
                // pro_ColorImg.
                model.pro_Color = ds.Tables[0].Rows[0]["pro_color"].ToString();
                model.pro_ColorImg = ds.Tables[0].Rows[0]["pro_colorimg"].ToString();
                model.pro_WashType = ds.Tables[0].Rows[0]["pro_washtype"].ToString();
                model.pro_Size = ds.Tables[0].Rows[0]["pro_size"].ToString();
                if (ds.Tables[0].Rows[0]["pro_isgift"].ToString() != "")
                {
                    model.pro_IsGift = int.Parse(ds.Tables[0].Rows[0]["pro_isgift"].ToString());
                }
                model.pro_SizeProperty = ds.Tables[0].Rows[0]["pro_sizeproperty"].ToString();
                if (ds.Tables[0].Rows[0]["pro_GiftPrice"].ToString() != "")
                {
                    model.pro_GiftPrice = decimal.Parse(ds.Tables[0].Rows[0]["pro_GiftPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_isLack"].ToString() != "")
                {
                    // pro_isLack maps to IsLack, and the next two columns to Pro_isInvocation and
                    // Pro_isFlush, whose casing differs from the other properties.
                    model.IsLack = int.Parse(ds.Tables[0].Rows[0]["pro_isLack"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_isInvocation"].ToString() != "")
                {
                    model.Pro_isInvocation = int.Parse(ds.Tables[0].Rows[0]["pro_isInvocation"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_isFlush"].ToString() != "")
                {
                    model.Pro_isFlush = int.Parse(ds.Tables[0].Rows[0]["pro_isFlush"].ToString());
                }
                // cid_other maps to pro_CID_Other and is kept as text.
                model.pro_CID_Other = ds.Tables[0].Rows[0]["cid_other"].ToString();
                return model;
            }
            else
            {
                // No row for the key: null, not an empty model.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataByPage GetList()
        {
            // Pages all products, highest key first, at DataByPage's default page size since none
            // is set here.
            DataByPage data = new DataByPage();
            // The bracketed keywords mark the select, from, where and order by clauses of the text
            // handed to DataByPage; 1=1 gives a where clause that holds for every row.
            data.Sql = "[select] * [from] mx_product [where] 1=1 [order by] pro_ID desc";
            // The query runs here, before the DataByPage object is returned to the caller.
            data.GetRecordSetByPage();
            return data;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataByPage GetList(string orderfield, int pagesize, string Conditions)
        {
            // Pages products with two extra columns, orPrice and nowPrice, each taken from the
            // product's own class row by a correlated subselect on cid.
            DataByPage data = new DataByPage();
            // Conditions is appended after 1=1 exactly as given, so a filter must begin with and,
            // e.g. " and pro_isgift=1"; an empty string adds no filter. orderfield follows [order
            // by] and is required, e.g. "pro_ID desc". Both strings are used here without
            // filtering.
            data.Sql =
            "[select] * ,(SELECT orPrice FROM mx_productclass WHERE cid=mx_product.cid) as orPrice,(SELECT nowPrice FROM mx_productclass WHERE cid=mx_product.cid) as nowPrice [from] mx_product [where] 1=1 " + Conditions + " [order by] " + orderfield;
            // The caller's page size replaces DataByPage's default.
            data.PageSize = pagesize;
            data.GetRecordSetByPage();
            return data;
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataByPage GetList(string orderfield, int pagesize, string Conditions, string fid, string keyWord, string key)
        {
            // Filtering comes first because every branch below writes these values into SQL text.
            // Quotes in keyWord are doubled, so O'Neil becomes O''Neil inside like '%...%'; fid
            // keeps only digits; Conditions keeps digits, dot and underscore, so "99.5_200"
            // survives; orderfield keeps letters, digits, underscore, dot, comma and space, so
            // "pro_UpdateTime desc" survives while quotes and dashes are dropped.
            keyWord = SqlQuote(keyWord);
            // A null argument stays null after SqlQuote or KeepChars. A null Conditions therefore
            // makes the Split calls below throw, while a null keyWord concatenates as empty text
            // and gives like '%%', matching every non-null name.
            fid = KeepChars(fid, "0123456789");
            Conditions = KeepChars(Conditions, "0123456789._");
            orderfield = KeepChars(orderfield, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_., ");

            // key picks the query family: f, n, d and special each have a block, and anything
            // else, null included, falls to the final else. Inside each block, Conditions split on
            // '_' picks the price filter: one part is a band code, two parts are a low_high price
            // pair.
            if (key == "f")
            {
                // "3" gives one part, "100_200" gives two, and a string with two or more
                // underscores gives three or more parts, which neither block below handles, so sql
                // stays null.
                string[] type = Conditions.Split('_');
                DataByPage data = new DataByPage();
                string sql = null;
                // alls is the fallback for fid "000": the most recently updated products, filtered
                // by name only when a keyword was given.
                string alls = keyWord;
                if (alls == "" || alls == null)
                {
                    alls = "[select] * [from] mx_product [order by] pro_UpdateTime desc";
                }
                else
                {
                    alls = "[select] * [from] mx_product where pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                }
               
                // One part: an empty code or 1 means no price filter, and codes 2 to 5 choose a
                // fixed price band.
                if (type.Length == 1)
                {
                    // With fid "000" sql becomes alls, but the checks below assign sql again
                    // whenever Conditions is empty or 1 to 5, so alls stands only for other single
                    // values such as "7".
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (Conditions == string.Empty)
                    {
                        // Category scope: products whose cid is a child of fid, a child of a child
                        // of fid, or fid itself, found through fatherid links in mx_productclass.
                        // pro_isFlush=1 and the name match narrow the outer select, and orderfield
                        // sorts the page.
                        sql = "[select] * [from] mx_product [where] cid in (select cid from mx_product where cid in (select cid from mx_productclass where fatherid=" + fid + ") or cid in (select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "1")
                    {
                        // Code 1 builds the same query as the empty code, with no price test.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "2")
                    {
                        // Code 2 adds pro_ShopPrice BETWEEN 0 and 100, inclusive at both ends; the
                        // test is placed inside the inner select together with the category tests.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_ShopPrice BETWEEN 0 and 100 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "3")
                    {
                        // Code 3 uses 101 to 200 in the same position.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_ShopPrice BETWEEN 101 and 200 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "4")
                    {
                        // Code 4 uses 201 to 300 and nests one more select; its category test
                        // covers the children of fid and fid itself, with no grandchild term.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_product where pro_ShopPrice BETWEEN 201 and 300 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid = " + fid + ")) and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "5")
                    {
                        // Code 5 uses prices above 301 in the same position as codes 2 and 3.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_ShopPrice > 301 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }
                // Two parts form a price pair; as with one part, fid "000" is assigned first and
                // the checks below may assign sql again.
                if (type.Length == 2)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (type[0].ToString().Length == 0)
                    {
                        // "_150": the low side is empty, so the high value is matched exactly,
                        // giving pro_ShopPrice = 150.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_ShopPrice = " + type[1] + "  and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length == 0)
                    {
                        // "150_": the high side is empty, so the low value is matched exactly,
                        // giving pro_ShopPrice = 150.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_ShopPrice = " + type[0] + " and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length != 0 && type[0].ToString().Length != 0)
                    {
                        // "100_200": both sides present, giving pro_ShopPrice BETWEEN 100 and 200,
                        // inclusive. Here the price test is on the outer select, so it applies to
                        // each product.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_ShopPrice BETWEEN " + type[0] + " and " + type[1] + " and pro_isFlush=1 and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }

                // sql is still null here when Conditions had three or more parts, or a single
                // unmatched value with fid other than "000".
                data.Sql = sql;
              
                data.PageSize = pagesize;
                // DataByPage runs the built query with the caller's page size before the object is
                // returned.
                data.GetRecordSetByPage();
                return data;
            }
            // Name search across all categories: fid matters only for the "000" fallback, and
            // every query in this block sorts by pro_UpdateTime desc, with orderfield not used.
            if (key == "n")
            {
                string[] type = Conditions.Split('_');
                DataByPage data = new DataByPage();
                string sql = null;
                string alls = keyWord;
                if (alls == "" || alls == null)
                {
                    alls = "[select] * [from] mx_product [order by] pro_UpdateTime desc";
                }
                else
                {
                    alls = "[select] * [from] mx_product where pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                }
                if (type.Length == 1)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (Conditions == string.Empty)
                    {
                        // The empty code and code 1 both build the name filter alone, with no
                        // price test.
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc ";
                    }
                    if (Conditions == "1")
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                    if (Conditions == "2")
                    {
                        // Codes 2 to 5 use the same price bands as the f block, but here each
                        // price test applies directly to the products returned.
                        sql = "[select] * [from] mx_product [where] pro_ShopPrice BETWEEN 0 and 100 and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                    if (Conditions == "3")
                    {
                        sql = "[select] * [from] mx_product [where] pro_ShopPrice BETWEEN 101 and 200  and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                    if (Conditions == "4")
                    {
                        sql = "[select] * [from] mx_product [where] pro_ShopPrice BETWEEN 201 and 300  and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                    if (Conditions == "5")
                    {
                        sql = "[select] * [from] mx_product [where] pro_ShopPrice > 301 and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                }
                if (type.Length == 2)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (type[0].ToString().Length == 0)
                    {
                        // Price pairs follow the same rules as in the f block: one empty side
                        // means an exact price, two values mean an inclusive range.
                        sql = "[select] * [from] mx_product [where] pro_ShopPrice = " + type[1] + "  and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                    if (type[1].ToString().Length == 0)
                    {
                        sql = "[select] * [from] mx_product [where] pro_ShopPrice = " + type[0] + "  and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                    if (type[1].ToString().Length != 0 && type[0].ToString().Length != 0)
                    {
                        sql = "[select] * [from] mx_product [where] pro_ShopPrice BETWEEN " + type[0] + " and " + type[1] + " and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }
                }
                data.Sql = sql;
                data.PageSize = pagesize;
                data.GetRecordSetByPage();
                return data;
            }
            // Products in categories that contain at least one product with pro_isLack=1. The
            // inner select gathers those categories, within the price band or pair when one is
            // given, and the outer select returns each product of them whose name matches; fid
            // matters only for the "000" fallback.
            if (key == "d")
            {
                string[] type = Conditions.Split('_');
                DataByPage data = new DataByPage();
                string sql = null;
                string alls = keyWord;
                if (alls == "" || alls == null)
                {
                    alls = "[select] * [from] mx_product [order by] pro_UpdateTime desc";
                }
                else
                {
                    alls = "[select] * [from] mx_product where pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                }
                if (type.Length == 1)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (Conditions == string.Empty)
                    {
                        // No price code: every category holding a product with pro_isLack=1
                        // qualifies, and orderfield sorts.
                        sql = "[select] * [from] mx_product [where] cid in (select cid from mx_product where pro_isLack=1) and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "1")
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1) and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "2")
                    {
                        // Codes 2 to 5 restrict the inner select to lacking products within the
                        // band, so a category qualifies when it has such a product in that price
                        // range.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1 and pro_ShopPrice BETWEEN 0 and 100) and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "3")
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1 and pro_ShopPrice BETWEEN 101 and 200) and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "4")
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1 and pro_ShopPrice BETWEEN 201 and 300) and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "5")
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1 and pro_ShopPrice > 301) and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }
                if (type.Length == 2)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (type[0].ToString().Length == 0)
                    {
                        // For pairs the exact-price or range test likewise sits in the inner
                        // select beside pro_isLack=1.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1 and pro_ShopPrice = " + type[1] + ") and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length == 0)
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1 and pro_ShopPrice = " + type[0] + ") and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length != 0 && type[0].ToString().Length != 0)
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_isLack=1 and pro_ShopPrice BETWEEN " + type[0] + " and " + type[1] + ") and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }
                data.Sql = sql;
                data.PageSize = pagesize;
                data.GetRecordSetByPage();
                return data;
            }

            // Every query built in this block is the same name filter sorted by orderfield, so
            // Conditions decides only whether a query is built and fid only whether the "000"
            // fallback applies.
            if (key == "special")
            {

                string[] type = Conditions.Split('_');
                DataByPage data = new DataByPage();
                string sql = null;
                string alls = keyWord;
                if (alls == "" || alls == null)
                {
                    alls = "[select] * [from] mx_product [order by] pro_UpdateTime desc";
                }
                else
                {
                    alls = "[select] * [from] mx_product where pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                }
                if (type.Length == 1)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (Conditions == string.Empty)
                    {
                        // The empty code, codes 1 to 5 and all pair forms produce this identical
                        // text.
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "1")
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "2")
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "3")
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "4")
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "5")
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }
                if (type.Length == 2)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (type[0].ToString().Length == 0)
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length == 0)
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length != 0 && type[0].ToString().Length != 0)
                    {
                        sql = "[select] * [from] mx_product [where] pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }
                data.Sql = sql;
                data.PageSize = pagesize;
                data.GetRecordSetByPage();
                return data;
            }
            else
            {

                string[] type = Conditions.Split('_');
                DataByPage data = new DataByPage();
                string sql = null;
                string alls = keyWord;
                if (alls == "" || alls == null)
                {
                    alls = "[select] * [from] mx_product [order by] pro_UpdateTime desc";
                }
                else
                {
                    alls = "[select] * [from] mx_product where pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                }
                if (type.Length == 1)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (Conditions == string.Empty)
                    {
                        // Unlike the f block, an empty code sorts by pro_UpdateTime desc here
                        // instead of by orderfield.
                        sql = "[select] * [from] mx_product [where] cid in (select cid from mx_product where cid in (select cid from mx_productclass where fatherid=" + fid + ") or cid in (select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_Name like '%" + keyWord + "%' [order by] pro_UpdateTime desc";
                    }

                    if (Conditions == "1")
                    {
                        // Code 1 keeps the category scope with no price test and sorts by
                        // orderfield.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "2")
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_ShopPrice BETWEEN 0 and 100 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "3")
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_ShopPrice BETWEEN 101 and 200 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "4")
                    {
                        // Code 4 has the same extra nesting and missing grandchild term as in the
                        // f block.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_product where pro_ShopPrice BETWEEN 201 and 300 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid = " + fid + ")) and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (Conditions == "5")
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where pro_ShopPrice > 301 and cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }
                if (type.Length == 2)
                {
                    if (fid == "000")
                    {
                        sql = alls;
                    }
                    if (type[0].ToString().Length == 0)
                    {
                        // Price pairs: an empty side gives an exact match on the other value, two
                        // values give an inclusive BETWEEN, as in the blocks above.
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_ShopPrice = " + type[1] + " and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length == 0)
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_ShopPrice = " + type[0] + " and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                    if (type[1].ToString().Length != 0 && type[0].ToString().Length != 0)
                    {
                        sql = "[select] * [from] mx_product [where] cid in(select cid from mx_product where cid in(select cid from mx_productclass where fatherid=" + fid + ") or cid in(select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + fid + ")) or cid = " + fid + ") and pro_ShopPrice BETWEEN " + type[0] + " and " + type[1] + " and pro_Name like '%" + keyWord + "%' [order by] " + orderfield;
                    }
                }
                // As in the other blocks, sql may be null when Conditions matched none of the
                // cases.
                data.Sql = sql;
                data.PageSize = pagesize;
                data.GetRecordSetByPage();
                return data;
            }
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataByPage GetGiftList()
        {
            // Pages products with pro_isgift=1, highest key first, at DataByPage's default page
            // size.
            DataByPage data = new DataByPage();
            data.Sql = "[select] * [from] mx_product [where] 1=1 and pro_isgift=1 [order by] pro_ID desc";
            data.GetRecordSetByPage();
            return data;
        }

        /// <summary>
        /// 获得赠品列表
        /// </summary>
        public DataSet DsGetGiftList()
        {
            // Same filter and order as GetGiftList, but every matching row comes back unpaged in
            // one DataSet.
            string sql = "select * from mx_product where 1=1 and pro_isgift=1 order by pro_ID desc";
            return SQLServerHelper.Query(sql.ToString());
        }

        #endregion

        #region SqlGetSqlCommandReturnTable
        /// <summary>
        /// 根据商品Id按传过来参数查询
        /// </summary>
        public DataTable GetPartData(string StrID)
        {
            // Returns the products whose IDs are in a comma-separated list, e.g. "4,9" gives
            // pro_ID in (4,9). Other characters are removed first, and an empty result leaves in
            // () for the server to reject.
            string sql = "Select * From mx_product where pro_ID in (" + KeepChars(StrID, IdListChars) + ")";
            // Only the first table of the returned DataSet is used.
            DataTable dt = SQLServerHelper.Query(sql.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// 根据Id查商品数据
        /// </summary>
        /// <param name="StrID">Id</param>
        /// <returns>返回商品数据表</returns>
        public DataTable GetPart(string StrID)
        {
            // Compares cid for equality with the value in parentheses, so it takes one ID: "12"
            // gives cid = (12).
            string sql = "Select * From mx_product where cid = (" + KeepChars(StrID, IdListChars) + ")";
            DataTable dt = SQLServerHelper.Query(sql.ToString()).Tables[0];
            return dt;
        }

        /// <summary>
        /// 根据Id查商品数据
        /// </summary>
        /// <param name="StrID">Id</param>
        /// <returns>返回商品数据表</returns>
        public DataTable GetInPart(string StrID)
        {
            // Same filtering as GetPart, but with in, so a list such as "12,15" selects products
            // of either category.
            string sql = "Select  * From mx_product where cid in (" + KeepChars(StrID, IdListChars) + ")";
            DataTable dt = SQLServerHelper.Query(sql.ToString()).Tables[0];
            return dt;
        }
        #endregion

        #region 根据Where语句分页获取商品数据 、GetMax最大ID
        /// <summary>
        /// 根据Where语句分页获取商品数据 
        /// </summary>
        /// <param name="swhere">where条件语句</param>
        /// <returns>返回商品数据</returns>
        public DataByPage WhereGetPartData(string swhere, string StrID)
        {
            // Pages five columns, key, name and three image fields, of products whose chosen
            // column is in an ID list, at DataByPage's default page size.
            DataByPage data = new DataByPage();
            // swhere is the column name and is placed as given directly before in with no space
            // added, so "pro_ID " gives where pro_ID in (3,5). A null swhere throws on ToString;
            // only StrID passes through KeepChars.
            data.Sql = "Select pro_ID,pro_Name,pro_Thumbnail,pro_Images,pro_Original From mx_product where " + swhere.ToString() + "in (" + KeepChars(StrID, IdListChars) + ")";
            data.GetRecordSetByPage();
            return data;

        }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMax()
        {
            // MAX over pro_ID yields NULL when the table has no rows.
            string sql = "Select max(pro_ID) From mx_product";
            object o = SQLServerHelper.GetSingle(sql);
            // If that NULL arrives as DBNull, its ToString is empty and 1 is returned; any other
            // value is converted by StringHelper.StringToInt.
            if (string.IsNullOrEmpty(o.ToString()))
            {
                return 1;
            }
            else
            {
                return StringHelper.StringToInt(o.ToString());
            }
        }
        #endregion

        #region Sql数组，参数
        /// <summary>
        /// Base select over mx_product, built on first read and cached in selectSequel; the
        /// constant column PersistStatus is 1 on every row it returns.
        /// </summary>
        protected string SelectSequel
        {
            get
            {
                // Because empty means unset, assigning an empty string makes the next read restore
                // this default text.
                if (selectSequel == string.Empty)
                    selectSequel = "Select *,1 PersistStatus  From [mx_product] ";
                return selectSequel;
            }
            set
            {
                // Any non-empty text assigned here is returned as is by later reads of the
                // property.
                selectSequel = value;
            }
        }

        protected string UpdateWhereSequel
        {
            get
            {
                return " Where [pro_ID] = @pro_ID";
            }
        }

        /// <summary>
        /// Builds the 59 named parameters that Add and Update bind by name, one per column, each
        /// with its SQL type and, for VarChar, its maximum length, then copies the model's fields
        /// into them by index.
        /// </summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProductInfo model)
        {
            // The position of each parameter in this array must match the index used in the
            // assignments below; adding a column means adding it at the same index in both places
            // and naming it in the SQL of Add, Update and GetModel.
            SqlParameter[] parms = new SqlParameter[]{
            new SqlParameter("@pro_ID",SqlDbType.Int,4),
            new SqlParameter("@pro_Property",SqlDbType.VarChar,2000),
            new SqlParameter("@cid",SqlDbType.VarChar,1000),
            new SqlParameter("@pro_BrandID",SqlDbType.Int,4),
            new SqlParameter("@pro_Name",SqlDbType.VarChar,200),
            new SqlParameter("@pro_Model",SqlDbType.VarChar,100),
            new SqlParameter("@pro_NO",SqlDbType.VarChar,100),
            new SqlParameter("@pro_KeyWord",SqlDbType.VarChar,200),
            new SqlParameter("@pro_ShopPrice",SqlDbType.Float,8),
            new SqlParameter("@pro_MarketPrice",SqlDbType.Float,8),
            new SqlParameter("@pro_RatingDiscount",SqlDbType.VarChar,500),
            new SqlParameter("@pro_EPoints",SqlDbType.Float,8),
            new SqlParameter("@pro_DonateIntegral",SqlDbType.Float,8),
            new SqlParameter("@pro_Thumbnail",SqlDbType.VarChar,200),
            new SqlParameter("@pro_Images",SqlDbType.VarChar,200),
            new SqlParameter("@pro_Original",SqlDbType.VarChar,200),
            new SqlParameter("@pro_Synopsis",SqlDbType.VarChar,3000),
            new SqlParameter("@pro_Content",SqlDbType.Text),
            new SqlParameter("@pro_MetaKeywords",SqlDbType.VarChar,200),
            new SqlParameter("@pro_MetaDescription",SqlDbType.VarChar,500),
            new SqlParameter("@pro_MetaTitle",SqlDbType.VarChar,300),
            new SqlParameter("@pro_Weight",SqlDbType.Float,8),
            new SqlParameter("@pro_WeightUnit",SqlDbType.Int,4),
            new SqlParameter("@pro_Stock",SqlDbType.Int,4),
            new SqlParameter("@pro_Unit",SqlDbType.VarChar,50),
            new SqlParameter("@pro_Alarm",SqlDbType.Int,4),
            new SqlParameter("@pro_AuditCount",SqlDbType.Int,4),
            new SqlParameter("@pro_Audit",SqlDbType.Int,4),
            new SqlParameter("@pro_State",SqlDbType.VarChar,200),
            new SqlParameter("@pro_Designation",SqlDbType.VarChar,100),
            new SqlParameter("@pro_RelatingproID",SqlDbType.VarChar,1000),
            new SqlParameter("@pro_RelatingArtID",SqlDbType.VarChar,1000),
            new SqlParameter("@pro_CreateTime",SqlDbType.DateTime),
            new SqlParameter("@pro_UpdateTime",SqlDbType.DateTime),
            new SqlParameter("@pro_OnClicks",SqlDbType.Int,4),
            new SqlParameter("@pro_IsAllowComment",SqlDbType.Int,4),
            new SqlParameter("@pro_SaleNum",SqlDbType.Int,4),
            new SqlParameter("@pro_CostPrice",SqlDbType.Float,8),
            new SqlParameter("@pro_AutoUp",SqlDbType.DateTime),
            new SqlParameter("@pro_AutoDown",SqlDbType.DateTime),
            new SqlParameter("@pro_IsAuto",SqlDbType.Int,4),
            new SqlParameter("@pro_SaleType",SqlDbType.Int,4),
            new SqlParameter("@pro_IntegralPrice",SqlDbType.Float,8),
            new SqlParameter("@pro_Area",SqlDbType.VarChar,50),
            new SqlParameter("@pro_PutoutID",SqlDbType.Int,4),
            new SqlParameter("@pro_PutoutType",SqlDbType.Int,4),
            new SqlParameter("@pro_Templates",SqlDbType.VarChar,100),
            new SqlParameter("@pro_ContentTemplate",SqlDbType.VarChar,100),
            new SqlParameter("@pro_color",SqlDbType.VarChar,50),
            new SqlParameter("@pro_colorimg",SqlDbType.VarChar,200),
            new SqlParameter("@pro_washtype",SqlDbType.VarChar,200),
            new SqlParameter("@pro_size",SqlDbType.VarChar,200),
            new SqlParameter("@pro_isgift",SqlDbType.Int,4),
            new SqlParameter("@pro_sizeproperty", SqlDbType.Text),
            new SqlParameter("@pro_GiftPrice",SqlDbType.Float,8),
            new SqlParameter("@pro_isLack",SqlDbType.Int,4),
			new SqlParameter("@pro_isInvocation",SqlDbType.Int,4),
            new SqlParameter("@pro_isFlush",SqlDbType.Int,4),
            new SqlParameter("@cid_other",SqlDbType.VarChar,1000)
            };

            // Indices follow the array above: 0 is pro_ID, 2 is @cid from pro_CID, 8 the shop
            // price, 58 cid_other.
            parms[0].Value = model.pro_ID;
            parms[1].Value = model.pro_Property;
            parms[2].Value = model.pro_CID;
            parms[3].Value = model.pro_BrandID;
            parms[4].Value = model.pro_Name;
            parms[5].Value = model.pro_Model;
            parms[6].Value = model.pro_NO;
            parms[7].Value = model.pro_KeyWord;
            // Decimal model values go into Float parameters, which carry a double-precision number
            // to the server.
            parms[8].Value = model.pro_ShopPrice;
            parms[9].Value = model.pro_MarketPrice;
            parms[10].Value = model.pro_RatingDiscount;
            parms[11].Value = model.pro_EPoints;
            parms[12].Value = model.pro_DonateIntegral;
            parms[13].Value = model.pro_Thumbnail;
            parms[14].Value = model.pro_Images;
            parms[15].Value = model.pro_Original;
            parms[16].Value = model.pro_Synopsis;
            // pro_Content, and pro_SizeProperty at 53, are Text parameters with no length set,
            // unlike the VarChar ones.
            parms[17].Value = model.pro_Content;
            parms[18].Value = model.pro_MetaKeywords;
            parms[19].Value = model.pro_MetaDescription;
            parms[20].Value = model.pro_MetaTitle;
            parms[21].Value = model.pro_Weight;
            parms[22].Value = model.pro_WeightUnit;
            parms[23].Value = model.pro_Stock;
            parms[24].Value = model.pro_Unit;
            parms[25].Value = model.pro_Alarm;
            parms[26].Value = model.pro_AuditCount;
            parms[27].Value = model.pro_Audit;
            parms[28].Value = model.pro_State;
            parms[29].Value = model.pro_Designation;
            parms[30].Value = model.pro_RelatingproID;
            parms[31].Value = model.pro_RelatingArtID;
            parms[32].Value = model.pro_CreateTime;
            parms[33].Value = model.pro_UpdateTime;
            parms[34].Value = model.pro_OnClicks;
            parms[35].Value = model.pro_IsAllowComment;
            //商品销售数量
            parms[36].Value = model.pro_SaleNum;

            parms[37].Value = model.pro_CostPrice;
            parms[38].Value = model.pro_AutoUp;
            parms[39].Value = model.pro_AutoDown;
            parms[40].Value = model.pro_IsAuto;
            parms[41].Value = model.pro_SaleType;
            parms[42].Value = model.pro_IntegralPrice;
            parms[43].Value = model.pro_Area;
            parms[44].Value = model.pro_PutoutID;
            parms[45].Value = model.pro_PutoutType;
            parms[46].Value = model.pro_Templates;
            parms[47].Value = model.pro_ContentTemplate;

            // Indices 48 to 54 carry the colour, colour image, wash type, size, gift flag, size
            // property and gift price.
            parms[48].Value = model.pro_Color;
            parms[49].Value = model.pro_ColorImg;
            parms[50].Value = model.pro_WashType;
            parms[51].Value = model.pro_Size;
            parms[52].Value = model.pro_IsGift;
            parms[53].Value = model.pro_SizeProperty;
            parms[54].Value = model.pro_GiftPrice;

            // IsLack, Pro_isInvocation and Pro_isFlush fill 55 to 57, in the same order as their
            // parameters in the array.
            parms[55].Value = model.IsLack;
            parms[56].Value = model.Pro_isInvocation;
            parms[57].Value = model.Pro_isFlush;
            parms[58].Value = model.pro_CID_Other;

            // Returned as IDbDataParameter[]; the runtime type stays SqlParameter[], which Add and
            // Update rely on when they cast back.
            return parms;
        }

        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parms = new SqlParameter[]{
            new SqlParameter("@pro_ID",id)
            };
            // Sets the type explicitly to Int32 after the constructor inferred one from the boxed
            // id.
            parms[0].DbType = DbType.Int32;
            return parms;
        }
        #endregion

        #region 通过关键字搜索商品
        /// <summary>
        /// 通过关键字搜索商品
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetProductByKeyWord(int strArray)
        {
            // Lists products in categories whose parent is strArray and whose isrecommend is 0;
            // only pro_ID is filled in each model, though the select reads more columns.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select pro_ID,pro_Name,pro_NO,pro_ShopPrice,pro_MarketPrice,pro_Images,pro_color,pro_colorimg from mx_product where cid in (select cid from mx_productclass where fatherid=");
            // The int argument is appended as text, e.g. 5 gives fatherid=5 and isrecommend=0,
            // both tests applying to the class rows.
            strSql.Append(strArray);
            strSql.Append(" and isrecommend=0)");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                // A null reader is treated as an empty result, and the empty list is returned.
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 根据分类ID获得商品对象
        /// <summary>
        /// 根据分类ID获得商品对象
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetProductInfoById(int id, string str)
        {
            // Lists products by category: id 6 selects the class with a fixed name, and any other
            // id selects the children of id whose class name contains str.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            if (id == 6)
            {
                // This class name is compared with =, not like, so it must match exactly.
                strSql.Append("select * from mx_product where cid in(select cid from mx_productclass where name='换季清仓')");
            }
            if (id != 6)
            {
                strSql.Append("select * from mx_product where cid in (select cid from mx_productclass where fatherid=");
                strSql.Append(id);
                strSql.Append(" and name like '%");
                // str has its quotes doubled before it goes inside like '%...%'; a null str gives
                // like '%%', which matches every non-null class name.
                strSql.Append(SqlQuote(str));
                strSql.Append("%')");
            }
            // The reader is disposed by the using block once the loop ends or a conversion throws.
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        // Each row fills a summary model: key, name, number, both prices,
                        // thumbnail, colour fields and pro_isInvocation. A NULL price makes
                        // Convert.ToDecimal throw on DBNull, and a NULL in pro_ID or
                        // pro_isInvocation reaches Convert.ToInt32 as empty text, which throws a
                        // FormatException.
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion


        #region 根据分类ID获得商品对象
        /// <summary>
        /// 根据分类ID获得商品对象
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetProductInfoById()
        {
            // Same query and mapping as GetProductInfoById with id 6, taking no arguments.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from mx_product where cid in(select cid from mx_productclass where name='换季清仓')");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion



        #region 根据分类ID获得商品对象
        /// <summary>
        /// 根据分类ID获得商品对象
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id)
        {
            // Returns up to 12 products from the child categories of id, most recently updated
            // first.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 12 * from mx_product where cid in (select cid from mx_productclass where fatherid=");
            // The int id is appended as text, e.g. 4 gives fatherid=4.
            strSql.Append(id);
            strSql.Append(" ) order by pro_UpdateTime desc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 商品分页类别
        /// <summary>
        /// 商品分页类别
        /// </summary>
        public M.Productclass GetProductPagination(int pid)
        {
            // Looks up a class row by cid and returns a Productclass holding only its name, or
            // null when none matches.
            M.Productclass pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select name from mx_productclass where cid =");
            strSql.Append(pid);
            using (SqlDataReader sql = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (sql != null)
                {
                    // If several rows matched, each one replaces the previous model, so the last
                    // row read is returned.
                    while (sql.Read())
                    {
                        pro = new M.Productclass();
                        pro.Name = sql["name"].ToString();
                    }
                }
            }
            return pro;
        }
        #endregion

        #region 用ID类型找出商品
        /// <summary>
        /// 用ID类型找出商品
        /// </summary>
        public M.Productclass GetProductModel(int pid)
        {
            // Same lookup as GetProductPagination but selecting every column; still only Name is
            // copied into the result.
            M.Productclass pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from mx_productclass where cid= ");
            strSql.Append(pid);
            strSql.Append("");
            using (SqlDataReader sql = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (sql != null)
                {
                    while (sql.Read())
                    {
                        pro = new M.Productclass();
                        pro.Name = sql["name"].ToString();
                    }
                }
            }
            return pro;
        }
        #endregion

        #region 网站首页对象对象
        /// <summary>
        /// 网站首页对象对象
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetProductInfoHomePage(int id)
        {
            // Picks one of five fixed home page lists by id: 1 is the 10 latest products, 2 to 4
            // the 10 latest in the children of classes 1, 2 and 3, and 5 up to six products in
            // class 23 or its children, with no ordering.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            if (id == 1)
            {
                strSql.Append("select top 10 * from mx_product order by pro_UpdateTime desc");
            }
            if (id == 2)
            {
                strSql.Append("select top 10 * from mx_product where cid in(select cid from mx_productclass where fatherid=1) order by pro_UpdateTime desc");
            }
            if (id == 3)
            {
                strSql.Append("select top 10 * from mx_product where cid in(select cid from mx_productclass where fatherid=2) order by pro_UpdateTime desc");
            }
            if (id == 4)
            {
                strSql.Append("select top 10 * from mx_product where cid in(select cid from mx_productclass where fatherid=3) order by pro_UpdateTime desc");
            }
            if (id == 5)
            {
                strSql.Append("select top 6 * from mx_product where cid in(select cid from mx_productclass where fatherid=23) or cid=23 ");
            }
            // For any other id the builder is still empty, and that empty text is passed to
            // ExecuteReader.
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        // This list also fills pro_State, which most of the other summary lists
                        // here leave empty.
                        pro.pro_State = dr["pro_State"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 网站详细页按关系获得商品
        /// <summary>
        /// 网站详细页按关系获得商品
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetProductInfoContent(int id)
        {
            // Returns up to eight products named in the current product's pro_RelatingproID list.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            string ids = null;
            // GetModelInfo runs once for this test and again in the else branch, each a separate
            // query; if id matches no product it returns null and the property access throws. An
            // empty list, which includes NULL since it reads as empty, is replaced by the fixed
            // list in the code.
            if (GetModelInfo(id).pro_RelatingproID == "")
            {
                ids = "262";
            }
            else
            {
                ids = GetModelInfo(id).pro_RelatingproID;
            }
            // The related ID text is placed in the query as stored, e.g. "4,8,15" gives pro_ID in
            // (4,8,15); it is not filtered here.
            strSql.Append("select top 8 * from mx_product where pro_ID in (" + ids + ")");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Images = dr["pro_Images"].ToString();
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.pro_Original = dr["pro_Original"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region ID查模型
        /// <summary>
        /// Loads a product by key through a reader with a subset of the columns; the int key is
        /// appended to the text, and null comes back when no row matches.
        /// </summary>
        public QuameLor.Model.Product.ProductInfo GetModelInfo(int pro_ID)
        {
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from mx_product where pro_ID = " + pro_ID);
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    // If more than one row came back, the last one read would replace the earlier
                    // models.
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_CID = dr["cid"].ToString();
                        pro.pro_Property = dr["pro_Property"].ToString();
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Images = dr["pro_Images"].ToString();
                        pro.pro_Original = dr["pro_Original"].ToString();
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Content = dr["pro_Content"].ToString();
                        // pro_DonateIntegral goes through Convert.ToInt32 of its text, so the
                        // stored value must read as a whole number: "20" works, "20.5" throws a
                        // FormatException.
                        pro.pro_DonateIntegral = Convert.ToInt32(dr["pro_DonateIntegral"].ToString());
                        pro.pro_State = dr["pro_State"].ToString();
                        pro.pro_Synopsis = dr["pro_Synopsis"].ToString();
                        // pro_Stock is read the same way, so a NULL stock reads as empty text and
                        // throws.
                        pro.pro_Stock = Convert.ToInt32(dr["pro_Stock"].ToString());
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                        // SqlDataReader falls back to a case-insensitive name match when no exact
                        // one exists, so pro_WashType and pro_sizeProperty find the lower-case
                        // columns.
                        pro.pro_WashType = dr["pro_WashType"].ToString();
                        pro.pro_SizeProperty = dr["pro_sizeProperty"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                    }
                }
            }
            return pro;
        }
        #endregion

        #region 查询商品属性
        /// <summary>
        /// Returns key and colour fields for every product sharing a category with product pid, pid
        /// included.
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetProductProperty(int pid)
        {
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            // The inner select finds the cid of product pid; the outer one then lists all products
            // with that cid, e.g. pid 10 in cid 7 gives every product in cid 7.
            strSql.Append("select * from mx_product where cid in (select cid from mx_product where pro_id=" + pid + ")");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 按购买商品状态查询其他相同商品
        /// <summary>
        /// 根据某商品ID取出用户购买它之后，还买了哪些常买连购商品
        /// </summary>
        /// <param name="proId">当前商品ID</param>
        public DataSet GetBuySameProduct(int proId, int OrderStatus, string ProClassId)
        {
            // Runs the stored procedure pro_GetBuySameProduct with the product ID, an order status
            // and a class ID as typed parameters, and returns its DataSet.
            SqlParameter[] para = new SqlParameter[]{
                new SqlParameter("@ProId",SqlDbType.Int,4),
                new SqlParameter("@OrderStatus",SqlDbType.Int,4),
                new SqlParameter("@ProClass",SqlDbType.VarChar,50)};
            para[0].Value = proId;
            para[1].Value = OrderStatus;
            // ProClassId is sent as VarChar of up to 50 characters; the two ints go as Int.
            para[2].Value = ProClassId;
            // samePro is passed to RunProcedure as its third argument alongside the procedure name
            // and parameters.
            return SQLServerHelper.RunProcedure("pro_GetBuySameProduct", para, "samePro");
        }
        #endregion

        #region 达人说，最近浏览的
        public List<QuameLor.Model.Product.ProductInfo> GetProductInfoByIdBrow(string id)
        {
            // Returns up to six products from a comma-separated ID list, filtered to digits,
            // commas and spaces.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            // With no order by, which six come back when more match is left to the server, and the
            // order of IDs in the list is not kept.
            strSql.Append("select top 6 * from mx_product where pro_ID in( " + KeepChars(id, IdListChars) + ")");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Images = dr["pro_Images"].ToString();
                        pro.pro_Original = dr["pro_Original"].ToString();
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Synopsis = dr["pro_Synopsis"].ToString();
                        // pro_Stock must be non-NULL here as well, since empty text makes
                        // Convert.ToInt32 throw.
                        pro.pro_Stock = Convert.ToInt32(dr["pro_Stock"].ToString());
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                        pro.pro_WashType = dr["pro_WashType"].ToString();
                        pro.pro_SizeProperty = dr["pro_sizeProperty"].ToString();
                        list.Add(pro);
                    }
                }
            }
            return list;

        }
        #endregion

        #region 商品赠品包ID

        /// <summary>
        /// 商品赠品包
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetGiftPackageInfo()
        {
            // Chains three lookups: GetGiftPackage reads the group IDs of every package,
            // GetGiftInfo turns them into each group's Groupcid, and this method lists products
            // whose cid is among them.
            List<M.ProGiftGroup> giftgroup = GetGiftInfo("");
            if (giftgroup != null)
            {
                StringBuilder strSql = new StringBuilder();
                List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
                QuameLor.Model.Product.ProductInfo pro = null;
                string giftpack = "";
                foreach (M.ProGiftGroup group in giftgroup)
                {
                    // Joins the Groupcid values with commas, e.g. "3" and "9" become "3,9,", and
                    // TrimEnd then removes the trailing comma.
                    giftpack += group.Groupcid+",";
                }
                giftpack = giftpack.TrimEnd(',');
                // An empty join, when there are no groups, returns null rather than an empty list.
                if (giftpack != "")
                {
                    // The Groupcid values come from the database and are placed in the text
                    // unfiltered.
                    strSql.Append("select * from mx_product where cid in(" + giftpack + ")");
                    using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
                    {
                        if (dr != null)
                        {
                            while (dr.Read())
                            {
                                pro = new QuameLor.Model.Product.ProductInfo();
                                pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                                pro.pro_CID = dr["cid"].ToString();
                                pro.pro_Name = dr["pro_Name"].ToString();
                                pro.pro_NO = dr["pro_NO"].ToString();
                                pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                                pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                                pro.pro_Images = dr["pro_Images"].ToString();
                                pro.pro_Original = dr["pro_Original"].ToString();
                                pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                                pro.pro_Synopsis = dr["pro_Synopsis"].ToString();
                                pro.pro_Stock = Convert.ToInt32(dr["pro_Stock"].ToString());
                                pro.pro_Color = dr["pro_color"].ToString();
                                pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                                pro.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                                pro.pro_WashType = dr["pro_WashType"].ToString();
                                pro.pro_SizeProperty = dr["pro_sizeProperty"].ToString();
                                // This list also carries pro_IsGift, read as a whole number from
                                // its text.
                                pro.pro_IsGift = Convert.ToInt32(dr["pro_IsGift"].ToString());
                                pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                                list.Add(pro);
                            }
                        }
                    }
                    return list;
                }
                else
                    return null;
            }
            else
                return null;
        }


        #endregion


        #region 商品最外层ID
        /// <summary>
        /// 根据商品最外层ID
        /// </summary>
        public List<M.ProGiftPackage> GetGiftPackage()
        {
            // Reads the Groupid of every row in mx_giftpackage; the result is an empty list, not
            // null, when the table has no rows.
            List<M.ProGiftPackage> list = new List<M.ProGiftPackage>();
            M.ProGiftPackage pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from mx_giftpackage");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new M.ProGiftPackage();
                        pro.Groupid = dr["Groupid"].ToString();
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 商品赠品组ID
        /// <summary>
        /// 商品赠品组ID
        /// </summary>
        public List<M.ProGiftGroup> GetGiftInfo(string where)
        {
            // Maps every package's Groupid to the Groupcid of the matching mx_giftgroup rows; with
            // no packages the result is an empty list and no query runs.
            List<M.ProGiftPackage> giftid = GetGiftPackage();
            if (giftid !=null)
            {
                    List<M.ProGiftGroup> list = new List<M.ProGiftGroup>();
                    if (giftid.Count > 0)
                    {
                        M.ProGiftGroup pro = null;
                        StringBuilder strSql = new StringBuilder();
                        string gitid = "";
                        foreach (M.ProGiftPackage group in giftid)
                        {
                            // Groupids are joined with commas and the trailing one trimmed, e.g.
                            // "1,2," becomes "1,2" for id in(1,2).
                            gitid += group.Groupid + ',';
                        }
                        gitid = gitid.TrimEnd(',');
                        strSql.Append("select * from mx_giftgroup where id in(" + gitid + ")");
                        using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
                        {
                            if (dr != null)
                            {
                                while (dr.Read())
                                {
                                    pro = new M.ProGiftGroup();
                                    // Only Groupcid is read from each group row; the other columns
                                    // are ignored.
                                    pro.Groupcid = dr["Groupcid"].ToString();
                                    list.Add(pro);
                                }
                            }
                        }
                    }
                    return list;
            }
            else
            return null;
        }
        #endregion

        #region 最顶层ID查赠品
        /// <summary>
        /// 最顶层ID查赠品
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetGiftPackageInfo(int id)
        {
            // Lists up to 20 gift products, from the same Groupcid set as GetGiftPackageInfo,
            // whose pro_ID is at least id.
            List<M.ProGiftGroup> giftgroup = GetGiftInfo("");
            StringBuilder strSql = new StringBuilder();
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            string giftpack = "";
            // With no groups the join is empty and the text becomes cid in(), since this method
            // has no empty check.
            foreach (M.ProGiftGroup group in giftgroup)
            {
                giftpack += group.Groupcid + ',';
            }
            giftpack = giftpack.TrimEnd(',');
            // id is appended as an integer, e.g. 40 gives pro_ID >= 40; with no order by, which 20
            // rows come back is up to the server.
            strSql.Append("select top 20 * from mx_product where cid in(" + giftpack + ") and pro_ID >= "+id+"");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_CID = dr["cid"].ToString();
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Images = dr["pro_Images"].ToString();
                        pro.pro_Original = dr["pro_Original"].ToString();
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Synopsis = dr["pro_Synopsis"].ToString();
                        pro.pro_Stock =Convert.ToInt32(dr["pro_Stock"].ToString());
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                        pro.pro_WashType = dr["pro_WashType"].ToString();
                        pro.pro_SizeProperty = dr["pro_sizeProperty"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 首页赠品里的顶层ID
        /// <summary>
        /// 商品赠品包
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetGiftInfo(string sqlWhere,string top)
        {
            // Lists gift-group products with both the select list and the trailing clause supplied
            // as text by the caller.
            List<M.ProGiftGroup> giftgroup = GetGiftInfo("");
            StringBuilder strSql = new StringBuilder();
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            string giftpack = "";
            foreach (M.ProGiftGroup group in giftgroup)
            {
                giftpack += group.Groupcid + ',';
            }
            giftpack = giftpack.TrimEnd(',');
            // top goes between select and from, so it must be a full select list holding every
            // column read below, e.g. "top 8 *". sqlWhere follows the in list and starts with and
            // or order by, e.g. " order by pro_UpdateTime desc". Neither string is filtered here.
            strSql.Append("select "+top+" from mx_product where cid in(" + giftpack + ") "+sqlWhere+"");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Images = dr["pro_Images"].ToString();
                        pro.pro_Original = dr["pro_Original"].ToString();
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Synopsis = dr["pro_Synopsis"].ToString();
                        pro.pro_Stock = Convert.ToInt32(dr["pro_Stock"].ToString());
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.pro_RelatingproID = dr["pro_RelatingproID"].ToString();
                        pro.pro_WashType = dr["pro_WashType"].ToString();
                        pro.pro_SizeProperty = dr["pro_sizeProperty"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 根据分类ID得到新品
        /// <summary>
        /// 根据分类ID得到新品
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id, string str)
        {
            // Returns up to 24 products flagged pro_isLack=1, most recently updated first: across
            // all categories when id is 0, otherwise within the child categories of id.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            if (id == 0)
            {
                strSql.Append("select top 24 * from mx_product where pro_isLack=1 order by pro_UpdateTime desc");
            }
            if (id != 0)
            {
                strSql.Append("select top 24 * from mx_product where cid in (select cid from mx_productclass where fatherid=");
                strSql.Append(id);
                strSql.Append(" ) and pro_isLack=1 order by pro_UpdateTime desc");
            }
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 根据分类ID找新品
        /// <summary>
        /// 根据分类ID找新品
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id, string str,string pstr)
        {
            // Same query and mapping as GetNewProductInfo(int): the 12 most recently updated
            // products in the child categories of id.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
                strSql.Append("select top 12 * from mx_product where cid in (select cid from mx_productclass where fatherid=");
                strSql.Append(id);
                strSql.Append(" )  order by pro_UpdateTime desc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 新品查询商品类
        /// <summary>
        /// 新品查询商品类
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id, string str, string pstr, string pstrs)
        {
            // Same query once more, with pro_State also copied into each model.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
                strSql.Append("select top 12 * from mx_product where cid in (select cid from mx_productclass where fatherid=");
                strSql.Append(id);
                strSql.Append(" )  order by pro_UpdateTime desc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_State = dr["pro_State"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 跟据ID查新款
        /// <summary>
        /// 跟据ID查新款
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetFlushInfo(string id)
        {
            // Returns up to 25 products chosen by a code: "all" takes products with pro_isFlush=1
            // from every category, while ft, fw and fn build a query over the children and
            // grandchildren of a fixed parent class that also tests pro_isFlush=1. Any other code
            // leaves the builder empty.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            if (id == "ft")
            {
                // The parent class numbers are concatenated into the text as integer literals.
                strSql.Append("select top 25 * from mx_product where cid in (select cid from mx_productclass where fatherid=" + 605 + ") or cid in (select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + 605 + ")) and pro_isFlush=1");
            }
            if (id == "fw")
            {
                strSql.Append("select top 25 * from mx_product where cid in (select cid from mx_productclass where fatherid=" + 604 + ") or cid in (select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + 604 + ")) and pro_isFlush=1");
            }
            if (id == "fn")
            {
                strSql.Append("select top 25 * from mx_product where cid in (select cid from mx_productclass where fatherid=" + 604 + ") or cid in (select cid from mx_productclass where fatherid in (select cid from mx_productclass where fatherid=" + 604 + ")) and pro_isFlush=1");
            }
            if (id == "all")
            {
                // No category test here; with no order by, which 25 flagged products come back is
                // up to the server.
                strSql.Append("select top 25 * from mx_product where pro_isFlush=1");
            }
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_State = dr["pro_State"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 未知
        /// <summary>
        /// Reads every product row into one model per row; the only value copied is the text of the
        /// pro_State column.
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetAllProductInfo()
        {
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from mx_product");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_Name = dr["pro_State"].ToString();
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 赠品包ID

        /// <summary>
        /// 返回ID
        /// </summary>
        public string GetGiftPackageId(string id)
        {
            // Finds the package holding a product group: first the IDs of mx_giftgroup rows whose
            // Groupcid text contains id, then the mx_giftpackage rows whose Groupid text contains
            // those IDs joined by commas. Returns the ID of the last package read, or an empty
            // string when none match.
            List<M.ProGiftGroup> giftgroup = new List<M.ProGiftGroup>();
            M.ProGiftGroup group = null;
            StringBuilder strSql = new StringBuilder();
            string giftpack = "";
            // A substring match, so id "3" also matches Groupcid values such as "13" or "30".
            strSql.Append("select id from mx_giftgroup where Groupcid like '%"+SqlQuote(id)+"%'");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        group = new M.ProGiftGroup();
                        group.id = Convert.ToInt32(dr["id"].ToString());
                        // IDs join as e.g. "2,5,", trimmed below to "2,5".
                        giftpack +=group.id.ToString()+',';
                        giftgroup.Add(group);
                    }
                }
            }
            giftpack = giftpack.TrimEnd(',');
            StringBuilder strsql = new StringBuilder();
            List<M.ProGiftPackage> list = new List<M.ProGiftPackage>();
            M.ProGiftPackage pro = null;
            // The joined list is matched as one substring, so "2,5" finds a Groupid containing
            // that exact run of text; with no groups the pattern is '%%' and every package with a
            // non-null Groupid matches.
            strsql.Append("select * from mx_giftpackage where Groupid like ('%" + giftpack + "%')");
            string aa = "";
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strsql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new M.ProGiftPackage();
                        pro.id = Convert.ToInt32(dr["id"].ToString());
                        // Each row overwrites aa, so the last package read is the one returned.
                        aa =pro.id.ToString();
                        list.Add(pro);
                    }
                }
            }
            
            return aa.ToString();
        }
        #endregion

        #region 积分兑换
        /// <summary>
        /// 积分兑换
        /// </summary>
        public List<QuameLor.Model.Product.ProductInfo> GetIntegralProductInfo()
        {
            // Returns up to 100 products with pro_SaleType 1 and a positive pro_DonateIntegral,
            // most recently updated first.
            List<QuameLor.Model.Product.ProductInfo> list = new List<QuameLor.Model.Product.ProductInfo>();
            QuameLor.Model.Product.ProductInfo pro = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 100 * from mx_product where pro_SaleType=1 and pro_DonateIntegral > 0 order by pro_UpdateTime desc");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        pro = new QuameLor.Model.Product.ProductInfo();
                        pro.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                        pro.pro_Name = dr["pro_Name"].ToString();
                        pro.pro_NO = dr["pro_NO"].ToString();
                        pro.pro_ShopPrice = Convert.ToDecimal(dr["pro_ShopPrice"]);
                        pro.pro_MarketPrice = Convert.ToDecimal(dr["pro_MarketPrice"]);
                        // pro_DonateIntegral is parsed as a whole number from its text, as in
                        // GetModelInfo, so a fractional stored value throws.
                        pro.pro_DonateIntegral = Convert.ToInt32(dr["pro_DonateIntegral"].ToString());
                        pro.pro_Images = dr["pro_Images"].ToString();
                        pro.pro_Thumbnail = dr["pro_Thumbnail"].ToString();
                        pro.pro_Color = dr["pro_color"].ToString();
                        pro.pro_ColorImg = dr["pro_colorimg"].ToString();
                        pro.pro_Original = dr["pro_Original"].ToString();
                        pro.Pro_isInvocation = Convert.ToInt32(dr["pro_isInvocation"].ToString());
                        list.Add(pro);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 获得用户待评价的产品
        /// <summary>
        /// 获得用户待评价的产品
        /// </summary>
        /// <param name="userId">当前会员用户</param>
        public DataByPage GetOrderProductComment(string userId)
        {
            // Pages, six at a time, the products a user has in orders with OrderStatus 3 and has
            // not commented on yet.
            DataByPage data = new DataByPage();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select distinct(ProId) from mx_orderproduct where OrderId in ");
            // userId is quoted and placed in both subselects: one gathers distinct ProId values
            // from that user's orders, the other excludes products whose pid already has a comment
            // by that user.
            strSql.AppendFormat(" (select Id from mx_orders where UserId='{0}' and OrderStatus=3)", SqlQuote(userId));
            strSql.Append(" and ProId not in ");
            strSql.AppendFormat(" (select pid from mx_procomment where UserId='{0}')", SqlQuote(userId));
            // The whole product-ID select is nested inside pro_Id in(...) of the paged query,
            // highest key first.
            data.Sql = string.Format("[select] * [from] mx_product [where] pro_Id in({0}) [order by] pro_ID desc", strSql.ToString());
            data.PageSize = 6;
            data.GetRecordSetByPage();
            return data;
        }
        #endregion

        #region 根据商品编号得到其ID
        /// <summary>
        ///根据商品编号取出其ID
        /// </summary>
        public QuameLor.Model.Product.ProductInfo GetProductInfoByNoId(string modelId)
        {
            // Finds a product by its pro_Model text, not pro_NO, and returns a model holding only
            // pro_ID, or null when none match; with several matches the last row read wins.
            QuameLor.Model.Product.ProductInfo model = null;
            StringBuilder strSql = new StringBuilder();
            // modelId has its quotes doubled and is compared with =, so the match is exact under
            // the column's collation.
            strSql.Append("select * from mx_product where pro_Model='" + SqlQuote(modelId) + "'");
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        model = new QuameLor.Model.Product.ProductInfo();
                        model.pro_ID = Convert.ToInt32(dr["pro_ID"].ToString());
                    }
                }
            }
            return model;
        }
        #endregion

        #region Sql字符过滤
        /// <summary>
        /// Characters allowed in ID lists: digits, comma and space.
        /// </summary>
        private const string IdListChars = "0123456789, ";

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlQuote(string value)
        {
            // Doubles each single quote so the value stays inside one quoted SQL literal: it's
            // becomes it''s. Null passes through as null.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 只保留允许的字符
        /// </summary>
        private static string KeepChars(string value, string allowed)
        {
            // Returns null for null input; otherwise copies only characters found in allowed,
            // keeping their original order.
            if (value == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // string.IndexOf(char) is an ordinal search of the allowed set, e.g. with
                // IdListChars "1, 2;3" yields "1, 23".
                if (allowed.IndexOf(ch) >= 0)
                    sb.Append(ch);
            }
            return sb.ToString();
        }
        #endregion
    }
}
