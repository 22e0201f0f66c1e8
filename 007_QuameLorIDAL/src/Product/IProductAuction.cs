namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductAuction
	/// </summary>
	public interface IProductAuction
	{
		QuameLor.Model.Product.ProductAuction GetModelProductID(int ProductId);
	}
}
