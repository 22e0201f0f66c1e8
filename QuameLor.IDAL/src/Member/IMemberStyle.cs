/*
 * Data-access contract for MemberStyle models, amended whole or by one named column, and read by
 * id, as a full model list, or as a DataByPage.
 */
using System;
using System.Data;
using QuameLor.Model.Member;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberStyle
	/// </summary>
	public interface IMemberStyle
	{
		int Add(QuameLor.Model.Member.MemberStyle model);
		void Amend(QuameLor.Model.Member.MemberStyle model);
		void Delete(string id);
		int Amend(int id,string columnName,object value);
		QuameLor.Model.Member.MemberStyle GetModelByID(int id);
		List<QuameLor.Model.Member.MemberStyle> GetAll();
		DataByPage GetList();
	}
}
