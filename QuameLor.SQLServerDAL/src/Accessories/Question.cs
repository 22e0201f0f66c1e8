/*
 * Stores and loads survey questions in the mx_question table for the IQuestion contract. Add and
 * Update both bind values through ValueParams, an index-ordered parameter array that also holds
 * the row id, and Add returns the new identity from SCOPE_IDENTITY in the same batch. Deletes
 * build their id lists from integers only. Reads map columns by name into Question models,
 * returning null for a missing single row and an empty list when nothing matches. GetList fetches,
 * through DataByPage, the questions that belong to one questionId.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Accessories;
using QuameLor.Common.DataBase;
using QuameLor.Model.Accessories;

namespace QuameLor.SQLServerDAL.Accessories
{
	/// <summary>
    /// 数据访问类:Question
    /// </summary>
    public class Question : IQuestion
    {   

        #region  BasicMethodWithParams

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QuameLor.Model.Accessories.Question model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [mx_question](");			
            strSql.Append("[questionId],[questionContent],[questionType],[questionDiscription],[necessarily],[result],[investigateStateDate],[investigateEndDate],[questionArea])");
            strSql.Append("values(");			
            // SELECT SCOPE_IDENTITY() follows the insert in one batch and returns the id generated
            // in this scope; the @id entry in the parameter array is not referenced by this insert
            // text.
            strSql.Append("@questionId,@questionContent,@questionType,@questionDiscription,@necessarily,@result,@investigateStateDate,@investigateEndDate,@questionArea ) Select scope_IDENTITY()");
            SqlParameter[] parameters = (SqlParameter[])ValueParams(model);
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null from GetSingle becomes 0; otherwise the identity is converted to int.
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
        /// 更新一条数据
        /// </summary>
        public void Update(QuameLor.Model.Accessories.Question model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [mx_question] set ");			
            strSql.Append("[questionId]=@questionId,");			
            strSql.Append("[questionContent]=@questionContent,");			
            strSql.Append("[questionType]=@questionType,");			
            strSql.Append("[questionDiscription]=@questionDiscription,");			
            strSql.Append("[necessarily]=@necessarily,");			
            strSql.Append("[result]=@result,");			
            strSql.Append("[investigateStateDate]=@investigateStateDate,");			
            strSql.Append("[investigateEndDate]=@investigateEndDate,");			
            strSql.Append("[questionArea]=@questionArea  ");			
            // The row is matched on model.Id through @id; every other listed column is overwritten
            // from the model.
            strSql.Append("where [id]=@id ");						
            SqlParameter[] parameters = (SqlParameter[])ValueParams(model);
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {            
        	StringBuilder strSql = new StringBuilder();
            // id is an int, so concatenating it yields only digits and an optional minus sign.
            strSql.Append("delete from [mx_question] where [id]=" + id);
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
		
		/// <summary>
        /// 批量删除数据
        /// </summary>
        public void DeleteAll(string ids)
        {
            StringBuilder idList = new StringBuilder();
            // Each comma-separated piece is trimmed and kept only if int.TryParse accepts it, e.g.
            // "4, x,9" rebuilds as "4,9"; a null ids string is treated as empty.
            foreach (string part in (ids ?? "").Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    if (idList.Length > 0) idList.Append(",");
                    idList.Append(value);
                }
            }
            // When no valid numbers remain, nothing runs, so the statement never gets an empty IN
            // list.
            if (idList.Length == 0)
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [mx_question] where [id] in(");
            // The rebuilt list closes the clause, e.g. "4,9" gives delete from [mx_question] where
            // [id] in(4,9 ).
            strSql.Append(idList.ToString() + " )");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QuameLor.Model.Accessories.Question GetModelById(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 [id],[questionId],[questionContent],[questionType],[questionDiscription],[necessarily],[result],[investigateStateDate],[investigateEndDate],[questionArea] from [mx_question] ");
            strSql.Append("where [id]=@id");
            SqlParameter[] parameters ={
				new SqlParameter("@id",SqlDbType.Int,4)
			};
            parameters[0].Value = id;

            QuameLor.Model.Accessories.Question model = null;
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                // top 1 lets at most one row through the loop; when none matches, model stays null
                // and null is returned.
                while (dataReader.Read())
                {
                    model = new QuameLor.Model.Accessories.Question();
                    // Columns are read by name, so their order in the select list does not matter
                    // here; id, questionId and the string fields use direct casts, while the other
                    // fields go through Convert.
                    model.Id = (int)dataReader["id"];
                    model.QuestionId = (int)dataReader["questionId"];
                    model.QuestionContent = (string)dataReader["questionContent"];
                    model.QuestionType = Convert.ToInt32(dataReader["questionType"]);//格式化类型。
                    model.QuestionDiscription = (string)dataReader["questionDiscription"];
                    model.Necessarily = Convert.ToInt32(dataReader["necessarily"]);//格式化类型。
                    model.Result = (string)dataReader["result"];
                    model.InvestigateStateDate = Convert.ToDateTime(dataReader["investigateStateDate"]);//格式化DateTime类型。
                    model.InvestigateEndDate = Convert.ToDateTime(dataReader["investigateEndDate"]);//格式化DateTime类型。
                    model.QuestionArea = (string)dataReader["questionArea"];
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Accessories.Question> GetAll(string strWhere)
        {
            List<QuameLor.Model.Accessories.Question> list = new List<QuameLor.Model.Accessories.Question>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  [id],[questionId],[questionContent],[questionType],[questionDiscription],[necessarily],[result],[investigateStateDate],[investigateEndDate],[questionArea] from [mx_question]  ");
            // strWhere is appended verbatim after where; null or empty returns all rows, and with
            // no order by their order is unspecified.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }
            using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dataReader != null)
                {
                    while (dataReader.Read())
                    {
                        QuameLor.Model.Accessories.Question model = new QuameLor.Model.Accessories.Question();
                        model.Id = (int)dataReader["id"];
                        model.QuestionId = (int)dataReader["questionId"];
                        model.QuestionContent = (string)dataReader["questionContent"];
                        model.QuestionType = Convert.ToInt32(dataReader["questionType"]);
                        model.QuestionDiscription = (string)dataReader["questionDiscription"];
                        model.Necessarily = Convert.ToInt32(dataReader["necessarily"]);
                        // result goes through ToString, so a NULL result reads as an empty string
                        // here, while GetModelById casts that column directly.
                        model.Result = (string)dataReader["result"].ToString();
                        model.InvestigateStateDate = Convert.ToDateTime(dataReader["investigateStateDate"]);
                        model.InvestigateEndDate = Convert.ToDateTime(dataReader["investigateEndDate"]);
                        model.QuestionArea = (string)dataReader["questionArea"];
                        list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataByPage GetList(int questID)
        {
            // questID is an int concatenated into the condition, limiting the result to one
            // questionId ordered by id ascending; the keywords are bracketed in the text handed to
            // DataByPage.
            string sql = "[select] * [from] mx_question [where] 1=1 and questionId=" + questID + " [order by] id asc";
            DataByPage page = new DataByPage();
            page.Sql = sql;
            page.GetRecordSetByPage();
            return page;
        }

        /// <summary>
        /// 参数赋值
        /// </summary>
        public IDataParameter[] ValueParams(QuameLor.Model.Accessories.Question model)
        {
            // Values are assigned by position below, so the order must match; slot 0 carries
            // model.Id for Update's where clause.
            SqlParameter[] parameters ={
				new SqlParameter("@id",SqlDbType.Int,4),		
				new SqlParameter("@questionId",SqlDbType.Int,4),		
				new SqlParameter("@questionContent",SqlDbType.VarChar,200),		
				new SqlParameter("@questionType",SqlDbType.Int,4),		
				new SqlParameter("@questionDiscription",SqlDbType.VarChar,2000),		
				new SqlParameter("@necessarily",SqlDbType.Int,4),		
				new SqlParameter("@result",SqlDbType.VarChar,50),		
				new SqlParameter("@investigateStateDate",SqlDbType.DateTime,8),		
				new SqlParameter("@investigateEndDate",SqlDbType.DateTime,8),		
				new SqlParameter("@questionArea",SqlDbType.VarChar,50)};
            parameters[0].Value = model.Id;
            parameters[1].Value = model.QuestionId;
            parameters[2].Value = model.QuestionContent;
            parameters[3].Value = model.QuestionType;
            parameters[4].Value = model.QuestionDiscription;
            parameters[5].Value = model.Necessarily;
            parameters[6].Value = model.Result;
            parameters[7].Value = model.InvestigateStateDate;
            parameters[8].Value = model.InvestigateEndDate;
            parameters[9].Value = model.QuestionArea;
            return parameters;
        }

        #endregion  BasicMethodWithParams
    }
}
