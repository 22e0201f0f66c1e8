using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using System.Collections.Generic;
namespace QuameLor.IDAL.ShopAalliance.SystemInfo
{
	/// <summary>
	/// 接口层WebCategories
	/// </summary>
	public interface IWebCategories
	{
		bool Exists(int Id);
		int Add(QuameLor.Model.ShopAalliance.SystemInfo.WebCategories model);
		int Update(QuameLor.Model.ShopAalliance.SystemInfo.WebCategories model);
		int Update(int Id, string Name, string Value);
		int Delete(int Id);
		QuameLor.Model.ShopAalliance.SystemInfo.WebCategories GetModel(int Id);
		DataByPage GetList(string strWhere);
		List<QuameLor.Model.ShopAalliance.SystemInfo.WebCategories> GetStateList();
	}
}
