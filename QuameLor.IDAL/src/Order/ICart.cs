/*
 * Data-access contract for Cart rows, mostly keyed by user id text. Exists has an int form and a
 * string form that also matches type and giftsid. Quantities are changed through column, value and
 * where texts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using QuameLor.Model.Order;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层CardShopping
	/// </summary>
	public interface ICart
	{
		bool Exists(int id, string style, string yardage, string userid);
		bool Exists(string id, string style, string yardage, string userid, string type, string giftsid);
		int Add(QuameLor.Model.Order.Cart model);
		void Delete(string Id,string type,string time);
		void Clera(string username);
		int Amend(string userid, string columnName, object value);
		void UpdateQuantity(string columnName, string value, string where);
		void UpdateQuantitySum(string columnNameValue, string id);
		DataSet CardUser(string where);
		DataByPage GetList(string strWhere);
		void Delete(string id);
	}
}
