using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Accessories;
namespace QuameLor.BLL.Accessories
{
	/// <summary>
	/// 业务逻辑类:ProIndexAlbum(目录画册)
	/// </summary>
	public class ProIndexAlbum
	{
		private readonly IProIndexAlbum dal = DataAccess.CreateProIndexAlbum();

		/// <summary>
		/// 按条件和排序分页获取画册
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
		{
			return dal.GetListByWhereAndOrder(where, pagesize, orderfield);
		}
	}
}
