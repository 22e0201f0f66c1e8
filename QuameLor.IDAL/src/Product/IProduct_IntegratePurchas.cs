/*
 * Declares Product_IntegratePurchas storage; records are looked up by their own id or by product
 * id, and deleted by a string ID.
 */
using System;
using System.Data;
using QuameLor.Common.DataBase;
using System.Text;
using System.Data.SqlClient;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Product_IntegratePurchas
	/// </summary>
	public interface IProduct_IntegratePurchas
	{
		int Add(QuameLor.Model.Product.Product_IntegratePurchas model);
		void Delete(string ID);
		/// <summary>
		/// Amend takes a whole model and returns an int; this contract has no single-column
		/// overload.
		/// </summary>
		int Amend(QuameLor.Model.Product.Product_IntegratePurchas model);
		QuameLor.Model.Product.Product_IntegratePurchas GetModelID(int id);
		QuameLor.Model.Product.Product_IntegratePurchas GetModelProductID(int ProductId);
		DataByPage GetList();
	}
}
