/*
 * Persists questionnaires in the mx_questionnaire table for the IQuestionnaire contract. Columns
 * carry a quest_ prefix, while the SQL parameters use short names such as @name and @endtime.
 * ValueParams maps a model to that parameter set for both Add and Update. Single deletes bind the
 * key as a parameter, bulk deletes rebuild the id list from parsed integers, and reads map columns
 * by name into Questionnaire models.
 */
using System;
using System.Data;
using QuameLor.IDAL.Accessories;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using QuameLor.Model.Accessories;
using System.Text;
using System.Collections.Generic;

namespace QuameLor.SQLServerDAL.Accessories
{
    /// <summary>
    /// 问卷调查服务类
    /// </summary>
    public class Questionnaire : IQuestionnaire
    {
        /// <summary>
        /// 插入一条记录
        /// </summary>
        public int Add(QuameLor.Model.Accessories.Questionnaire model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into [mx_questionnaire](");
            strSql.Append("[quest_name],[quest_describe],[quest_iphand],[quest_vote],[quest_pwd],[quest_way],[quest_endtime],[quest_rowform],[quest_appearance])");
            strSql.Append("values(");
            // Each short parameter stands for the quest_ column in the same position;
            // SCOPE_IDENTITY() in the same batch returns the new quest_id.
            strSql.Append("@name,@describe,@iphand,@vote,@pwd,@way,@endtime,@rowform,@appearance) Select scope_IDENTITY()");
            SqlParameter[] parms =(SqlParameter[])ValueParams(model);
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parms);
            // A null from GetSingle becomes 0; otherwise the new id is converted to int.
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
        public void Update(QuameLor.Model.Accessories.Questionnaire model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update [mx_questionnaire] set  ");
            strSql.Append("[quest_name]=@name,[quest_describe]=@describe,[quest_iphand]=@iphand,[quest_vote]=@vote,[quest_pwd]=@pwd,[quest_way]=@way,[quest_endtime]=@endtime,[quest_rowform]=@rowform,[quest_appearance]=@appearance  ");
            // The row is chosen by model.Questid, which ValueParams binds to @id; the other nine
            // columns are overwritten from the model.
            strSql.Append("where [quest_id]=@id");
            SqlParameter[] parms =(SqlParameter[])ValueParams(model);
            SQLServerHelper.ExecuteSql(strSql.ToString(), parms);
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void Delete(int id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from [mx_questionnaire] ");
            strSql.Append("where [quest_id]=@id");
            // The key is passed as an Int parameter rather than concatenated into the statement
            // text.
            SqlParameter[] parms =  new SqlParameter[] {
                new SqlParameter("@id", SqlDbType.Int, 4)};
            parms[0].Value = id;
            SQLServerHelper.ExecuteSql(strSql.ToString(), parms);
        }

        /// <summary>
        /// 删除多条数据
        /// </summary>
        /// <param name="ids">格式"1,2,3"</param>
        public void DeleteAll(string ids)
        {
            List<string> idList = new List<string>();
            // Pieces that int.TryParse rejects are dropped and the rest re-serialized, e.g. "1,
            // 2,a" gives in(1,2 ); a null ids is read as an empty string.
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                    idList.Add(value.ToString());
            }
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from [mx_questionnaire] where [quest_id] in(");
            strSql.Append(string.Join(",", idList.ToArray()) + " )");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 得到一个实例
        /// </summary>
        public QuameLor.Model.Accessories.Questionnaire GetModelById(int id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select top 1 [quest_id],[quest_name],[quest_describe],[quest_iphand],[quest_vote],[quest_pwd],[quest_way],[quest_endtime],[quest_rowform],[quest_appearance] from [mx_questionnaire] ");
            strSql.Append("where [quest_id]=@id");
            SqlParameter[] parms = new SqlParameter[] {
                    new SqlParameter("@id", SqlDbType.Int, 4)                                          
            };
            parms[0].Value = id;
            QuameLor.Model.Accessories.Questionnaire model =null;
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString(), parms))
            {
             // top 1 lets at most one row arrive; if none does, the method returns null.
             while(dr.Read())
             {
                 model=new  QuameLor.Model.Accessories.Questionnaire();
                 // Columns are read by name, with direct casts for the id and string fields and
                 // Convert for the numeric and date fields.
                 model.Questid=(int)dr["quest_id"];
                 model.Questname=(string)dr["quest_name"];
                 model.Questdescribe=(string)dr["quest_describe"];
                 model.Questiphand=Convert.ToInt32(dr["quest_iphand"]);
                 model.Questvote=Convert.ToInt32(dr["quest_vote"]);
                 model.Questpwd=(string)dr["quest_pwd"];
                 model.Questway=Convert.ToInt32(dr["quest_way"]);
                 model.Questendtime=Convert.ToDateTime(dr["quest_endtime"]);
                 model.Questrowform=(string)dr["quest_rowform"];
                 model.Questappearance=Convert.ToInt32(dr["quest_appearance"]);

             }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<QuameLor.Model.Accessories.Questionnaire> GetAll(string strWhere)
        {
            List<QuameLor.Model.Accessories.Questionnaire> list = new List<QuameLor.Model.Accessories.Questionnaire>();
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select [quest_id],[quest_name],[quest_describe],[quest_iphand],[quest_vote],[quest_pwd],[quest_way],[quest_endtime],[quest_rowform],[quest_appearance] from [mx_questionnaire]   ");
            // The raw condition text follows where; null or empty selects every row, with no order
            // by.
            if(strWhere!=null && strWhere!="")
            {
                strSql.Append("where "+strWhere+" ");
            }
            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                     QuameLor.Model.Accessories.Questionnaire model=new  QuameLor.Model.Accessories.Questionnaire();
                     model.Questid=(int)dr["quest_id"];
                     model.Questname=(string)dr["quest_name"];
                     model.Questdescribe=(string)dr["quest_describe"];
                     model.Questiphand=Convert.ToInt32(dr["quest_iphand"]);
                     model.Questvote=Convert.ToInt32(dr["quest_vote"]);
                     // quest_pwd is read with ToString, so a NULL password becomes an empty string
                     // in lists, while GetModelById casts that column directly.
                     model.Questpwd=dr["quest_pwd"].ToString();
                     model.Questway=Convert.ToInt32(dr["quest_way"]);
                     model.Questendtime=Convert.ToDateTime(dr["quest_endtime"]);
                     model.Questrowform=(string)dr["quest_rowform"];
                     model.Questappearance=Convert.ToInt32(dr["quest_appearance"]);
                     list.Add(model);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
		public DataByPage GetAllList()
		{
            // Selects every questionnaire ordered by quest_id ascending; GetRecordSetByPage runs
            // before the DataByPage is returned.
            string Sql = "[select] * [from] mx_questionnaire [where] 1=1 [order by] quest_id asc";
			DataByPage db = new DataByPage();
			db.Sql = Sql;
			db.GetRecordSetByPage();
			return db;
		}
        /// <summary>
        /// 得到一个值条件参数
        /// </summary>
        public IDataParameter[] ValueParams(QuameLor.Model.Accessories.Questionnaire model)
        {
            // Positions here must match the index assignments below; @id in slot 0 comes from
            // Questid and, in this class, only Update's where clause refers to it.
            SqlParameter[] parms = new SqlParameter[]{
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.VarChar,50),
					new SqlParameter("@describe", SqlDbType.VarChar,1000),
					new SqlParameter("@iphand", SqlDbType.Int,4),
					new SqlParameter("@vote", SqlDbType.Int,4),
					new SqlParameter("@pwd", SqlDbType.VarChar,50),
					new SqlParameter("@way", SqlDbType.Int,4),
					new SqlParameter("@endtime", SqlDbType.DateTime,8),
					new SqlParameter("@rowform", SqlDbType.VarChar,2000),
					new SqlParameter("@appearance", SqlDbType.Int,4)};
            parms[0].Value = model.Questid;
            parms[1].Value = model.Questname;
            parms[2].Value = model.Questdescribe;
            parms[3].Value = model.Questiphand;
            parms[4].Value = model.Questvote;
            parms[5].Value = model.Questpwd;
            parms[6].Value = model.Questway;
            parms[7].Value = model.Questendtime;
            parms[8].Value =model.Questrowform;
            parms[9].Value = model.Questappearance;
            return parms;
        }         
    }
}
