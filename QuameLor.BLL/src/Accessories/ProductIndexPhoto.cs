/*
 * Forwards album-photo operations to one IProductIndexPhoto object made by the factory. Adding,
 * editing a whole record or one column, deleting, reading one record and the paged lists all
 * return the data layer's result unchanged.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Accessories;
namespace QuameLor.BLL.Accessories
{
	/// <summary>
	/// 业务逻辑类:ProductIndexPhoto(画册图片)
	/// </summary>
	public class ProductIndexPhoto
	{
		/// <summary>
		/// Created once per ProductIndexPhoto object and shared by all of its methods.
		/// </summary>
		private readonly IProductIndexPhoto dal = DataAccess.CreateProductIndexPhoto();

		/// <summary>
		/// 按条件和排序分页获取画册图片
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
		{
			return dal.GetListByWhereAndOrder(where, pagesize, orderfield);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Accessories.ProductIndexPhoto model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Accessories.ProductIndexPhoto model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 修改一行中某一列的值
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			// The column name and value go down untouched; nothing here limits which columns may
			// be changed.
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Accessories.ProductIndexPhoto GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 分页获取全部数据
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
