namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductAlbum
	/// </summary>
	public interface IProductAlbum
	{
		System.Data.DataTable GetProAlbumAll(int productid);
	}
}
