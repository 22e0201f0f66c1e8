namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Express
	/// </summary>
	public interface IExpress
	{
	}
}
