/*
 * Declares two MemberInfo operations: Update, which returns an int for a whole model, and GetModel
 * by int UId.
 */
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
		int Update(QuameLor.Model.ShopAalliance.Member.MemberInfo model);
		QuameLor.Model.ShopAalliance.Member.MemberInfo GetModel(int UId);
	}
}
