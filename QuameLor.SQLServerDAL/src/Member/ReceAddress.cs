/*
 * Stores and reads member delivery addresses in mx_receaddress. Add and Amend take their
 * parameters from ValueParas, which fills a fixed fourteen-entry array from the model; only
 * Amend's WHERE uses the trailing @ID. Reads go through the private GetList, which turns each
 * reader row into a model, so GetModelByID and GetAll share one column mapping. The public
 * parameterless GetList hands paging to DataByPage. Delete accepts a comma-separated ID string and
 * checks its shape before splicing it into an IN list.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Member;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// 数据访问类:ReceAddress(收货地址)
	/// </summary>
	public class ReceAddress:IReceAddress
	{
		#region IReceAddress 成员

		/// <summary>
		/// 增加一条数据，返回编号
		/// </summary>
		public int Add(QuameLor.Model.Member.ReceAddress model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into mx_receaddress(");
			strSql.Append("UID,UserId,UserName,Province,City,Borough,Address,Zip,Phone,Mobile,Email,Fax,Stat)");
			strSql.Append(" values (");
			strSql.Append("@UID,@UserId,@UserName,@Province,@City,@Borough,@Address,@Zip,@Phone,@Mobile,@Email,@Fax,@Stat)");
			strSql.Append(";select @@IDENTITY");
			// The array from ValueParas also carries @ID. The INSERT text never names it, so the
			// model's ID is ignored here and the key comes from @@IDENTITY. A null scalar returns
			// 0.
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), (SqlParameter[])ValueParas(model));
			return obj == null ? 0 : Convert.ToInt32(obj);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Member.ReceAddress model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_receaddress set ");
			strSql.Append("UID=@UID,UserId=@UserId,UserName=@UserName,Province=@Province,City=@City,Borough=@Borough,Address=@Address,Zip=@Zip,Phone=@Phone,Mobile=@Mobile,Email=@Email,Fax=@Fax,Stat=@Stat");
			// Every column, including UID and UserId, is overwritten from the model, and the row
			// is chosen by model.ID. The model must therefore hold a complete record together with
			// its existing ID.
			strSql.Append(" where ID=@ID ");
			SQLServerHelper.ExecuteSql(strSql.ToString(), (SqlParameter[])ValueParas(model));
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			// Only digit groups separated by commas, with optional whitespace, get through. For
			// example, "3, 7,12" passes, while null, empty text or "3;x" make the method return
			// without touching the table. That check is what lets the string go straight into the
			// IN list below.
			if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
			{
				return;
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_receaddress ");
			strSql.Append(" where [ID] in (" + id + ") ");
			SQLServerHelper.ExecuteSql(strSql.ToString());
		}

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Member.ReceAddress GetModelByID(int id)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from mx_receaddress ");
			strSql.Append(" where ID=@ID ");
			SqlParameter[] parameters = {
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = id;
			// Reuses the shared reader mapping and returns only the first matching row, or null
			// when none match.
			System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress> list = GetList(strSql.ToString(), parameters);
			return list.Count > 0 ? list[0] : null;
		}

		/// <summary>
		/// 按条件得到全部地址
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress> GetAll(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from mx_receaddress ");
			// strWhere is appended as SQL text, so it must be a complete condition without the
			// WHERE keyword. Null or empty returns every address.
			if (!string.IsNullOrEmpty(strWhere))
			{
				strSql.Append(" where " + strWhere);
			}
			strSql.Append(" order by ID asc");
			return GetList(strSql.ToString());
		}

		/// <summary>
		/// 分页获取全部会员的地址
		/// </summary>
		public DataByPage GetList()
		{
			DataByPage dataByPage = new DataByPage();
			// The clause keywords are written in brackets, the form this DataByPage query text
			// uses. GetRecordSetByPage then loads the current page into the returned object,
			// newest ID first.
			dataByPage.Sql = "[select] * [from] mx_receaddress [where] 1=1 [order by] ID desc";
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}

		private System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress> GetList(string sql, params SqlParameter[] parameters)
		{
			System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress> list = new System.Collections.Generic.List<QuameLor.Model.Member.ReceAddress>();
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(sql, parameters))
			{
				// A null reader yields an empty list instead of an exception, and the using block
				// disposes the reader once all rows are read.
				while (dataReader != null && dataReader.Read())
				{
					QuameLor.Model.Member.ReceAddress model = new QuameLor.Model.Member.ReceAddress();
					// Text columns go through Convert.ToString, so a NULL in the table becomes an
					// empty string in the model.
					model.ID = Convert.ToInt32(dataReader["ID"]);
					model.UID = Convert.ToInt32(dataReader["UID"]);
					model.UserId = Convert.ToString(dataReader["UserId"]);
					model.UserName = Convert.ToString(dataReader["UserName"]);
					model.Province = Convert.ToString(dataReader["Province"]);
					model.City = Convert.ToString(dataReader["City"]);
					model.Borough = Convert.ToString(dataReader["Borough"]);
					model.Address = Convert.ToString(dataReader["Address"]);
					model.Zip = Convert.ToString(dataReader["Zip"]);
					model.Phone = Convert.ToString(dataReader["Phone"]);
					model.Mobile = Convert.ToString(dataReader["Mobile"]);
					model.Email = Convert.ToString(dataReader["Email"]);
					model.Fax = Convert.ToString(dataReader["Fax"]);
					model.Stat = Convert.ToInt32(dataReader["Stat"]);
					list.Add(model);
				}
			}
			return list;
		}

		/// <summary>
		/// Builds the parameter set shared by Add and Amend. The Value assignments go by index, so
		/// the declaration order and the assignments below must be kept in step when a column is
		/// added.
		/// </summary>
		public IDbDataParameter[] ValueParas(QuameLor.Model.Member.ReceAddress model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@UID", SqlDbType.Int,4),
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@UserName", SqlDbType.NVarChar,50),
					new SqlParameter("@Province", SqlDbType.VarChar,20),
					new SqlParameter("@City", SqlDbType.VarChar,20),
					new SqlParameter("@Borough", SqlDbType.VarChar,20),
					new SqlParameter("@Address", SqlDbType.NVarChar,200),
					new SqlParameter("@Zip", SqlDbType.VarChar,20),
					new SqlParameter("@Phone", SqlDbType.VarChar,50),
					new SqlParameter("@Mobile", SqlDbType.VarChar,50),
					new SqlParameter("@Email", SqlDbType.VarChar,100),
					new SqlParameter("@Fax", SqlDbType.VarChar,50),
					new SqlParameter("@Stat", SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.UID;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.UserName;
			parameters[3].Value = model.Province;
			parameters[4].Value = model.City;
			parameters[5].Value = model.Borough;
			parameters[6].Value = model.Address;
			parameters[7].Value = model.Zip;
			parameters[8].Value = model.Phone;
			parameters[9].Value = model.Mobile;
			parameters[10].Value = model.Email;
			parameters[11].Value = model.Fax;
			parameters[12].Value = model.Stat;
			parameters[13].Value = model.ID;
			return parameters;
		}
		#endregion
	}
}
