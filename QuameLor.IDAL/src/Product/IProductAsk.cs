/*
 * Declares ProductAsk storage, a per-product count through GetCounyByPid, and a filtered paged
 * list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using System.Data;
using QuameLor.Common;
using QuameLor.Model.Product;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductAsk
	/// </summary>
	public interface IProductAsk
	{
		int Add(QuameLor.Model.Product.ProductAsk model);
		/// <summary>
		/// Amend is overloaded: this form takes a whole model and returns nothing; the other sets
		/// one named column and returns an int.
		/// </summary>
		void Amend(QuameLor.Model.Product.ProductAsk model);
		void Delete(string id);
		int GetCounyByPid(int proId);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.ProductAsk GetModelByID(int id);
		DataByPage GetList(string strWhere);
	}
}
