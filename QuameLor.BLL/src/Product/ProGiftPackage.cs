using System;
using System.Data;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProGiftPackage(商品套装)
	/// </summary>
	public class ProGiftPackage
	{
		private readonly IProGiftPackage dal = DataAccess.CreateProGiftPackage();

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Product.ProGiftPackage GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 满额赠送的套装（strWhere 以 " and " 结尾）
		/// </summary>
		public DataSet GetGift(string strWhere)
		{
			return dal.GetGift(strWhere);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProGiftPackage model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Amend(QuameLor.Model.Product.ProGiftPackage model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 按字段进行修改
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 删除数据
		/// </summary>
		public void Delete(string id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 获得数据列表（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
