/*
 * Declares one parameterless read returning the MailSetting model.
 */
namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层MailSetting
	/// </summary>
	public interface IMailSetting
	{
		QuameLor.Model.SystemInfo.MailSetting GetModel();
	}
}
