/*
 * Declares BankInfo storage: add, deletion by string id, whole-model and single-column amend,
 * lookup, and typed and paged lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using System.Data;
using QuameLor.Common;
using QuameLor.Model.SystemInfo;
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层BankInfo
	/// </summary>
	public interface IBankInfo
	{
		int Add(QuameLor.Model.SystemInfo.BankInfo model);
		void Delete(string id);
		void Amend(QuameLor.Model.SystemInfo.BankInfo model);
		/// <summary>
		/// This overload returns an int, while the whole-model Amend returns nothing.
		/// </summary>
		int Amend(int id, string columnName, object value);
		QuameLor.Model.SystemInfo.BankInfo GetModelByID(int id);
		List<QuameLor.Model.SystemInfo.BankInfo> GetAll();
		DataByPage GetList();
	}
}
