/*
 * Declares a single Earnings query returning a DataByPage for a where string.
 */
using System;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace QuameLor.IDAL.ShopAalliance.Rebate
{
	/// <summary>
	/// 接口层Earnings
	/// </summary>
	public interface IEarnings
	{
		DataByPage GetAllList(string where);
	}
}
