/*
 * Declares productproperty storage with deletion by int id or by int cid, update, single-column
 * amend and per-cid property tables.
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
	/// 接口层ProductProperty
	/// </summary>
	public interface IProductPropery
	{
		int Add(QuameLor.Model.Product.productproperty model);
		void Delete(int id);
		void DeleteClass(int cid);
		/// <summary>
		/// Update takes the whole model and returns an int, while Amend changes one named column
		/// and also returns an int.
		/// </summary>
		int Update(QuameLor.Model.Product.productproperty model);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.productproperty GetModelID(int id);
		DataTable GetProperty(string cid);
		/// <summary>
		/// Takes a sort field, a page size and a condition string; there is no parameterless
		/// GetList on this contract.
		/// </summary>
		DataByPage GetList(string orderfield, int pagesize, string Conditions);
	}
}
