/*
 * Declares ThumbnailListSetting add, update and a parameterless GetModel, so the read takes no id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层ThumbnailListSetting
	/// </summary>
	public interface IThumbnailListSetting
	{
		int Add(QuameLor.Model.SystemInfo.ThumbnailListSetting model);
		void Update(QuameLor.Model.SystemInfo.ThumbnailListSetting model);
		QuameLor.Model.SystemInfo.ThumbnailListSetting GetModel();
	}
}
