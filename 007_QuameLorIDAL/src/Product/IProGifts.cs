namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProGifts
	/// </summary>
	public interface IProGifts
	{
	}
}
