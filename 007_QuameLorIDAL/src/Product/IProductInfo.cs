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
		void Update(QuameLor.Model.Product.ProductInfo model);
		void Delete(string pro_ID);
		QuameLor.Model.Product.ProductInfo GetModel(int pro_ID);
		DataByPage GetList();
		DataByPage GetList(string orderfield, int pagesize, string Conditions);
		DataByPage GetList(string orderfield, int pagesize, string Conditions, string fid, string keyWord, string key);
		DataByPage GetGiftList();
		DataSet DsGetGiftList();
		DataTable GetPartData(string StrID);
		DataTable GetPart(string StrID);
		DataTable GetInPart(string StrID);
		DataByPage WhereGetPartData(string swhere, string StrID);
		int GetMax();
		IDbDataParameter[] ValueParas(QuameLor.Model.Product.ProductInfo model);
		IDbDataParameter[] ValueIDPara(int id);
		List<QuameLor.Model.Product.ProductInfo> GetProductByKeyWord(int strArray);
		List<QuameLor.Model.Product.ProductInfo> GetProductInfoById(int id, string str);
		List<QuameLor.Model.Product.ProductInfo> GetProductInfoById();
		List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id);
		Productclass GetProductPagination(int pid);
		Productclass GetProductModel(int pid);
		List<QuameLor.Model.Product.ProductInfo> GetProductInfoHomePage(int id);
		List<QuameLor.Model.Product.ProductInfo> GetProductInfoContent(int id);
		QuameLor.Model.Product.ProductInfo GetModelInfo(int pro_ID);
		List<QuameLor.Model.Product.ProductInfo> GetProductProperty(int pid);
		DataSet GetBuySameProduct(int proId, int OrderStatus, string ProClassId);
		List<QuameLor.Model.Product.ProductInfo> GetProductInfoByIdBrow(string id);
		List<QuameLor.Model.Product.ProductInfo> GetGiftPackageInfo();
		List<ProGiftPackage> GetGiftPackage();
		List<ProGiftGroup> GetGiftInfo(string where);
		List<QuameLor.Model.Product.ProductInfo> GetGiftPackageInfo(int id);
		List<QuameLor.Model.Product.ProductInfo> GetGiftInfo(string sqlWhere,string top);
		List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id, string str);
		List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id, string str,string pstr);
		List<QuameLor.Model.Product.ProductInfo> GetNewProductInfo(int id, string str, string pstr, string pstrs);
		List<QuameLor.Model.Product.ProductInfo> GetFlushInfo(string id);
		List<QuameLor.Model.Product.ProductInfo> GetAllProductInfo();
		string GetGiftPackageId(string id);
		List<QuameLor.Model.Product.ProductInfo> GetIntegralProductInfo();
		DataByPage GetOrderProductComment(string userId);
		QuameLor.Model.Product.ProductInfo GetProductInfoByNoId(string modelId);
	}
}
