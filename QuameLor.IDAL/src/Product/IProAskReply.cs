/*
 * Declares ProAskReply reads and writes: Add returns an int, Amend takes a whole model, and lists
 * come back as a List or a DataByPage.
 */
using QuameLor.Model.Product;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuameLor.Common.DataBase;
using System.Data;
using System.Data.SqlClient;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProAskReply
	/// </summary>
	public interface IProAskReply
	{
		int Add(QuameLor.Model.Product.ProAskReply model);
		void Amend(QuameLor.Model.Product.ProAskReply model);
		/// <summary>
		/// Delete takes its id as a string while GetModelByID takes an int, so callers hold ids in
		/// two forms.
		/// </summary>
		void Delete(string id);
		QuameLor.Model.Product.ProAskReply GetModelByID(int id);
		List<QuameLor.Model.Product.ProAskReply> GetAll(string strWhere);
		DataByPage GetList(string strWhere);
	}
}
