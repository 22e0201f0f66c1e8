/*
 * Declares ShopCategory storage: add, whole-model and single-column amend, deletion by string id,
 * lookup by int id and a paged list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.Shop;
namespace QuameLor.IDAL.Shop
{
	/// <summary>
	/// 接口层ShopCategory
	/// </summary>
	public interface IShopCategory
	{
		int Add(QuameLor.Model.Shop.ShopCategory model);
		void Amend(QuameLor.Model.Shop.ShopCategory model);
		void Delete(string id);
		/// <summary>
		/// Returns an int, while the whole-model Amend returns nothing.
		/// </summary>
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Shop.ShopCategory GetModelByID(int id);
		DataByPage GetList();
	}
}
