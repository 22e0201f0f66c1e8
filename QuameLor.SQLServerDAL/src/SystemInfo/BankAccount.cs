/*
 * Reads and writes rows of the mx_bankaccount table for the BankAccount model through the static
 * SQLServerHelper and DataByPage helpers. Add and Update both take their parameters from
 * ValueParams, so the column list there, the SQL text and the model properties must stay in step.
 * The single and full reads map each reader row onto a new model by column name, while the paged
 * reads only build a SQL string and hand it to a DataByPage object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Model.SystemInfo;
using System.Collections.Generic;
using System.Text;

namespace QuameLor.SQLServerDAL.SystemInfo
{
	/// <summary>
	/// 数据访问类:收款账户
	/// </summary>
	public class BankAccount:QuameLor.IDAL.SystemInfo.IBankAccount
	{
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public  int Add(QuameLor.Model.SystemInfo.BankAccount model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [mx_bankaccount](");
			strSql.Append("[bank_name],[bank_bankac],[bank_account],[bank_number],[bank_diagram],[bank_icon],[bank_putout],[bank_putoutID],[bank_putouttypeid],[bank_ordernum],[bank_putoutname])");
			strSql.Append("values(");
			// Select scope_IDENTITY() runs in the same batch right after the insert, so GetSingle
			// returns the bank_id just generated for this row.
			strSql.Append("@name,@bankac,@account,@number,@diagram,@icon,@putout,@putoutid,@putouttypeid,@ordernum,@putoutname) Select scope_IDENTITY()");
			SqlParameter[] parameters = (SqlParameter[])ValueParams(model);
			object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
			// A null result from GetSingle turns into 0, so callers can read 0 as "no id
			// returned".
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
		public  void Update(QuameLor.Model.SystemInfo.BankAccount model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [mx_bankaccount] set ");
			strSql.Append("[bank_name]=@name,[bank_bankac]=@bankac,[bank_account]=@account,[bank_number]=@number,[bank_diagram]=@diagram,[bank_icon]=@icon,[bank_putout]=@putout,[bank_putoutID]=@putoutid,[bank_putouttypeid]=@putouttypeid,[bank_ordernum]=@ordernum,[bank_putoutname]=@putoutname  ");
			strSql.Append("where [bank_id]=@id ");
			// ValueParams puts model.Bank_id in @id at index 0, which is what the where clause
			// uses to pick the row to change.
			SqlParameter[] parameters = (SqlParameter[])ValueParams(model);
			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public  void Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [mx_bankaccount] ");
			strSql.Append("where [bank_id]=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;
			SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public  void DeleteAll(string ids)
		{
			StringBuilder idList = new StringBuilder();
			// A null ids is treated as an empty string, and parts that do not parse as int after
			// trimming spaces and single quotes are dropped; for example "1, '2',x" becomes "1,2".
			foreach (string part in (ids ?? string.Empty).Split(','))
			{
				int value;
				if (int.TryParse(part.Trim().Trim('\''), out value))
				{
					// A comma is added only before the second and later values, so the list never
					// starts or ends with one.
					idList.Append(idList.Length > 0 ? "," : "").Append(value);
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [mx_bankaccount] where [bank_id] in(");
			strSql.Append(idList.ToString()+" )");
			// The list is built only from parsed ints, so no caller text reaches the SQL except
			// digits, minus signs and commas.
			SQLServerHelper.ExecuteSql(strSql.ToString());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public  QuameLor.Model.SystemInfo.BankAccount GetModelById(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select top 1 [bank_id],[bank_name],[bank_bankac],[bank_account],[bank_number],[bank_diagram],[bank_icon],[bank_putout],[bank_putoutID],[bank_putouttypeid],[bank_ordernum],[bank_putoutname]  from [mx_bankaccount] ");
			strSql.Append("where [bank_id]=@id");
			// The Int size of 4 is the byte width of SQL Server int.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// model stays null when no row has the id, so callers get null rather than an empty
			// model.
			QuameLor.Model.SystemInfo.BankAccount model=null;
			using(SqlDataReader reader=SQLServerHelper.ExecuteReader(strSql.ToString(),parameters))
			{
				// top 1 means the loop runs at most once, so it leaves either null or a single
				// filled model.
				while(reader.Read())
				{
					
					model = new QuameLor.Model.SystemInfo.BankAccount();
					// Each direct cast requires a non-null value of that exact type; a DBNull in
					// any column throws InvalidCastException.
					model.Bank_id=(int)reader["bank_id"];
					model.Bank_name=(string)reader["bank_name"];
					model.Bank_bankac=(string)reader["bank_bankac"];
					model.Bank_account=(string)reader["bank_account"];
					model.Bank_number=(string)reader["bank_number"];
					model.Bank_diagram=(string)reader["bank_diagram"];
					model.Bank_icon=(string)reader["bank_icon"];
					model.Bank_putout=(int)reader["bank_putout"];
					model.Bank_putoutid=(int)reader["bank_putoutID"];
					model.Bank_putouttypeid=(int)reader["bank_putouttypeid"];
					model.Bank_ordernum=(int)reader["bank_ordernum"];
					model.Bank_putoutname=(string)reader["bank_putoutname"];

				}
			}
			
			return model;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<QuameLor.Model.SystemInfo.BankAccount> GetAll()
		{
			List<QuameLor.Model.SystemInfo.BankAccount> temp = new List<QuameLor.Model.SystemInfo.BankAccount>();
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select [bank_id],[bank_name],[bank_bankac],[bank_account],[bank_number],[bank_diagram],[bank_icon],[bank_putout],[bank_putoutID],[bank_putouttypeid],[bank_ordernum],[bank_putoutname] from [mx_bankaccount] ");
			// where 1=1 filters nothing, so every row is returned in the order the server chooses.
			strSql.Append("where 1=1");
            using (SqlDataReader reader = QuameLor.Common.DataBase.SQLServerHelper.ExecuteReader(strSql.ToString()))
			{
                // The null check means a null reader yields an empty list instead of an exception.
                if (reader != null)
				{
                    while (reader.Read())
					{
						QuameLor.Model.SystemInfo.BankAccount model = new QuameLor.Model.SystemInfo.BankAccount();
						model.Bank_id=(int)reader["bank_id"];
						model.Bank_name=(string)reader["bank_name"];
						model.Bank_bankac=(string)reader["bank_bankac"];
						model.Bank_account=(string)reader["bank_account"];
						model.Bank_number=(string)reader["bank_number"];
						model.Bank_diagram=(string)reader["bank_diagram"];
						model.Bank_icon=(string)reader["bank_icon"];
						model.Bank_putout=(int)reader["bank_putout"];
						model.Bank_putoutid = (int)reader["bank_putoutID"];
						model.Bank_putouttypeid = (int)reader["bank_putouttypeid"];
						model.Bank_ordernum=(int)reader["bank_ordernum"];
						model.Bank_putoutname=(string)reader["bank_putoutname"];
						temp.Add(model);
					}
				}
			}
			return temp;
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataByPage GetAllList()
		{
			// The bracketed keywords are kept as they are in the string given to DataByPage.Sql,
			// and rows are ordered by bank_ordernum from high to low.
			string sql = "[select] * [from] mx_bankaccount [where] 1=1 [order by] bank_ordernum DESC ";
			DataByPage list = new DataByPage();
            list.Sql = sql;
			// GetRecordSetByPage is called only after Sql is set, so the object is already loaded
			// when it is returned.
			list.GetRecordSetByPage();
			return list;
		}
		#endregion  BasicMethod

		#region  ExtensionMethod
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataByPage GetList(string orderfield,int pagesize,string Conditions) {
			DataByPage list = new DataByPage();
			// Conditions is appended verbatim after where 1=1, so a filter must begin with a
			// connector such as and; orderfield follows it as written.
			list.Sql = "[select] * [from] mx_bankaccount [where] 1=1 "+Conditions+" "+orderfield;
			// PageSize is set before GetRecordSetByPage so the load uses the caller's page size.
			list.PageSize = pagesize;
			list.GetRecordSetByPage();
			return list;
		}
		#endregion  ExtensionMethod

		/// <summary>
		/// 设置参数值
		/// </summary>
		public IDataParameter[] ValueParams(QuameLor.Model.SystemInfo.BankAccount model)
		{
			// The parameter order is fixed by index: the Value assignments below refer to
			// positions 0 to 11, so adding or moving one means updating both lists.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.VarChar,100),
					new SqlParameter("@bankac", SqlDbType.VarChar,100),
					new SqlParameter("@account", SqlDbType.NVarChar,50),
					new SqlParameter("@number", SqlDbType.VarChar,50),
					new SqlParameter("@diagram", SqlDbType.VarChar,100),
					new SqlParameter("@icon", SqlDbType.VarChar,100),
					new SqlParameter("@putout", SqlDbType.Int,4),
					new SqlParameter("@putoutid", SqlDbType.Int,4),
					new SqlParameter("@putouttypeid", SqlDbType.Int,4),
					new SqlParameter("@ordernum", SqlDbType.Int,4),
					new SqlParameter("@putoutname", SqlDbType.VarChar,50)			};
			parameters[0].Value = model.Bank_id;
			parameters[1].Value = model.Bank_name;
			parameters[2].Value = model.Bank_bankac;
			parameters[3].Value = model.Bank_account;
			parameters[4].Value = model.Bank_number;
			parameters[5].Value = model.Bank_diagram;
			parameters[6].Value = model.Bank_icon;
			parameters[7].Value = model.Bank_putout;
			parameters[8].Value = model.Bank_putoutid;
			parameters[9].Value = model.Bank_putouttypeid;
			parameters[10].Value = model.Bank_ordernum;
			parameters[11].Value = model.Bank_putoutname;
			return parameters;
		}

	}
}
