/*
 * Declares ProSizeProperty storage matching the ProSize contract, including DeleteClass by an int
 * cid alongside Delete by a string id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using QuameLor.IDAL;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.Model.Product;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProSizeProperty
	/// </summary>
	public interface IProSizeProperty
	{
		int Add(QuameLor.Model.Product.ProSizeProperty model);
		void Amend(QuameLor.Model.Product.ProSizeProperty model);
		void Delete(string id);
		void DeleteClass(int cid);
		int Amend(int id,string columnName,object value);
		QuameLor.Model.Product.ProSizeProperty GetModelByID(int id);
		/// <summary>
		/// GetAll returns typed models and GetList returns a DataByPage, both filtered by the same
		/// where string, so callers choose by the shape they need.
		/// </summary>
		List<QuameLor.Model.Product.ProSizeProperty> GetAll(string strWhere);
		DataByPage GetList(string strWhere);
	}
}
