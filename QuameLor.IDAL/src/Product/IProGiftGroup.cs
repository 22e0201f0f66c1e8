/*
 * Declares ProGiftGroup storage: add, whole-model and single-column amend, deletion by string id,
 * lookup by int id, and several list queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProGiftGroup
	/// </summary>
	public interface IProGiftGroup
	{
		int Add(QuameLor.Model.Product.ProGiftGroup model);
		void Amend(QuameLor.Model.Product.ProGiftGroup model);
		void Delete(string id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.ProGiftGroup GetModelByID(int id);
		/// <summary>
		/// GetList has a filtered overload taking a where string and a parameterless one;
		/// GetPartData returns a DataTable for a string StrID instead.
		/// </summary>
		DataByPage GetList(string strWhere);
		DataTable GetPartData(string StrID);
		DataByPage GetList();
	}
}
