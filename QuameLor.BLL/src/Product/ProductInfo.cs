/*
 * Product operations here are a thin pass-through. Each method forwards its arguments unchanged to
 * one IProductInfo, obtained from DataAccess.CreateProductInfo when the object is built, and
 * returns whatever that call returns. Nothing is checked, cached or transformed at this level.
 * Behaviour on a null, empty or malformed id, comma-separated id list or condition string is
 * therefore decided entirely by the data layer.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Product;
namespace QuameLor.BLL.Product
{
	/// <summary>
	/// 业务逻辑类:ProductInfo(商品)
	/// </summary>
	public class ProductInfo
	{
		/// <summary>
		/// The field initializer creates this once per ProductInfo instance, so every call made on
		/// one instance goes through the same data-access object.
		/// </summary>
		private readonly IProductInfo dal = DataAccess.CreateProductInfo();

		/// <summary>
		/// 得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductInfo GetModel(int pro_ID)
		{
			return dal.GetModel(pro_ID);
		}

		/// <summary>
		/// 按编号（逗号分隔）取商品
		/// </summary>
		public System.Data.DataTable GetInPart(string StrID)
		{
			return dal.GetInPart(StrID);
		}

		/// <summary>
		/// 购买该商品的客户也购买的商品
		/// </summary>
		public System.Data.DataSet GetBuySameProduct(int proId, int OrderStatus, string ProClassId)
		{
			return dal.GetBuySameProduct(proId, OrderStatus, ProClassId);
		}

		/// <summary>
		/// 按编号列表（逗号分隔）取浏览过的商品
		/// </summary>
		public System.Collections.Generic.List<QuameLor.Model.Product.ProductInfo> GetProductInfoByIdBrow(string id)
		{
			return dal.GetProductInfoByIdBrow(id);
		}

		/// <summary>
		/// 获得用户待评价的产品
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetOrderProductComment(string userId)
		{
			return dal.GetOrderProductComment(userId);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Product.ProductInfo model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 变更指定列
		/// </summary>
		public int Amend(int pro_ID, string columnName, object value)
		{
			// The column name and value pass through unchecked, so the data layer alone decides
			// how columnName selects the column to change.
			return dal.Amend(pro_ID, columnName, value);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.Product.ProductInfo model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除数据（编号逗号分隔）
		/// </summary>
		public void Delete(string pro_ID)
		{
			dal.Delete(pro_ID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList()
		{
			return dal.GetList();
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string orderfield, int pagesize, string Conditions)
		{
			// The sort field, page size and condition keep their order and values; no defaults are
			// filled in here for an empty sort field or condition.
			return dal.GetList(orderfield, pagesize, Conditions);
		}

		/// <summary>
		/// 按编号列表取商品数据
		/// </summary>
		public System.Data.DataTable GetPartData(string StrID)
		{
			return dal.GetPartData(StrID);
		}

		/// <summary>
		/// 按商品型号取商品（没有时为 null）
		/// </summary>
		public QuameLor.Model.Product.ProductInfo GetProductInfoByNoId(string modelId)
		{
			return dal.GetProductInfoByNoId(modelId);
		}
	}
}
