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

		/// <summary>
		/// 按条件分页获取评论
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 删除数据（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.ProComment GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 修改一行中某一列的值
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Product.ProComment model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProComment model)
		{
			return dal.Add(model);
		}
	}
}
