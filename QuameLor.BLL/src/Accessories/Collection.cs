using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Accessories;
namespace QuameLor.BLL.Accessories
{
	/// <summary>
	/// 业务逻辑类:Collection(收藏夹)
	/// </summary>
	public class Collection
	{
		private readonly ICollection dal = DataAccess.CreateCollection();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Accessories.Collection model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 按编号得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Accessories.Collection GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 某会员收藏的某商品（没有时为 null）
		/// </summary>
		public QuameLor.Model.Accessories.Collection GetModelByID(int collectionId, int uid)
		{
			return dal.GetModelByID(collectionId, uid);
		}

		/// <summary>
		/// 分页列表（带商品名称、图片、价格）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
