/*
 * Returns the shop settings from the data layer; the result can be null when none are stored, so
 * callers check it before use.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:ShopSetting(商城设置)
	/// </summary>
	public class ShopSetting
	{
		private readonly IShopSetting dal = DataAccess.CreateShopSetting();

		/// <summary>
		/// 得到商城设置（没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.ShopSetting GetModel()
		{
			return dal.GetModel();
		}
	}
}
