using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProGifts(赠品)
	/// </summary>
	public class ProGifts
	{
		private readonly IProGifts dal = DataAccess.CreateProGifts();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProGifts GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 按字段进行修改
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
