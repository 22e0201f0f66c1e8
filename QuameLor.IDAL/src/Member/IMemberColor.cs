/*
 * Data-access contract for MemberColor models, amended whole or by one named column, and read by
 * id, as a full model list, or as a DataByPage.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MemberColor
	/// </summary>
	public interface IMemberColor
	{
		int Add(QuameLor.Model.Member.MemberColor model);
		void Amend(QuameLor.Model.Member.MemberColor model);
		void Delete(string id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Member.MemberColor GetModelByID(int id);
		System.Collections.Generic.List<QuameLor.Model.Member.MemberColor> GetAll();
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
