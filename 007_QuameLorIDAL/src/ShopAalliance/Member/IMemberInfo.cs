using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using System.Collections;
namespace QuameLor.IDAL.ShopAalliance.Member
{
	/// <summary>
	/// 接口层MemberInfo
	/// </summary>
	public interface IMemberInfo
	{
		bool Exists(int UId);
		int Add(QuameLor.Model.ShopAalliance.Member.MemberInfo model);
		int Update(QuameLor.Model.ShopAalliance.Member.MemberInfo model);
		int Delete(int UId);
		QuameLor.Model.ShopAalliance.Member.MemberInfo GetModel(int UId);
		DataSet GetList(string strWhere);
		bool UpdateInfo(string UserEmail,QuameLor.Model.ShopAalliance.Member.MemberInfo M_MemberInfo);
	}
}
