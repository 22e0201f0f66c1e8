namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Deliver
	/// </summary>
	public interface IDeliver
	{
		QuameLor.Model.Product.Deliver GetModelByID(int id);
	}
}
