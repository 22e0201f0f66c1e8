using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:WashType(洗涤标志)
	/// </summary>
	public class WashType
	{
		private readonly IWashType dal = DataAccess.CreateWashType();

		/// <summary>
		/// 按编号列表（逗号分隔）取洗涤标志
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.WashType> GetAllInfoById(string id)
		{
			return dal.GetAllInfoById(id);
		}
	}
}
