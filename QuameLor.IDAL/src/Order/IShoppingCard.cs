using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Model.Order;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层ShoppingCard
	/// </summary>
	public interface IShoppingCard
	{
	}
}
