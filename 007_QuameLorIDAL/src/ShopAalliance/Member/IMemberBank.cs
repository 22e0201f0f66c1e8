using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
using QuameLor.Model.ShopAalliance.Member;
namespace QuameLor.IDAL.ShopAalliance.Member
{
	/// <summary>
	/// 接口层MemberBank
	/// </summary>
	public interface IMemberBank
	{
		int GetMaxId();
		bool Exists(int UId);
		int Add(QuameLor.Model.ShopAalliance.Member.MemberBank model);
		int Update(QuameLor.Model.ShopAalliance.Member.MemberBank model);
		int Delete(int UId);
		QuameLor.Model.ShopAalliance.Member.MemberBank GetModel(int UId);
		DataSet GetList(string strWhere);
	}
}
