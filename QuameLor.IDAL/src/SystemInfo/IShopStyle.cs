/*
 * Declares ShopStyle single-column amend by int id and a paged list; there is no add or delete.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QuameLor.Common.DataBase;
using QuameLor.Model.SystemInfo;
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层ShopStyle
	/// </summary>
	public interface IShopStyle
	{
		int Amend(int id, string columnName, object value);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
