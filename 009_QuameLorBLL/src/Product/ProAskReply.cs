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
	}
}
