using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Shop;
using QuameLor.Common.DataBase;
namespace QuameLor.BLL.Shop
{
	/// <summary>
	/// 业务逻辑类:ShopCategory(店铺分类)
	/// </summary>
	public class ShopCategory
	{
		private readonly IShopCategory dal = DataAccess.CreateShopCategory();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Shop.ShopCategory model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Shop.ShopCategory model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 修改一行中某一列的值
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除数据（id 可为逗号分隔的多个）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Shop.ShopCategory GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 分页列表
		/// </summary>
		public DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
