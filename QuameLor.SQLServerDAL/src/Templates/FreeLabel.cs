/*
 * Data access for free labels stored in the mx_freelable table, plus helpers that list the
 * database's tables and a table's columns. Writes and the single-row read build SQL text and run
 * it through SQLServerHelper. Add and Update take their values from the parameter array built by
 * ValueParams. Row reads map each column onto the FreeLabel model by hand. Paged listing is handed
 * to DataByPage, which runs the query once its Sql (and optionally PageSize) has been set.
 */
using System;
using System.Data  ;
using QuameLor.Model.Templates;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using QuameLor.Common.DataBase;

namespace QuameLor.SQLServerDAL.Templates
{
     /// <summary>
     /// Holds no state, so every method opens its own command or reader through the static helpers.
     /// </summary>
     public class FreeLabel:QuameLor.IDAL.Templates.IFreeLabel
	{
		public FreeLabel()
		{}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Templates.FreeLabel model)
        {
            // The statement batches the insert with a scope_IDENTITY select. The method returns
            // whatever SQLServerHelper.ExecuteSql reports for that batch.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [mx_freelable](");
            strSql.Append("[type_id],[free_name],[free_content],[free_description],[free_createtime],[free_labeltype],[free_labelclass],[free_labelsql] )");
            strSql.Append("values(");
            strSql.Append("@type_id,@free_name,@free_content,@free_description,@free_createtime,@free_labeltype,@free_labelclass,@free_labelsql) Select scope_IDENTITY() ");

            // ValueParams is typed as IDbDataParameter[] but always builds SqlParameter objects,
            // so this cast holds. @id is included even though the insert text never names it.
            SqlParameter[] parameters = (SqlParameter[])this.ValueParams(model);
            int rows = SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);

