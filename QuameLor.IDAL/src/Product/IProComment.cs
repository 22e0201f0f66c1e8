/*
 * Declares ProComment storage plus counting queries by product id, by level and by a type string,
 * and lists filtered by a where string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProComment
	/// </summary>
	public interface IProComment
	{
		int Add(QuameLor.Model.Product.ProComment model);
		/// <summary>
		/// Amend is overloaded: this form takes a whole model and returns nothing, while the other
		/// sets one named column to an object value and returns an int.
		/// </summary>
		void Amend(QuameLor.Model.Product.ProComment model);
		int GetCounyByPid(int proId);
		/// <summary>
		/// Takes a level and a type string as well as the product id, where GetCounyByPid takes
		/// only the product id.
		/// </summary>
		int GetCountByLevel(int proId, int lev, string type);
		int GetSumByPid(int proId, string type);
		void Delete(string id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.ProComment GetModelByID(int id);
		List<QuameLor.Model.Product.ProComment> GetAll(int pagesize, string strWhere);
		DataByPage GetList(string strWhere);
		/// <summary>
		/// Takes where, page size and sort field in that order, which differs from the order used
		/// by GetList overloads elsewhere.
		/// </summary>
		DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield);
	}
}
