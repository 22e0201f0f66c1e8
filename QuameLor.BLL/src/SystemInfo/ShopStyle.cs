/*
 * Changes one column of one shop-style row, returning the affected-row count, and reads the paged
 * list; both calls go straight to the data layer.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:ShopStyle(商城风格)
	/// </summary>
	public class ShopStyle
	{
		private readonly IShopStyle dal = DataAccess.CreateShopStyle();

		/// <summary>
		/// 修改一行中某一列的值，返回受影响的行数
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 分页列表
		/// </summary>
		public DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
