using System;
using System.Data;
using QuameLor.Model.Product;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层GroupBuy_OnlineSignUpInfo
	/// </summary>
	public interface IGroupBuy_OnlineSignUpInfo
	{
		int Add(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model);
		void Delete(int id);
		int Amend(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model);
		int Amend(int id,string columnName,object value);
		QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo GetModel(DataRow row);
		QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo GetModelID(int id);
		DataTable GetActivityList(string sid);
		DataByPage GetList();
		DataByPage GetList(string orderfield, int pagesize,string Conditions);
		IDbDataParameter[] ValueParas(QuameLor.Model.Product.GroupBuy_OnlineSignUpInfo model);
		IDbDataParameter[] ValueIDPara(int id);
	}
}
