using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:ThumbnailsSetting(缩略图及水印设置)
	/// </summary>
	public class ThumbnailsSetting
	{
		private readonly IThumbnailsSetting dal = DataAccess.CreateThumbnailsSetting();

		/// <summary>
		/// 增加一条数据，返回新行的 Id
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.ThumbnailsSetting model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.SystemInfo.ThumbnailsSetting model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 得到缩略图及水印设置（没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.ThumbnailsSetting GetModel()
		{
			return dal.GetModel();
		}
	}
}
