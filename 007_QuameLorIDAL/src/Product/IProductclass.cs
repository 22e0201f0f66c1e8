namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Productclass
	/// </summary>
	public interface IProductclass
	{
	}
}
