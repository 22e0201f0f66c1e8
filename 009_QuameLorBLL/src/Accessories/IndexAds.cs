using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Accessories;
namespace QuameLor.BLL.Accessories
{
	/// <summary>
	/// 业务逻辑类:IndexAds(首页广告)
	/// </summary>
	public class IndexAds
	{
		private readonly IIndexAds dal = DataAccess.CreateIndexAds();

		/// <summary>
		/// 获得全部数据列表
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Accessories.IndexAds> GetAll()
		{
			return dal.GetAll();
		}
	}
}
