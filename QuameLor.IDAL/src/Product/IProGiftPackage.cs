/*
 * Declares ProGiftPackage storage operations; unlike most lists here, GetGift returns a DataSet,
 * which may carry more than one table, for a where string.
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
	/// 接口层ProGiftPackage
	/// </summary>
	public interface IProGiftPackage
	{
		int Add(QuameLor.Model.Product.ProGiftPackage model);
		void Amend(QuameLor.Model.Product.ProGiftPackage model);
		void Delete(string id);
		/// <summary>
		/// This Amend names the column to change at run time and passes its value as object, so the
		/// value's type is not checked by the compiler.
		/// </summary>
		int Amend(int id,string columnName,object value);
		QuameLor.Model.Product.ProGiftPackage GetModelByID(int id);
		DataSet GetGift(string strWhere);
		DataByPage GetList();
	}
}
