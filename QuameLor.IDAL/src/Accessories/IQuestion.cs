/*
 * Data-access contract for Question models; it saves with Update rather than Amend, deletes one
 * int id or an ids text, and lists by questID.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.Accessories;
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层Question
	/// </summary>
	public interface IQuestion
	{
		int Add(QuameLor.Model.Accessories.Question model);
		void Update(QuameLor.Model.Accessories.Question model);
		void Delete(int id);
		void DeleteAll(string ids);
		QuameLor.Model.Accessories.Question GetModelById(int id);
		DataByPage GetList(int questID);
	}
}
