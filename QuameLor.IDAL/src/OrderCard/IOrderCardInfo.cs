/*
 * Declares a single lookup that returns an OrderCardInfo model for an integer ProductId.
 */
namespace QuameLor.IDAL.OrderCard
{
	/// <summary>
	/// 接口层OrderCardInfo
	/// </summary>
	public interface IOrderCardInfo
	{
		QuameLor.Model.OrderCard.OrderCardInfo GetModelProductID(int ProductId);
	}
}
