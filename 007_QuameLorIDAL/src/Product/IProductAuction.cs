namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductAuction
	/// </summary>
	public interface IProductAuction
	{
	}
}
