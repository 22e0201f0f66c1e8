using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductAsk(商品咨询)
	/// </summary>
	public class ProductAsk
	{
		private readonly IProductAsk dal = DataAccess.CreateAsk();

		/// <summary>
		/// 商品的咨询数
		/// </summary>
		public int GetCounyByPid(int proId)
		{
			return dal.GetCounyByPid(proId);
		}

		/// <summary>
		/// 分页获取咨询列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
