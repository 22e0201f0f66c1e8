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
		private readonly IProductIndexPhoto dal = DataAccess.CreateProductIndexPhoto();

		/// <summary>
		/// 按条件和排序分页获取画册图片
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
		{
			return dal.GetListByWhereAndOrder(where, pagesize, orderfield);
		}
	}
}
