using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.ShopAalliance.Advertising;
namespace QuameLor.IDAL.ShopAalliance.Advertising
{
	/// <summary>
	/// 接口层Adpicture
	/// </summary>
	public interface IAdpicture
	{
	}
}
