/*
 * Asks the data layer to load the alliance site settings; nothing is returned, so the loaded
 * values are not available through this class.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.ShopAalliance.SystemInfo;
namespace QuameLor.BLL.ShopAalliance.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:WebSetting(联盟站点设置)
	/// </summary>
	public class WebSetting
	{
		private readonly IWebSetting dal = DataAccess.CreateSa_WebSetting();

		/// <summary>
		/// 读取站点设置到实体 Model.ShopAalliance.SystemInfo.WebSetting
		/// </summary>
		public void GetModel()
		{
			dal.GetModel();
		}
	}
}
