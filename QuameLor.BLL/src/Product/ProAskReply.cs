using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProAskReply(咨询回复)
	/// </summary>
	public class ProAskReply
	{
		private readonly IProAskReply dal = DataAccess.CreateAskReply();

		/// <summary>
		/// 分页获取回复列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProAskReply model)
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
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.ProAskReply GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Product.ProAskReply model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 按条件获得数据列表
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProAskReply> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}
	}
}
