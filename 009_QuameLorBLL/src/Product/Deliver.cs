using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:Deliver(配送方式)
	/// </summary>
	public class Deliver
	{
		private readonly IDeliver dal = DataAccess.CreateDeliver();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.Deliver GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}
	}
}
