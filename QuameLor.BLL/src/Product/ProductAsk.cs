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
		public QuameLor.Model.Product.ProductAsk GetModelByID(int id)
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
		public void Amend(QuameLor.Model.Product.ProductAsk model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductAsk model)
		{
			return dal.Add(model);
		}
	}
}
