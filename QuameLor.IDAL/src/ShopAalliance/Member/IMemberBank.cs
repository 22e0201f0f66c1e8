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
	}
}
