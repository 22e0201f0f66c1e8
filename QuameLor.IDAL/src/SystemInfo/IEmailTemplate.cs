/*
 * Declares EmailTemplate storage without deletion: add, two Amend overloads, lookup by int id and
 * a paged list.
 */
using QuameLor.Common.DataBase;
using QuameLor.Model.SystemInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层EmailTemplate
	/// </summary>
	public interface IEmailTemplate
	{
		int Add(QuameLor.Model.SystemInfo.EmailTemplate model);
		void Amend(QuameLor.Model.SystemInfo.EmailTemplate model);
		/// <summary>
		/// The column name is a string and the value an object, so mismatched types surface only at
		/// run time.
		/// </summary>
		int Amend(int id, string columnName, object value);
		QuameLor.Model.SystemInfo.EmailTemplate GetModelByID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
