namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层RemittanceInfo
	/// </summary>
	public interface IRemittanceInfo
	{
	}
}
