namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductUnit
	/// </summary>
	public interface IProductUnit
	{
	}
}
