using System;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace QuameLor.IDAL.ShopAalliance.Rebate
{
	/// <summary>
	/// 接口层Earnings
	/// </summary>
	public interface IEarnings
	{
		bool Exists(string where);
		int Add(QuameLor.Model.ShopAalliance.Rebate.Earnings model);
		int Update(string StrSql);
		int Update(QuameLor.Model.ShopAalliance.Rebate.Earnings model);
		int Delete(int Id);
		QuameLor.Model.ShopAalliance.Rebate.Earnings GetModel(int Id);
		DataSet GetList(string strWhere);
		DataByPage GetAllList(string where);
		DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield);
	}
}
