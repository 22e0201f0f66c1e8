using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.ShopAalliance.Advertising;
namespace QuameLor.IDAL.ShopAalliance.Advertising
{
	/// <summary>
	/// 接口层Adpicture
	/// </summary>
	public interface IAdpicture
	{
		bool Exists(int Id);
		int Add(QuameLor.Model.ShopAalliance.Advertising.Adpicture model);
		int Update(QuameLor.Model.ShopAalliance.Advertising.Adpicture model);
		int Update(int Id, string Name,string Value);
		int Delete(int Id);
		QuameLor.Model.ShopAalliance.Advertising.Adpicture GetModel(int Id);
		DataSet GetList(string strWhere);
		DataByPage GetAllList();
	}
}
