/*
 * Returns one payment method by id, or all enabled ones in sort order as a list. The filtering and
 * ordering happen in the data layer, and its results are returned as they come.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:TerraceManage(支付方式)
	/// </summary>
	public class TerraceManage
	{
		private readonly ITerraceManage dal = DataAccess.CreateTerrace();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.TerraceManage GetModelById(int id)
		{
			return dal.GetModelById(id);
		}

		/// <summary>
		/// 启用的支付方式（按排序）
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.SystemInfo.TerraceManage> GetAll()
		{
			return dal.GetAll();
		}
	}
}
