namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层OrderLeave
	/// </summary>
	public interface IOrderLeave
	{
		void Delete(string id);
	}
}
