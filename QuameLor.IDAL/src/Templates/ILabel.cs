namespace QuameLor.IDAL.Templates
{
	/// <summary>
	/// 接口层Label
	/// </summary>
	public interface ILabel
	{
	}
}
