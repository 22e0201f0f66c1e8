/*
 * Declares ProductClassNav storage; both Amend overloads return an int, one taking a whole model,
 * the other a single named column.
 */
using QuameLor.Model.Product;
using QuameLor.Common.DataBase;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductClassNav
	/// </summary>
	public interface IProductClassNav
	{
		int Add(QuameLor.Model.Product.ProductClassNav model);
		void Delete(int id);
		int Amend(QuameLor.Model.Product.ProductClassNav model);
		/// <summary>
		/// The column is named by a string and its value passed as object, so neither is checked at
		/// compile time.
		/// </summary>
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.ProductClassNav GetModelID(int id);
		DataByPage GetList();
	}
}
