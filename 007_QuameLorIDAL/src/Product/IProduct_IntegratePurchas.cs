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
		int Amend(QuameLor.Model.Product.Product_IntegratePurchas model);
		int Amend(int id, string columnName, object value);
		QuameLor.Model.Product.Product_IntegratePurchas GetModel(DataRow row);
		QuameLor.Model.Product.Product_IntegratePurchas GetModelID(int id);
		QuameLor.Model.Product.Product_IntegratePurchas GetModelProductID(int ProductId);
		DataByPage GetList();
		DataByPage GetList(string orderfield, int pagesize, string Conditions);
		IDbDataParameter[] ValueParas(QuameLor.Model.Product.Product_IntegratePurchas model);
		IDbDataParameter[] ValueIDPara(int id);
	}
}
