/*
 * Looks up one row of mx_code_order_step by its code and copies its code and content columns into
 * a CodeOrderStep model.
 */
using System;
using System.Data;
using QuameLor.IDAL.Order;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using QuameLor.Model.Order;
using System.Text;

namespace QuameLor.SQLServerDAL.Order
{
    /// <summary>
    /// 说明：CodeOrderStep DALClass
    /// </summary>
    public class CodeOrderStep :ICodeOrderStep
    {
        #region 公共方法
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public QuameLor.Model.Order.CodeOrderStep GetModel(string codeId)
        {
            // Created before the query, so a missing row yields an empty model rather than null.
            QuameLor.Model.Order.CodeOrderStep model = new QuameLor.Model.Order.CodeOrderStep();
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("select  top 1 code,content from mx_code_order_step ");
            StrSql.Append(" where code=@code");
            // The code value is bound as a VarChar(50) parameter rather than concatenated into the
            // SQL.
            SqlParameter parameter = new SqlParameter("@code", SqlDbType.VarChar, 50);
            parameter.Value = codeId;
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(StrSql.ToString(),parameter))
            {
                // A null reader or no matching row skips the copy and leaves the model's fields
                // unset.
                if (sdr != null && sdr.Read())
                {
                    // Convert.ToString maps a DBNull column to an empty string.
                    model.Code = Convert.ToString(sdr[0]);
                    model.Content = Convert.ToString(sdr[1]);
                }
            }
            return model;
        }
        #endregion
    }
}
