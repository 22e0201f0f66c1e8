/*
 * Maps rows of mx_shoplevel (Name, Price, ExpendDays, ProCount, ShopSpace, Content, Attribute,
 * Sort) to and from the ShopLevel model through SQLServerHelper. Add and Amend both take their
 * parameters from the private ValueParas, whose names must match the placeholders in each
 * statement. GetModelByID builds its own @ID parameter. Add returns the new identity value or 0,
 * Amend rewrites every column of the row chosen by ID, and GetModelByID returns a default model
 * rather than null when nothing matches.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Shop;
using QuameLor.Common.DataBase;

namespace QuameLor.SQLServerDAL.Shop
{
    /// <summary>
    /// 数据访问类:ShopLevel(店铺等级)
    /// </summary>
    public class ShopLevel : IShopLevel
    {

        #region   BaseMethod

        #region  Insert
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Shop.ShopLevel model)
        {
            // ValueParas also supplies @ID, which this insert does not reference. The new id is
            // read back with select @@IDENTITY in the same batch.
            SqlParameter[] parameters = ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_shoplevel(");
            strSql.Append("Name,Price,ExpendDays,ProCount,ShopSpace,Content,Attribute,Sort)");
            strSql.Append(" values (");
            strSql.Append("@Name,@Price,@ExpendDays,@ProCount,@ShopSpace,@Content,@Attribute,@Sort)");
            strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null result from GetSingle is reported as 0; otherwise the numeric identity is
            // converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        #endregion

        #region  Update
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public void Amend(QuameLor.Model.Shop.ShopLevel model)
        {
            // The row is chosen by @ID, taken from model.ID, and every other column is overwritten
            // with the model's values.
            SqlParameter[] parameters = ValueParas(model);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_shoplevel set ");
            strSql.Append("Name=@Name,");
            strSql.Append("Price=@Price,");
            strSql.Append("ExpendDays=@ExpendDays,");
            strSql.Append("ProCount=@ProCount,");
            strSql.Append("ShopSpace=@ShopSpace,");
            strSql.Append("Content=@Content,");
            strSql.Append("Attribute=@Attribute,");
            strSql.Append("Sort=@Sort");
            strSql.Append(" where ID=@ID ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion

        #region  Query
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.Shop.ShopLevel GetModelByID(int id)
        {
            // The model is created up front, so an unknown id yields a model with default values
            // instead of null.
            QuameLor.Model.Shop.ShopLevel model = new QuameLor.Model.Shop.ShopLevel();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,Name,Price,ExpendDays,ProCount,ShopSpace,Content,Attribute,Sort from mx_shoplevel ");
            strSql.Append(" where ID=@ID ");
            SqlParameter[] parameters = {
                    new SqlParameter("@ID", SqlDbType.Int,4)};
            parameters[0].Value = id;
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // Values are read by ordinal, so indexes 0 to 8 must follow the select list order.
                // Price is converted to decimal, and the text columns go through Convert.ToString.
                if (dataReader != null && dataReader.Read())
                {
                    model.ID = Convert.ToInt32(dataReader[0]);
                    model.Name = Convert.ToString(dataReader[1]);
                    model.Price = Convert.ToDecimal(dataReader[2]);
                    model.ExpendDays = Convert.ToInt32(dataReader[3]);
                    model.ProCount = Convert.ToInt32(dataReader[4]);
                    model.ShopSpace = Convert.ToInt32(dataReader[5]);
                    model.Content = Convert.ToString(dataReader[6]);
                    model.Attribute = Convert.ToString(dataReader[7]);
                    model.Sort = Convert.ToInt32(dataReader[8]);
                }
            }
            return model;
        }
        #endregion

        #endregion  BaseMethod

        #region
        /// <summary>
        /// 参数赋值
        /// </summary>
        private SqlParameter[] ValueParas(QuameLor.Model.Shop.ShopLevel model)
        {
            // Nine parameters in the order the index assignments below assume. Name is capped at
            // 50 characters, Content at 2000 and Attribute at 200. Price is passed as Decimal with
            // no declared precision.
            SqlParameter[] parameters = {
                    new SqlParameter("@ID", SqlDbType.Int,4),
                    new SqlParameter("@Name", SqlDbType.NVarChar,50),
                    new SqlParameter("@Price", SqlDbType.Decimal),
                    new SqlParameter("@ExpendDays", SqlDbType.Int,4),
                    new SqlParameter("@ProCount", SqlDbType.Int,4),
                    new SqlParameter("@ShopSpace", SqlDbType.Int,4),
                    new SqlParameter("@Content", SqlDbType.NVarChar,2000),
                    new SqlParameter("@Attribute", SqlDbType.NVarChar,200),
                    new SqlParameter("@Sort", SqlDbType.Int,4)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.Price;
            parameters[3].Value = model.ExpendDays;
            parameters[4].Value = model.ProCount;
            parameters[5].Value = model.ShopSpace;
            parameters[6].Value = model.Content;
            parameters[7].Value = model.Attribute;
            parameters[8].Value = model.Sort;
            return parameters;
        }
        #endregion
    }
}
