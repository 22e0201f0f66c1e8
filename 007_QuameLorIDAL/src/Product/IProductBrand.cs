namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductBrand
	/// </summary>
	public interface IProductBrand
	{
	}
}
