/*
 * Declares ProSize storage with two deletion paths: Delete by a string id and DeleteClass by an
 * int cid.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Model.Product;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProSize
	/// </summary>
	public interface IProSize
	{
		int Add(QuameLor.Model.Product.ProSize model);
		void Amend(QuameLor.Model.Product.ProSize model);
		void Delete(string id);
		void DeleteClass(int cid);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.ProSize GetModelByID(int id);
		/// <summary>
		/// GetAll returns a typed List while GetList returns a DataByPage; both take the same where
		/// string.
		/// </summary>
		List<QuameLor.Model.Product.ProSize> GetAll(string strWhere);
		DataByPage GetList(string strWhere);
		/// <summary>
		/// GetSize returns an untyped DataTable for a string id.
		/// </summary>
		DataTable GetSize(string id);
	}
}
