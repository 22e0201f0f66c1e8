using System;
using System.Data  ;
using QuameLor.Model.Templates;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Templates
{
	/// <summary>
	/// 接口层FreeLabel
	/// </summary>
	public interface IFreeLabel
	{
		int Add(QuameLor.Model.Templates.FreeLabel model);
		void Update(QuameLor.Model.Templates.FreeLabel model);
		void Delete(int id);
		void DeleteAll(string ids);
		DataByPage GetListAll();
		DataByPage GetListAll(string sql, int pagesize);
		List<QuameLor.Model.Templates.FreeLabel> GetListByWhere(string where);
		IList<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo> GetTables();
		IList<QuameLor.Model.Templates.FreeLabel.FreeLablelDBInfo> GetFields(string tableName);
		QuameLor.Model.Templates.FreeLabel GetSingle(int id);
		bool IsRepeat(string Name,int id);
		IDbDataParameter[] ValueParams(QuameLor.Model.Templates.FreeLabel model);
	}
}
