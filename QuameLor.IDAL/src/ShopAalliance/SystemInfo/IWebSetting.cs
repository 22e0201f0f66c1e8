/*
 * Declares one parameterless GetModel method, declared with a void return type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.ShopAalliance.SystemInfo
{
	/// <summary>
	/// 接口层WebSetting
	/// </summary>
	public interface IWebSetting
	{
		void GetModel();
	}
}
