/*
 * Stores and reads product comments in mx_procomment, each row holding a product id, user fields,
 * the integer columns compex, outward, cosy and aboutsize, a title, body, isindex and state. Add
 * and Amend take their parameters from ValueParas. The count and sum helpers look only at rows
 * with state 1 for one product, and they splice a caller-given column name into the text in
 * escaped, bracketed form. Reader-based reads map columns by position in select order, list reads
 * sort by isindex descending then id ascending, and paged reads use DataByPage over the view
 * P_v_Comment.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.IDAL.Product;
using System.Collections.Generic;

namespace QuameLor.SQLServerDAL.Product
{
	/// <summary>
	/// 数据访问类:ProComment
	/// </summary>
	public class ProComment:IProComment
	{
		#region  BasicMethod


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProComment model)
		{
			// ValueParas returns a SqlParameter array, so the cast holds; @id comes along, but the
			// insert does not reference it.
			SqlParameter[] paras=(SqlParameter[])ValueParas(model);
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_procomment(");
			strSql.Append("pid,uid,userid,compex,outward,cosy,aboutsize,title,body,createdate,isindex,state)");
			strSql.Append(" values (");
			strSql.Append("@pid,@uid,@userid,@compex,@outward,@cosy,@aboutsize,@title,@body,@createdate,@isindex,@state)");
			// The batch ends by selecting @@IDENTITY, the newest identity value in the session;
			// the result becomes the new id, or 0 when the helper returns null.
			strSql.Append(";select @@IDENTITY");
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), paras);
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
		public void Amend(QuameLor.Model.Product.ProComment model)
		{
			// This is the same array Add uses, and here its @id picks the row in the where clause.
			SqlParameter[] paras=(SqlParameter[])ValueParas(model);

			StringBuilder strSql=new StringBuilder();
			strSql.Append("update mx_procomment set ");
			strSql.Append("pid=@pid,");
			strSql.Append("uid=@uid,");
			strSql.Append("userid=@userid,");
			strSql.Append("compex=@compex,");
			strSql.Append("outward=@outward,");
			strSql.Append("cosy=@cosy,");
			strSql.Append("aboutsize=@aboutsize,");
			strSql.Append("title=@title,");
			strSql.Append("body=@body,");
			strSql.Append("createdate=@createdate,");
			strSql.Append("isindex=@isindex,");
			strSql.Append("state=@state");
			strSql.Append(" where id=@id ");
			
			SQLServerHelper.ExecuteSql(strSql.ToString(),paras);
		}

        /// <summary>
        /// 得到评论总数
        /// </summary>
        /// <param name="proId">产品id</param>
        /// <returns>评论总数</returns>
        public int GetCounyByPid(int proId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from mx_procomment ");
            // Only rows with state 1 for the product are counted; count(1) yields one row, so a
            // product with none gives 0.
            strSql.Append(" where [pid] =@pid and state=1");
            SqlParameter pid = new SqlParameter("@pid", SqlDbType.Int, 4);
            pid.Value = proId;

            object obj = SQLServerHelper.GetSingle(strSql.ToString(), pid);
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
        /// 通过产品id和等级获取相应评论
        /// </summary>
        /// <param name="proId">产品id</param>
        /// <param name="lev">等级</param>
        /// <param name="type">评论类型</param>
        /// <returns>所属等级的点评总数</returns>
        public int GetCountByLevel(int proId, int lev, string type)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from mx_procomment ");
            strSql.Append(" where [pid] =@pid and state=1 and ");
            // type is bracketed with "]" doubled, and lev is an int, so only digits and a sign
            // follow the equals sign. Example: proId 12, type "cosy", lev 5 gives "... where [pid]
            // =@pid and state=1 and [cosy]=5" with @pid set to 12.
            strSql.Append("[" + (type ?? "").Replace("]", "]]") + "]=" + lev.ToString());
            SqlParameter pid = new SqlParameter("@pid", SqlDbType.Int, 4);
            pid.Value = proId;

            object obj = SQLServerHelper.GetSingle(strSql.ToString(), pid);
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
        /// 通过产品编号获取相应评分总数
        /// </summary>
        /// <param name="proId">产品id</param>
        /// <param name="type">评论类型</param>
        public int GetSumByPid(int proId, string type)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name goes inside sum([...]) with the same escaping, e.g. type "compex"
            // gives "select sum([compex]) from mx_procomment"; the filter matches GetCounyByPid.
            strSql.AppendFormat("select sum([{0}]) from mx_procomment ",(type ?? "").Replace("]", "]]"));
            strSql.Append(" where [pid] =@pid and state=1  ");
            SqlParameter pid = new SqlParameter("@pid", SqlDbType.Int, 4);
            pid.Value = proId;

            object obj = SQLServerHelper.GetSingle(strSql.ToString(), pid);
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
		/// 删除一条数据
		/// </summary>
		public void Delete(string id)
		{
			List<string> ids = new List<string>();
			foreach (string part in (id ?? "").Split(','))
			{
				int value;
				// Each piece is trimmed of spaces and then of single quotes, so both "5,6" and
				// "'5','6'" give the ids 5 and 6; pieces that don't parse are dropped.
				if (int.TryParse(part.Trim().Trim('\''), out value))
				{
					ids.Add(value.ToString());
				}
			}
			// With no valid ids the method returns without touching the table.
			if (ids.Count == 0)
			{
				return;
			}
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from mx_procomment ");
			// string.Join places commas between the parsed ids, so only integers reach the IN
			// list.
			strSql.Append(" where [id] in ("+string.Join(",", ids)+") ");

			SQLServerHelper.ExecuteSql(strSql.ToString());
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Amend(int id, string columnName, object value)
        {
            string cmdText = "Update [mx_procomment] set ";
            // The column name is bracketed with "]" doubled, e.g. "ti]tle" becomes "[ti]]tle]"; a
            // null name gives "[]".
            cmdText += "[" + (columnName ?? "").Replace("]", "]]") + "] =@Value ";
            cmdText += UpdateWhereSequel;
            SqlParameter[] paras = new SqlParameter[] { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
            // The helper's result is returned as an int, or 0 when it is null.
            object obj = SQLServerHelper.ExecuteSql(cmdText, paras);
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
		public QuameLor.Model.Product.ProComment GetModelByID(int id)
		{
			
			// When no row matches, this default-valued model is returned rather than null, so a
			// missing id comes back as a model whose fields hold their defaults.
			QuameLor.Model.Product.ProComment model=new QuameLor.Model.Product.ProComment();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 id,pid,uid,userid,compex,outward,cosy,aboutsize,title,body,createdate,isindex,state from mx_procomment ");
			strSql.Append(" where [id]=@id ");
			SqlParameter[] paras=(SqlParameter[])ValueIDPara(id);
			
			using(SqlDataReader dr = SQLServerHelper.ExecuteReader( strSql.ToString(),paras ))
			{
				if(dr != null && dr.Read())
				{
					// Ordinals 0 to 12 follow the select list, so reordering its columns changes
					// what each field receives. Convert.ToInt32 and Convert.ToDateTime throw on
					// DBNull.
					model.ID= Convert.ToInt32(dr[0]);
					model.pid= Convert.ToInt32(dr[1]);
					model.uid= Convert.ToInt32(dr[2]);
					model.userid= Convert.ToString(dr[3]);
					model.compex= Convert.ToInt32(dr[4]);
					model.outward= Convert.ToInt32(dr[5]);
					model.cosy= Convert.ToInt32(dr[6]);
					model.aboutsize= Convert.ToInt32(dr[7]);
					model.title= Convert.ToString(dr[8]);
					model.body= Convert.ToString(dr[9]);
					model.createdate= Convert.ToDateTime(dr[10]);
					model.isindex= Convert.ToInt32(dr[11]);
					model.state= Convert.ToInt32(dr[12]);
				}
				dr.Close();
				
			}
			
			return model;
		}

        /// <summary>
        /// 得到一个数据列表
        /// </summary>
        public List<QuameLor.Model.Product.ProComment> GetAll()
        {
            List<QuameLor.Model.Product.ProComment> al = new List<QuameLor.Model.Product.ProComment>();			
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,pid,uid,userid,compex,outward,cosy,aboutsize,title,body,createdate,isindex,state from mx_procomment ");
			strSql.Append(" where 1=1");
			// Rows with a higher isindex come first, and ties are broken by ascending id.
			strSql.Append(" order by isindex desc, id asc");
			
			using(SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.ProComment model = new QuameLor.Model.Product.ProComment();
                        model.ID = Convert.ToInt32(dr[0]);
                        model.pid = Convert.ToInt32(dr[1]);
                        model.uid = Convert.ToInt32(dr[2]);
                        model.userid = Convert.ToString(dr[3]);
                        model.compex = Convert.ToInt32(dr[4]);
                        model.outward = Convert.ToInt32(dr[5]);
                        model.cosy = Convert.ToInt32(dr[6]);
                        model.aboutsize = Convert.ToInt32(dr[7]);
                        model.title = Convert.ToString(dr[8]);
                        model.body = Convert.ToString(dr[9]);
                        model.createdate = Convert.ToDateTime(dr[10]);
                        model.isindex = Convert.ToInt32(dr[11]);
                        model.state = Convert.ToInt32(dr[12]);
                        al.Add(model);
                    }
                }
			}
			
			return al;
        }

        /// <summary>
        /// 根据列获取产品评论信息
        /// </summary>
        public List<QuameLor.Model.Product.ProComment> GetAll(string strWhere)
        {
            List<QuameLor.Model.Product.ProComment> al = new List<QuameLor.Model.Product.ProComment>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,pid,uid,userid,compex,outward,cosy,aboutsize,title,body,createdate,isindex,state from mx_procomment ");
            // A null or empty strWhere means no where clause at all. Otherwise strWhere is
            // inserted as given and must be a complete condition.
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }

            strSql.Append(" order by isindex desc, id asc");

            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.ProComment model = new QuameLor.Model.Product.ProComment();
                        model.ID = Convert.ToInt32(dr[0]);
                        model.pid = Convert.ToInt32(dr[1]);
                        model.uid = Convert.ToInt32(dr[2]);
                        model.userid = Convert.ToString(dr[3]);
                        model.compex = Convert.ToInt32(dr[4]);
                        model.outward = Convert.ToInt32(dr[5]);
                        model.cosy = Convert.ToInt32(dr[6]);
                        model.aboutsize = Convert.ToInt32(dr[7]);
                        model.title = Convert.ToString(dr[8]);
                        model.body = Convert.ToString(dr[9]);
                        model.createdate = Convert.ToDateTime(dr[10]);
                        model.isindex = Convert.ToInt32(dr[11]);
                        model.state = Convert.ToInt32(dr[12]);
                        al.Add(model);
                    }
                }
            }

            return al;
        }

        /// <summary>
        /// 根据列获取产品评论信息
        /// </summary>
        public List<QuameLor.Model.Product.ProComment> GetAll(int pagesize, string strWhere)
        {
            List<QuameLor.Model.Product.ProComment> al = new List<QuameLor.Model.Product.ProComment>();
            StringBuilder strSql = new StringBuilder();
            // pagesize is an int, so only digits enter the top clause. For example, 5 gives
            // "select top 5 ...", applied after the where filter and the isindex/id ordering.
            strSql.Append("select top " + pagesize.ToString() + " id,pid,uid,userid,compex,outward,cosy,aboutsize,title,body,createdate,isindex,state from mx_procomment ");
            if (strWhere != null && strWhere != "")
            {
                strSql.Append("where " + strWhere + " ");
            }

            strSql.Append(" order by isindex desc, id asc");

            using (SqlDataReader dr = SQLServerHelper.ExecuteReader(strSql.ToString()))
            {
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        QuameLor.Model.Product.ProComment model = new QuameLor.Model.Product.ProComment();
                        model.ID = Convert.ToInt32(dr[0]);
                        model.pid = Convert.ToInt32(dr[1]);
                        model.uid = Convert.ToInt32(dr[2]);
                        model.userid = Convert.ToString(dr[3]);
                        model.compex = Convert.ToInt32(dr[4]);
                        model.outward = Convert.ToInt32(dr[5]);
                        model.cosy = Convert.ToInt32(dr[6]);
                        model.aboutsize = Convert.ToInt32(dr[7]);
                        model.title = Convert.ToString(dr[8]);
                        model.body = Convert.ToString(dr[9]);
                        model.createdate = Convert.ToDateTime(dr[10]);
                        model.isindex = Convert.ToInt32(dr[11]);
                        model.state = Convert.ToInt32(dr[12]);
                        al.Add(model);
                    }
                }
            }

            return al;
        }

        /// <summary>
        /// 根据列获取分页产品评论信息
        /// </summary>
        public DataByPage GetList(string strWhere)
        {
            DataByPage data = new DataByPage();
            // strWhere follows [where] and so must be a complete condition; an empty one leaves
            // nothing between [where] and [order by].
            data.Sql = "[select] * [from] P_v_Comment [where] " + strWhere + " [order by] isindex desc,id asc";
            data.GetRecordSetByPage();
            return data;
        }

        /// <summary>
        /// 获取全部产品评论信息
        /// </summary>
        public DataByPage GetList()
        {
            DataByPage data = new DataByPage();
            // Sql is set before GetRecordSetByPage; every row of P_v_Comment comes back in the
            // same isindex/id order as the list reads.
            data.Sql = "[select] * [from] P_v_Comment [where] 1=1 [order by] isindex desc,id asc";
            data.GetRecordSetByPage();
            return data;
        }

        /// <summary>
        /// 获取满足条件以orderfield排序前PageSize条产品评论信息
        /// </summary>
        public DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
        {
            DataByPage data = new DataByPage();
            // where and orderfield are spliced in as given, so where must be a complete condition
            // and orderfield a column list such as "id desc". PageSize is assigned before the
            // fetch so that it applies.
            data.Sql = "[select] * [from] P_v_Comment [where]  " + where + " [order by] " + orderfield + " ";
            data.PageSize = pagesize;
            data.GetRecordSetByPage();
            return data;
        }

		/// <summary>
		/// 修改条件
		/// </summary>
		protected string UpdateWhereSequel
		{
			// The leading space lets this follow the set clause directly in the single-column
			// Amend.
			get{ return " Where [id] = @id"; }
		}

		/// <summary>
		/// 赋值参数
		/// </summary>
		public IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProComment model)
		{
			// The 13 positions correspond by index to the model fields assigned below, and the
			// names must match the @ placeholders in Add and Amend.
			SqlParameter[] paras=new SqlParameter[]{
                    new SqlParameter("@id",SqlDbType.Int,4),
					new SqlParameter("@pid",SqlDbType.Int,4),
					new SqlParameter("@uid",SqlDbType.Int,4),
					new SqlParameter("@userid",SqlDbType.VarChar,50),
					new SqlParameter("@compex",SqlDbType.Int,4),
					new SqlParameter("@outward",SqlDbType.Int,4),
					new SqlParameter("@cosy",SqlDbType.Int,4),
					new SqlParameter("@aboutsize",SqlDbType.Int,4),
					new SqlParameter("@title",SqlDbType.VarChar,100),
					new SqlParameter("@body",SqlDbType.VarChar,1000),
					new SqlParameter("@createdate",SqlDbType.DateTime),
					new SqlParameter("@isindex",SqlDbType.Int,4),
					new SqlParameter("@state",SqlDbType.Int,4)};
            paras[0].Value = model.ID;
			paras[1].Value = model.pid;
			paras[2].Value = model.uid;
			paras[3].Value = model.userid;
			paras[4].Value = model.compex;
			paras[5].Value = model.outward;
			paras[6].Value = model.cosy;
			paras[7].Value = model.aboutsize;
			paras[8].Value = model.title;
			paras[9].Value = model.body;
			paras[10].Value = model.createdate;
			paras[11].Value = model.isindex;
			paras[12].Value = model.state;
			return paras;
		}

		/// <summary>
		/// 赋值ID参数
		/// </summary>
		public IDbDataParameter[] ValueIDPara(int id)
		{
			SqlParameter[] paras=new SqlParameter[]{
                                         new SqlParameter("@id",id)};
            // The type is set to Int32 explicitly instead of being inferred from the value.
            paras[0].DbType = DbType.Int32;
			return paras;
		}
		#endregion  BasicMethod
	}
}
