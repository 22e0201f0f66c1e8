/*
 * Declares Product_SendGroupBuyInfo storage with int-id deletion, single-column amend and a
 * group-buy table per product.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Product_SendGroupBuyInfo
	/// </summary>
	public interface IProduct_SendGroupBuyInfo
	{
		int Add(QuameLor.Model.Product.Product_SendGroupBuyInfo model);
		void Delete(int id);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.Product_SendGroupBuyInfo GetModelID(int id);
		/// <summary>
		/// Takes productid as a string while GetModelID takes an int id.
		/// </summary>
		DataTable GetGroupBuyList(string productid);
		DataByPage GetList();
	}
}
