/*
 * Declares ShopLevel add, whole-model amend and lookup by int id only.
 */
namespace QuameLor.IDAL.Shop
{
	/// <summary>
	/// 接口层ShopLevel
	/// </summary>
	public interface IShopLevel
	{
		int Add(QuameLor.Model.Shop.ShopLevel model);
		void Amend(QuameLor.Model.Shop.ShopLevel model);
		QuameLor.Model.Shop.ShopLevel GetModelByID(int id);
	}
}
