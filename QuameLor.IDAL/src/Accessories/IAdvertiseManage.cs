namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层AdvertiseManage
	/// </summary>
	public interface IAdvertiseManage
	{
	}
}
