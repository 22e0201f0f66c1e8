/*
 * Business-layer wrapper for integral records: each method hands its arguments unchanged to a
 * data-access object and returns that object's result.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:Integral(积分记录)
	/// </summary>
	public class Integral
	{
		/// <summary>
		/// Obtained from the DataAccess factory once for each new instance.
		/// </summary>
		private readonly IIntegral dal = DataAccess.CreateIntegral();

		/// <summary>
		/// 按条件分页获取积分记录
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 增加一条积分记录
		/// </summary>
		public int Add(QuameLor.Model.Member.Integral model)
		{
			return dal.Add(model);
		}
	}
}
