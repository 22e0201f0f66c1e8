using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Member;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Member
{
	/// <summary>
	/// 数据访问类:Integral(积分记录)
	/// </summary>
	public class Integral:IIntegral
	{
		#region IIntegral 成员

		/// <summary>
		/// 按条件分页获取积分记录
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage dataByPage = new DataByPage();
			dataByPage.Sql = "[select] * [from] mx_integral [where] " + strWhere + " [order by] id desc";
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			if (id == null || !System.Text.RegularExpressions.Regex.IsMatch(id, @"^\s*\d+(\s*,\s*\d+)*\s*$"))
			{
				return;
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_integral ");
			strSql.Append(" where [id] in (" + id + ") ");
			SQLServerHelper.ExecuteSql(strSql.ToString());
		}
		#endregion
	}
}
