namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Deliver
	/// </summary>
	public interface IDeliver
	{
	}
}
