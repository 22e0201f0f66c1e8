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

		/// <summary>
		/// 增加一条数据，返回新的 ID
		/// </summary>
		public int Add(QuameLor.Model.Product.WashType model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Product.WashType model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.WashType GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 获得全部洗涤类型
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.WashType> GetAll()
		{
			return dal.GetAll();
		}
	}
}
