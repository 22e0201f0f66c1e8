/*
 * Declares BankAccount storage with single deletion by int id and bulk deletion through one ids
 * string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.SystemInfo;
using System.Collections.Generic;
using System.Text;
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层BankAccount
	/// </summary>
	public interface IBankAccount
	{
		int Add(QuameLor.Model.SystemInfo.BankAccount model);
		void Update(QuameLor.Model.SystemInfo.BankAccount model);
		void Delete(int id);
		/// <summary>
		/// DeleteAll takes all ids in one string, while Delete takes a single int.
		/// </summary>
		void DeleteAll(string ids);
		QuameLor.Model.SystemInfo.BankAccount GetModelById(int id);
		DataByPage GetAllList();
	}
}
