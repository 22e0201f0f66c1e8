/*
 * Declares WashType storage without deletion: add, whole-model amend, lookup by int id and two
 * typed list queries.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using QuameLor.IDAL;
using QuameLor.Common;
using QuameLor.Common.DataBase;
using QuameLor.Model.Product;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层WashType
	/// </summary>
	public interface IWashType
	{
		int Add(QuameLor.Model.Product.WashType model);
		void Amend(QuameLor.Model.Product.WashType model);
		QuameLor.Model.Product.WashType GetModelByID(int id);
		List<QuameLor.Model.Product.WashType> GetAll();
		/// <summary>
		/// Takes the id as a string, so it can carry input that an int parameter could not.
		/// </summary>
		List<QuameLor.Model.Product.WashType> GetAllInfoById(string id);
	}
}
