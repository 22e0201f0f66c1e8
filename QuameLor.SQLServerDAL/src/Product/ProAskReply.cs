/*
 * Persists question-and-reply rows in mx_proaskreply and reads them back. Insert and full update
 * take their parameters from ValueParas, and single-row reads take theirs from ValueIDPara.
 * Reader-based reads map columns by position in the order id, askId, uId, userId, Body,
 * CreateDate, State, so the select lists and the mapping must change together. Deletes accept a
 * comma-separated id list that is rebuilt from parsed integers before it reaches SQL. Paged reads
 * return a DataByPage given a bracket-keyword query over mx_proaskreply or the view P_v_askreply,
 * and nothing is stored between calls.
 */
using QuameLor.IDAL.Product;
using QuameLor.Model.Product;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuameLor.Common.DataBase;
using System.Data;
using System.Data.SqlClient;

namespace QuameLor.SQLServerDAL.Product
{
    public class ProAskReply:IProAskReply
    {
        #region IProAskReply 成员
        #region 增加一条记录
        public int Add(QuameLor.Model.Product.ProAskReply model)
        {
            // The "as" cast succeeds because ValueParas builds a SqlParameter array; @id is
            // included but the insert does not use it.
            SqlParameter[] parameters = ValueParas(model) as SqlParameter[];
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into mx_proaskreply(");
            strSql.Append("askId,uId,userId,Body,CreateDate,State)");
            strSql.Append(" values (");
            strSql.Append("@askId,@uId,@userId,@Body,@CreateDate,@State)");
            // @@IDENTITY is the last identity value created in the session, returned as the single
            // result; a null result from the helper becomes 0.
            strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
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

        #region 更新一条记录
        public void Amend(QuameLor.Model.Product.ProAskReply model)
        {
            // The @id in this array selects the row, and every other column is replaced from the
            // model.
            SqlParameter[] parameters = ValueParas(model) as SqlParameter[];
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update mx_proaskreply set ");
            strSql.Append("askId=@askId,");
            strSql.Append("uId=@uId,");
            strSql.Append("userId=@userId,");
            strSql.Append("Body=@Body,");
            strSql.Append("CreateDate=@CreateDate,");
            strSql.Append("State=@State");
            strSql.Append(" where id=@id ");
            SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion


        #region 删除数据
        public void Delete(string id)
        {
            StringBuilder ids = new StringBuilder();
            // A null id is treated as empty, and each piece is trimmed and kept only if it parses
            // as an int. Example: " 3, x,5 " gives "3,5".
            foreach (string part in (id ?? string.Empty).Split(','))
            {
                int value;
                if (int.TryParse(part.Trim(), out value))
                {
                    if (ids.Length > 0) ids.Append(",");
                    ids.Append(value);
                }
            }
            // If nothing parses, no statement runs, so an empty or all-invalid list deletes
            // nothing.
            if (ids.Length == 0) return;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from mx_proaskreply ");
            // Only the integers rebuilt above, joined by commas, go into the IN list.
            strSql.Append(" where [id] in (" + ids.ToString() + ") ");
            SQLServerHelper.ExecuteSql(strSql.ToString());
        }
        #endregion

        #region 更新一个对象的某个字段的值
        /// <summary>
        /// 更新一个对象的某个字段的值
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string strSql = "Update [mx_proaskreply] set ";
            // The column name is bracketed with "]" doubled, e.g. "Bo]dy" becomes "[Bo]]dy]"; a
            // null name gives "[]".
            strSql = strSql + "[" + (columnName ?? string.Empty).Replace("]", "]]") + "] =@Value ";
            strSql += this.UpdateWhereSequel;
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@Value", value),
                new SqlParameter("@id", id)
            };

            // ExecuteSql's result is returned as an int, or 0 when it is null.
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
        #endregion
        #region 获取数据
        public QuameLor.Model.Product.ProAskReply GetModelByID(int id)
        {
            // The model is created first and replaced by null when no row is read, so a missing id
            // returns null.
            QuameLor.Model.Product.ProAskReply model = new QuameLor.Model.Product.ProAskReply();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 id,askId,uId,userId,Body,CreateDate,State from mx_proaskreply  ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = ValueIDPara(id) as SqlParameter[];
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
            {
                if (sdr != null && sdr.Read())
                {
                    // Ordinals 0 to 6 follow the select list above. Convert.ToInt32 and
                    // Convert.ToDateTime throw on DBNull, while Convert.ToString gives an empty
                    // string.
                    model.ID = Convert.ToInt32(sdr[0]);
                    model.askId = Convert.ToInt32(sdr[1]);
                    model.uId = Convert.ToInt32(sdr[2]);
                    model.userId = Convert.ToString(sdr[3]);
                    model.Body = Convert.ToString(sdr[4]);
                    model.CreateDate = Convert.ToDateTime(sdr[5]);
                    model.State = Convert.ToInt32(sdr[6]);
                }
                else
                {
                    model = null;
                }
                sdr.Dispose();
                sdr.Close();
            }
            return model;
        }
        #endregion

        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<QuameLor.Model.Product.ProAskReply> GetAll()
        {
            List<QuameLor.Model.Product.ProAskReply> list = new List<QuameLor.Model.Product.ProAskReply>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  id,askId,uId,userId,Body,CreateDate,State from mx_proaskreply ");
            // "1=1" is a fixed true condition, so all rows come back, highest id first.
            strSql.Append(" where 1=1");
            strSql.Append(" order by id desc");
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (sdr != null)
                {
                    while (sdr.Read())
                    {
                        QuameLor.Model.Product.ProAskReply model = new QuameLor.Model.Product.ProAskReply();
                        model.ID = Convert.ToInt32(sdr[0]);
                        model.askId = Convert.ToInt32(sdr[1]);
                        model.uId = Convert.ToInt32(sdr[2]);
                        model.userId = Convert.ToString(sdr[3]);
                        model.Body = Convert.ToString(sdr[4]);
                        model.CreateDate = Convert.ToDateTime(sdr[5]);
                        model.State = Convert.ToInt32(sdr[6]);
                        list.Add(model);
                    }
                }
                sdr.Dispose();
                sdr.Close();
            }
            return list;
        }
        #endregion

        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        public List<QuameLor.Model.Product.ProAskReply> GetAll(string strWhere)
        {
            List<QuameLor.Model.Product.ProAskReply> list = new List<QuameLor.Model.Product.ProAskReply>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,askId,uId,userId,Body,CreateDate,State from mx_proaskreply  ");
            // A null or empty strWhere leaves out the where keyword entirely. Otherwise strWhere
            // is inserted as given and must be a complete condition.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }
            strSql.Append(" order by id desc");
            using (SqlDataReader sdr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (sdr != null)
                {
                    while (sdr.Read())
                    {
                        QuameLor.Model.Product.ProAskReply model = new QuameLor.Model.Product.ProAskReply();
                        model.ID = Convert.ToInt32(sdr[0]);
                        model.askId = Convert.ToInt32(sdr[1]);
                        model.uId = Convert.ToInt32(sdr[2]);
                        model.userId = Convert.ToString(sdr[3]);
                        model.Body = Convert.ToString(sdr[4]);
                        model.CreateDate = Convert.ToDateTime(sdr[5]);
                        model.State = Convert.ToInt32(sdr[6]);
                        list.Add(model);
                    }
                }
                sdr.Dispose();
                sdr.Close();
            }
            return list;
        }
        #endregion

        #region 取得询问及回复列表
        public DataByPage GetList(string strWhere)
        {
            DataByPage newDataByPage = new DataByPage();
            // strWhere sits between [where] and [order by], so it must be a complete, non-empty
            // condition such as "1=1"; rows come from the view P_v_askreply, highest id first.
            string strTemp = "[select] * [from] P_v_askreply [where] " + strWhere + " [order by] id desc";
            newDataByPage.Sql = strTemp;
            newDataByPage.GetRecordSetByPage();

            return newDataByPage;
        }
        #endregion
       
        #region 分页获取数据列表
        /// <summary>分页获取数据列表</summary>
        public DataByPage GetList()
        {
            DataByPage newDataByPage = new DataByPage();
            // Sql is set before GetRecordSetByPage; every row is included, highest id first.
            newDataByPage.Sql = "[select] * [from] mx_proaskreply [where] 1=1 [order by] id desc";
            newDataByPage.GetRecordSetByPage();

            return newDataByPage;
        }

        #endregion
        #endregion
        protected string UpdateWhereSequel
        {
            // The leading space lets this follow the set list directly in the single-column Amend.
            get { return " Where [id] = @id"; }
        }

        /// <summary>获取输入参数</summary>
        public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProAskReply model)
        {
            // Positions 0 to 6 are matched to model fields below by index; the names must match
            // the @ placeholders used in Add and Amend.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),						
					new SqlParameter("@askId", SqlDbType.Int,4),						
					new SqlParameter("@uId", SqlDbType.Int,4),						
					new SqlParameter("@userId", SqlDbType.VarChar,50),						
					new SqlParameter("@Body", SqlDbType.VarChar,500),						
					new SqlParameter("@CreateDate", SqlDbType.DateTime),						
					new SqlParameter("@State", SqlDbType.Int,4)};
            parameters[0].Value = model.ID;
            parameters[1].Value = model.askId;
            parameters[2].Value = model.uId;
            parameters[3].Value = model.userId;
            parameters[4].Value = model.Body;
            parameters[5].Value = model.CreateDate;
            parameters[6].Value = model.State;

            return parameters;
        }

        /// <summary>ID条件的查询使用</summary>
        public IDbDataParameter[] ValueIDPara(int id)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@id", id)};
            // The type is set to Int32 explicitly instead of being inferred from the value.
            parameters[0].DbType = DbType.Int32;
            return parameters;
        }
    }
}
