using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:Productclass(商品分类)
	/// </summary>
	public class Productclass
	{
		private readonly IProductclass dal = DataAccess.CreateProductcalss();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.Productclass GetModelID(int cid)
		{
			return dal.GetModelID(cid);
		}

		/// <summary>
		/// 商品所属分类（分类价格），没有时为 null
		/// </summary>
		public QuameLor.Model.Product.Productclass GetPriceById(int proId, string type)
		{
			return dal.GetPriceById(proId, type);
		}

		/// <summary>
		/// 下级分类（fatherid=0 为顶级）
		/// </summary>
		public System.Data.DataTable GetFatherList(int fatherid)
		{
			return dal.GetFatherList(fatherid);
		}

		/// <summary>
		/// 多个分类的名称（strId 为逗号分隔的分类编号）
		/// </summary>
		public System.Data.DataTable GetMoreThanClassName(string strId)
		{
			return dal.GetMoreThanClassName(strId);
		}

		/// <summary>
		/// 按编号取分类（StrID 为逗号分隔的分类编号）
		/// </summary>
		public System.Data.DataTable GetPartData(string StrID)
		{
			return dal.GetPartData(StrID);
		}

		/// <summary>
		/// 全部分类（分页）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetCList()
		{
			return dal.GetCList();
		}
	}
}
