/*
 * Declares GroupBuy_OnlineSignUpInfo storage operations; Add returns an int, and lists come back
 * as a DataTable or as DataByPage pages.
 */
using System;
using System.Data;
using QuameLor.Model.Product;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层GroupBuy_OnlineSignUpInfo
	/// </summary>
	public interface IGroupBuy_OnlineSignUpInfo
	{
		int Add(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model);
		void Delete(int id);
		DataTable GetActivityList(string sid);
		DataByPage GetList();
		/// <summary>
		/// This overload takes a sort field, a page size and a condition string, which the
		/// parameterless GetList does not.
		/// </summary>
		DataByPage GetList(string orderfield, int pagesize,string Conditions);
	}
}