            return rows;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(QuameLor.Model.Templates.FreeLabel model)
        {
            // Every column is overwritten from the model, so fields the caller left unset are
            // written as they stand rather than kept.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [mx_freelable] set ");
            strSql.Append("[type_id]=@type_id,[free_name]=@free_name,[free_content]=@free_content,[free_description]=@free_description,[free_createtime]=@free_createtime,[free_labeltype]=@free_labeltype,[free_labelclass]=@free_labelclass,[free_labelsql]=@free_labelsql ");
            // @id is filled from model.Id, so the model must carry the key of an existing row. A
            // missing row updates nothing.
            strSql.Append("where [free_id]=@id ");

            SqlParameter[] parameters = (SqlParameter[])this.ValueParams(model);

            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from [mx_freelable] where ");
            // id is an int, so the concatenated text is always a plain number.
            strSql.Append("[free_id]="+id);
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        public void DeleteAll(string ids)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [mx_freelable] where ");
            // FilterIds reduces the list to comma-joined integers before it goes into the IN
            // clause.
            strSql.Append("[free_id] in( "+FilterIds(ids)+" )");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 得到分页结果集
        /// </summary>
        /// <returns></returns>
        public DataByPage GetListAll()
        {
            // This text is handed unchanged to DataByPage, which must have Sql set before
            // GetRecordSetByPage is called.
            string sql = "[select] * [from] mx_freelable [where] 1=1 [order by] free_id desc";
            DataByPage dePage = new DataByPage();
            dePage.Sql = sql;
            dePage.GetRecordSetByPage();
            return dePage;
        }
        public DataByPage GetListAll(string sql, int pagesize)
        {
            // The caller supplies the whole query. Only the page size and the choice of
            // GetRecordFreelabelByPage differ from the parameterless overload.
            DataByPage dePage = new DataByPage();
            dePage.Sql = sql;
            dePage.PageSize = pagesize;
            dePage.GetRecordFreelabelByPage();
            return dePage;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Templates.FreeLabel> GetListByWhere(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from [mx_freelable] ");
            // Both null and empty mean no filter, so every row is returned. A non-empty value is
            // appended as raw SQL after WHERE.
            if (where!=null && where!="")
            {
                strSql.Append(" where "+where+" ");
            }
            List<QuameLor.Model.Templates.FreeLabel> list = new List<QuameLor.Model.Templates.FreeLabel>();
            using (SqlDataReader dr = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                while (dr.Read())
                {
                    QuameLor.Model.Templates.FreeLabel model = new QuameLor.Model.Templates.FreeLabel();
                    // Direct casts need non-NULL values of the exact column type, or they throw.
                    // Only free_createtime and free_labeltype go through Convert.
                    model.Id = (int)dr["free_id"];
                    model.TypeId = (int)dr["type_id"];
                    model.LabelName = (string)dr["free_name"];
                    model.StyleContent = (string)dr["free_content"];
                    model.Description = (string)dr["free_description"];
                    model.CreateTime = Convert.ToDateTime(dr["free_createtime"]);
                    model.LabelType = Convert.ToInt32(dr["free_labeltype"]);
                    model.LabelClass = (int)dr["free_labelclass"];
                    model.LabelSql = (string)dr["free_labelsql"];
                    list.Add(model);
                }
            }
            return list;
        }
        /// <summary>
        /// 获取数据库表 
        /// </summary>
        public IList<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo> GetTables()
        {
            IList<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo> lstTables = new List<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo>();

            // Column 3 of each row is read as a type and column 2 as a name. Only rows whose type
            // is exactly BASE TABLE are kept.
            DataTable dt = QuameLor.Common.DataBase.DataHelper.GetDataTable();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i].ItemArray[3].ToString() == "BASE TABLE")
                {
                    string tablename = dt.Rows[i][2].ToString();
                    // dtproperties is skipped in any letter case. The name is passed twice and the
                    // third argument is empty.
                    if (!tablename.ToLower().Equals("dtproperties")) lstTables.Add(new QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo(tablename, tablename, "")); 
                }
            }
            return lstTables;
        }
        /// <summary>
        /// 获取数据库表字段
        /// </summary>
        public IList<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo> GetFields(string tableName)
        {
            IList<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo> lstFields = new List<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo>();

            // Any ] in the name is doubled so the bracketed identifier stays intact. WHERE 1=0
            // returns no rows, only the column schema.
            string sql = "select top 1 * from [" + tableName.Replace("]", "]]") + "] where 1=0";

            using (SqlDataReader dr = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(sql)) 
            {
                // When the reader is null, an empty list is returned.
                if (dr != null)
                {
                    for (int i = 0; i < dr.FieldCount; i++) 
                    {
                        // GetDataTypeName gives the SQL Server type name, for example int or
                        // varchar, for each column in ordinal order.
                        string filedName=dr.GetName(i);
                        lstFields.Add(new QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo(filedName, filedName, dr.GetDataTypeName(i))); 
                    }
                }
            }
            return lstFields;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.Templates.FreeLabel GetSingle(int id)
        {
            StringBuilder strSql=new StringBuilder();
            // The column list is named explicitly, so the reader fields below line up with it.
            strSql.Append("select free_id,type_id,free_name,free_content,free_description,free_createtime,free_labeltype,free_labelclass,free_labelsql from [mx_freelable] where free_id="+id+"");
            QuameLor.Model.Templates.FreeLabel model=null;

            using (SqlDataReader dr = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                // Only the first row is read, since free_id selects at most one. When nothing
                // matches, model stays null and null is returned.
                if (dr.Read())
                {
                    model = new QuameLor.Model.Templates.FreeLabel();
                    model.Id = (int)dr["free_id"];
                    model.TypeId = (int)dr["type_id"];
                    model.LabelName = (string)dr["free_name"];
                    model.StyleContent = (string)dr["free_content"];
                    model.Description = (string)dr["free_description"];
                    model.CreateTime = Convert.ToDateTime(dr["free_createtime"]);
                    model.LabelType = Convert.ToInt32(dr["free_labeltype"]);
                    model.LabelClass = (int)dr["free_labelclass"];
                    model.LabelSql = (string)dr["free_labelsql"];
                }
            }
            return model;
        }
        /// <summary>
        /// 检查标签名称是否重复
        /// </summary>
        public bool IsRepeat(string Name,int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*) from [mx_freelable] where free_name=@free_name");
            // A positive id excludes that row, so saving an existing label under its own name is
            // not a repeat. For example, id 5 named "nav" counts only other rows named "nav". New
            // labels pass 0.
            if (id > 0)
                strSql.Append(" and free_id <> " + id);
            // The name is bound as VarChar(50), matching the size used in ValueParams.
            SqlParameter parameter = new SqlParameter("@free_name", SqlDbType.VarChar, 50);
            parameter.Value = Name;

            // The first column of the result is COUNT(*). Any count above zero means the name is
            // already taken.
            int cout = Convert.ToInt32(SQLServerHelper.GetSingle(strSql.ToString(), parameter));
            if (cout > 0)
                return true;
            else
                return false;
        }
        #region  BasicMethod
        /// <summary>
        /// SqlClient binds parameters by name, so this array's order need not match the column
        /// order in the insert or update text. Every name used there must appear here.
        /// </summary>
        public IDbDataParameter[] ValueParams(QuameLor.Model.Templates.FreeLabel model)
        {
            /// 创建SqlParameter对象数组，用以存储SQL语句的参数
            SqlParameter[] parameters = 
			{
				new SqlParameter("@id", SqlDbType.Int,4),
				new SqlParameter("@type_id", SqlDbType.Int,4),
				new SqlParameter("@free_name", SqlDbType.VarChar,50),
				new SqlParameter("@free_description", SqlDbType.VarChar,200),
				new SqlParameter("@free_createtime", SqlDbType.DateTime,8),
				new SqlParameter("@free_labeltype", SqlDbType.Int,4),
				new SqlParameter("@free_labelclass", SqlDbType.Int,4),
				new SqlParameter("@free_labelsql", SqlDbType.VarChar,500),
				new SqlParameter("@free_content", SqlDbType.Text)
			};
            /// 为SqlParameter对象数组赋值
            parameters[0].Value = model.Id;
            // Each index below must stay paired with the parameter declared at the same position
            // above. Swapping two lines would put values under the wrong names.
            parameters[1].Value = model.TypeId;
            parameters[2].Value = model.LabelName;
            parameters[3].Value = model.Description;
            parameters[4].Value = model.CreateTime;
            parameters[5].Value = model.LabelType;
            parameters[6].Value = model.LabelClass;
            parameters[7].Value = model.LabelSql;
            // free_content is declared as Text with no size, so StyleContent is not limited like
            // the VarChar fields.
            parameters[8].Value = model.StyleContent;
            return parameters;
        }

        /// <summary>
        /// 过滤ID列表，只保留整数
        /// </summary>
        private static string FilterIds(string ids)
        {
            List<string> idList = new List<string>();
            // A null list is treated as empty, which yields one empty part that fails parsing.
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int value;
                // Each part is trimmed and must parse as an int, otherwise it is dropped. For
                // example, "3, x ,7" gives 3 and 7.
                if (int.TryParse(part.Trim(), out value))
                    idList.Add(value.ToString());
            }
            // Re-emitting the parsed values means only digits and an optional minus sign reach the
            // SQL, for example "3,7".
            return string.Join(",", idList.ToArray());
        }
        #endregion
	}
}
