namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层Hailhellowlink
	/// </summary>
	public interface IHailhellowlink
	{
	}
}
