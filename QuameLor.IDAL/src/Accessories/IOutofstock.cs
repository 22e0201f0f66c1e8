namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层Outofstock
	/// </summary>
	public interface IOutofstock
	{
	}
}
