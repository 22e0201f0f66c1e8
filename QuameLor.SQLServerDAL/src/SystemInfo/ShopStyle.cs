/*
 * Reads and writes shop style rows in the mx_shopstyle table through SQLServerHelper and
 * DataByPage. Amend updates one named column of one row, GetModelByID loads one row into a model,
 * and GetList hands an ordered query to DataByPage. ValueIDPara builds the typed id parameter that
 * GetModelByID uses.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QuameLor.Common.DataBase;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Model.SystemInfo;
namespace QuameLor.SQLServerDAL.SystemInfo
{
	public class ShopStyle:IShopStyle
	{
        /// <summary>
        /// Table name shared by all three queries; Amend wraps it in brackets, the others use it
        /// bare.
        /// </summary>
        string DataTable = "mx_shopstyle";

       /// <summary>
       /// 修改实体中的值
       /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string StrSql = "Update [" + DataTable + "] set ";
            // A column name cannot be a parameter, so it is bracketed with any ] doubled and null
            // turned into an empty name; for example a]b becomes [a]]b].
            StrSql += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            StrSql += " Where [id] = @id";
            SqlParameter[] para = {new SqlParameter("@Value",value),
                               new SqlParameter("@id",id)};
            // The value ExecuteSql returns is converted to int, with null mapped to 0.
            object obj = SQLServerHelper.ExecuteSql(StrSql, para);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public QuameLor.Model.SystemInfo.ShopStyle GetModelByID(int id)
        {          
            QuameLor.Model.SystemInfo.ShopStyle mx_ShopStyle = new QuameLor.Model.SystemInfo.ShopStyle();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 [id], [Name], [SampleMapPath], [IsDefault], [Version], [CrateTime],[TemplatePath] ");
            strSql.Append(" from  " + DataTable);
            strSql.Append(" where [id]=@id ");
            SqlParameter[] parameters = (SqlParameter[])ValueIDPara(id);
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // When no row matches, the caller gets a model with default values, not null;
                // columns are read by position, so they must follow the select list order.
                if (dr != null && dr.Read())
                {                 
                       mx_ShopStyle.id = Convert.ToInt32(dr[0]);                   
                       mx_ShopStyle.Name = Convert.ToString(dr[1]);                        
                       mx_ShopStyle.SampleMapPath = Convert.ToString(dr[2]);                   
                       mx_ShopStyle.IsDefault = Convert.ToInt32(dr[3]);                   
                       mx_ShopStyle.Version= Convert.ToString(dr[4]);                   
                       mx_ShopStyle.CrateTime = Convert.ToDateTime(dr[5]);
                       mx_ShopStyle.TemplatePath = Convert.ToString(dr[6]);                                                                 
                }
            }
            return mx_ShopStyle;
        }

        public QuameLor.Common.DataBase.DataByPage GetList()
        {
            DataByPage datapage = new DataByPage();
            // Keywords are bracketed here, unlike the other queries; rows come oldest first by
            // CrateTime.
            datapage.Sql = "[select] * [from] " + DataTable + " [where] 1=1 [order by] CrateTime asc";
            datapage.GetRecordSetByPage();
            return datapage;
        }

        public IDbDataParameter[] ValueIDPara(int id)
        {
            // DbType is set to Int32 instead of being left for SqlParameter to infer from the
            // value.
            SqlParameter[] parameters = { 
			    new SqlParameter("@id",id){DbType= DbType.Int32}
                    };
         
            return parameters;
        }
	}
}
