/*
 * Data-access contract for Magazine models: add returning an int, whole-model or single-column
 * Amend, delete by id text, lookup by int id, and an unfiltered list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using QuameLor.IDAL;
using QuameLor.Common.DataBase;
using QuameLor.Model;
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层Magazine
	/// </summary>
	public interface IMagazine
	{
		int Add(QuameLor.Model.Member.Magazine model);
		void Amend(QuameLor.Model.Member.Magazine model);
		void Delete(string id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Member.Magazine GetModelByID(int id);
		DataByPage GetList();
	}
}
