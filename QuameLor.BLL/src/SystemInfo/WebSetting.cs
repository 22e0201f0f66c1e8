/*
 * Reads the site settings, saves them with AddOrUpdate, and changes one column of a row. All three
 * pass straight to the data layer, which decides on its own whether AddOrUpdate inserts or
 * updates.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:WebSetting(网站设置)
	/// </summary>
	public class WebSetting
	{
		private readonly IWebSetting dal = DataAccess.CreateWebSetting();

		/// <summary>
		/// 得到网站设置（没有数据时为 null）
		/// </summary>
		public QuameLor.Model.SystemInfo.WebSetting GetModel()
		{
			return dal.GetModel();
		}

		/// <summary>
		/// 添加或修改更新网站设置
		/// </summary>
		public void AddOrUpdate(QuameLor.Model.SystemInfo.WebSetting model)
		{
			dal.AddOrUpdate(model);
		}

		/// <summary>
		/// 修改一行中某一列的值，返回受影响的行数
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}
	}
}
