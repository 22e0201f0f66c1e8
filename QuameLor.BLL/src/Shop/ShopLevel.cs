/*
 * Shop-level add, amend and single-record lookup are forwarded to one IShopLevel from
 * DataAccess.CreateShopLevel, with arguments and results passed through unchanged.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Shop;
namespace QuameLor.BLL.Shop
{
	/// <summary>
	/// 业务逻辑类:ShopLevel(店铺等级)
	/// </summary>
	public class ShopLevel
	{
		/// <summary>
		/// Each ShopLevel instance holds its own data-access object.
		/// </summary>
		private readonly IShopLevel dal = DataAccess.CreateShopLevel();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Shop.ShopLevel model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Shop.ShopLevel model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Shop.ShopLevel GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}
	}
}
