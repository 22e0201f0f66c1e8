namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层Collection
	/// </summary>
	public interface ICollection
	{
	}
}
