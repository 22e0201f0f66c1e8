using System;
using System.Data;

namespace QuameLor.Common.DataBase
{
    /// <summary>
    /// 数据库结构信息
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// 取数据库的表和视图，列依次为 TABLE_CATALOG、TABLE_SCHEMA、TABLE_NAME、TABLE_TYPE（BASE TABLE 或 VIEW）
        /// </summary>
        public static DataTable GetDataTable()
        {
            return SQLServerHelper.Query("select TABLE_CATALOG,TABLE_SCHEMA,TABLE_NAME,TABLE_TYPE from INFORMATION_SCHEMA.TABLES order by TABLE_NAME").Tables[0];
        }
    }
}
