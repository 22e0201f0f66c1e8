namespace QuameLor.IDAL.SystemInfo
{
	/// <summary>
	/// 接口层MailSetting
	/// </summary>
	public interface IMailSetting
	{
	}
}
