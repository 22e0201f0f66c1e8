/*
 * Contract for adding RemittanceInfo models and reading them filtered by a where text.
 */
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层RemittanceInfo
	/// </summary>
	public interface IRemittanceInfo
	{
		int Add(QuameLor.Model.Order.RemittanceInfo model);
		System.Collections.Generic.List<QuameLor.Model.Order.RemittanceInfo> GetAll(string strWhere);
	}
}
