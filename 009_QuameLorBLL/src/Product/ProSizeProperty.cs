using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProSizeProperty(套装尺码)
	/// </summary>
	public class ProSizeProperty
	{
		private readonly IProSizeProperty dal = DataAccess.CreateProSizeProperty();

		/// <summary>
		/// 按条件获得数据列表
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProSizeProperty> GetAll(string strWhere)
		{
			return dal.GetAll(strWhere);
		}
	}
}
