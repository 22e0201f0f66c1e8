using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
namespace QuameLor.IDAL.ShopAalliance.SystemInfo
{
	/// <summary>
	/// 接口层WebCategories
	/// </summary>
	public interface IWebCategories
	{
	}
}
