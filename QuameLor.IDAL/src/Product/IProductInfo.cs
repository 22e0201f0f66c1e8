/*
 * Declares ProductInfo storage and queries, keyed by an int pro_ID for reads and amends but a
 * string pro_ID for deletion.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using QuameLor.Common.DataBase;
using QuameLor.Common.Common;
using QuameLor.Model.Product;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductInfo
	/// </summary>
	public interface IProductInfo
	{
		int Add(QuameLor.Model.Product.ProductInfo model);
		int Amend(int pro_ID, string columnName, object value);
		/// <summary>
		/// Update takes the whole model and returns nothing, while Amend changes one named column
		/// and returns an int.
		/// </summary>
		void Update(QuameLor.Model.Product.ProductInfo model);
		void Delete(string pro_ID);
		QuameLor.Model.Product.ProductInfo GetModel(int pro_ID);
		DataByPage GetList();
		DataByPage GetList(string orderfield, int pagesize, string Conditions);
		/// <summary>
		/// GetPartData and GetInPart both take a string StrID and return a DataTable.
		/// </summary>
		DataTable GetPartData(string StrID);
		DataTable GetInPart(string StrID);
		/// <summary>
		/// Takes a product id, an int order status and a class id string, and returns a DataSet.
		/// </summary>
		DataSet GetBuySameProduct(int proId, int OrderStatus, string ProClassId);
		List<QuameLor.Model.Product.ProductInfo> GetProductInfoByIdBrow(string id);
		DataByPage GetOrderProductComment(string userId);
		/// <summary>
		/// Looks up by a string modelId, unlike GetModel, which takes an int pro_ID.
		/// </summary>
		QuameLor.Model.Product.ProductInfo GetProductInfoByNoId(string modelId);
	}
}
