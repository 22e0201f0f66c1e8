/*
 * Declares one parameterless read returning the ShopSetting model, with no id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.SystemInfo;
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层ShopSetting
	/// </summary>
	public interface IShopSetting
	{
		QuameLor.Model.SystemInfo.ShopSetting GetModel();
	}
}
