/*
 * Contract for storing MailReceiver models; Add is its only operation.
 */
namespace QuameLor.IDAL.Member
{
	/// <summary>
	/// 接口层MailReceiver
	/// </summary>
	public interface IMailReceiver
	{
		int Add(QuameLor.Model.Member.MailReceiver model);
	}
}
