/*
 * Data-access contract for EmailOrder models, checked for existence by email address and changed
 * one column at a time through Amend's column name and value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.Accessories;
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层EmailOrder
	/// </summary>
	public interface IEmailOrder
	{
		bool Exists(string email);
		int Add(QuameLor.Model.Accessories.EmailOrder model);
		void Delete(string id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Accessories.EmailOrder GetModelByID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
