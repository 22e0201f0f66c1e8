using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProComment(商品评论)
	/// </summary>
	public class ProComment
	{
		private readonly IProComment dal = DataAccess.CreateProComment();

		/// <summary>
		/// 商品的评论数
		/// </summary>
		public int GetCounyByPid(int proId)
		{
			return dal.GetCounyByPid(proId);
		}

		/// <summary>
		/// 商品评论某一评分项的总分
		/// </summary>
		public int GetSumByPid(int proId, string type)
		{
			return dal.GetSumByPid(proId, type);
		}

		/// <summary>
		/// 商品评论某一评分项为 lev 的条数
		/// </summary>
		public int GetCountByLevel(int proId, int lev, string type)
		{
			return dal.GetCountByLevel(proId, lev, type);
		}

		/// <summary>
		/// 按条件和排序分页获取评论
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetListByWhereAndOrder(string where, int pagesize, string orderfield)
		{
			return dal.GetListByWhereAndOrder(where, pagesize, orderfield);
		}

		/// <summary>
		/// 按条件取前 pagesize 条评论
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProComment> GetAll(int pagesize, string strWhere)
		{
			return dal.GetAll(pagesize, strWhere);
		}
	}
}
