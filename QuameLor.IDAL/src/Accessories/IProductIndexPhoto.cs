/*
 * Data-access contract for ProductIndexPhoto models, amended whole or by one named column, and
 * listed either plainly or with the caller's filter, page size and order field.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层ProductIndexPhoto
	/// </summary>
	public interface IProductIndexPhoto
	{
		int Add(QuameLor.Model.Accessories.ProductIndexPhoto model);
		void Amend(QuameLor.Model.Accessories.ProductIndexPhoto model);
		void Delete(string id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Accessories.ProductIndexPhoto GetModelByID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
		QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield);
	}
}
