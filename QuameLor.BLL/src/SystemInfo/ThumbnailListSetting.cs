/*
 * Add returns the new number, Update replaces the stored settings, and GetModel reads them back,
 * null when there are none. Each call goes straight to the data layer.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:ThumbnailListSetting(列表小图设置)
	/// </summary>
	public class ThumbnailListSetting
	{
		private readonly IThumbnailListSetting dal = DataAccess.CreateThumbnailListSetting();

		/// <summary>
		/// 增加一条数据，返回新的编号
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.ThumbnailListSetting model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Update(QuameLor.Model.SystemInfo.ThumbnailListSetting model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到设置（没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.ThumbnailListSetting GetModel()
		{
			return dal.GetModel();
		}
	}
}
