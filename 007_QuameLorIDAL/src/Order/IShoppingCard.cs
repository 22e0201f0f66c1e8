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
		bool Exists(int proId, string userid);
		int Add(QuameLor.Model.Order.ShoppingCard model);
		void Update(QuameLor.Model.Order.ShoppingCard model);
		int Amend(int id, string columnName, object value);
		void Delete(int Id);
		void Delete(string UserId);
		QuameLor.Model.Order.ShoppingCard GetModel(int Id);
		DataByPage GetList(string userid);
		DataTable GetListByUser(string userid);
		int UpateTheShopCart(string oldUserId,string newUserId);
	}
}
