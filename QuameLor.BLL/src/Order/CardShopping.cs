/*
 * Shopping-cart business layer: every method hands its arguments unchanged to a cart data-access
 * object from DataAccess and returns its result, adding no validation.
 */
using System;
using System.Data;
using QuameLor.DALFactory;
using QuameLor.IDAL.Order;
namespace QuameLor.BLL.Order
{
	/// <summary>
	/// 业务逻辑类:CardShopping(购物车)
	/// </summary>
	public class CardShopping
	{
		private readonly ICart dal = DataAccess.CreateCart();

		/// <summary>
		/// 购物车中是否已有该商品（同款式、尺码）
		/// </summary>
		public bool Exists(int id, string style, string yardage, string userid)
		{
			// This overload takes the product id as an int; the six-argument overload takes it as
			// a string and adds a type and a gift id.
			return dal.Exists(id, style, yardage, userid);
		}

		/// <summary>
		/// 购物车中是否已有该套装或赠品
		/// </summary>
		public bool Exists(string id, string style, string yardage, string userid, string type, string giftsid)
		{
			return dal.Exists(id, style, yardage, userid, type, giftsid);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Order.Cart model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 删除一条数据（按类型）
		/// </summary>
		public void Delete(string Id, string type, string time)
		{
			dal.Delete(Id, type, time);
		}

		/// <summary>
		/// 批量删除（编号以逗号分隔）
		/// </summary>
		public void Delete(string id)
		{
			// Takes a comma-separated id list, unlike the overload that deletes by id, type and
			// time.
			dal.Delete(id);
		}

		/// <summary>
		/// 清空购物车
		/// </summary>
		public void Clera(string username)
		{
			dal.Clera(username);
		}

		/// <summary>
		/// 修改某用户购物车中某一列的值（登录后把游客的购物车转到会员名下）
		/// </summary>
		public int Amend(string userid, string columnName, object value)
		{
			// Rows are picked by the user id string, not by a row id as in the other Amend
			// methods.
			return dal.Amend(userid, columnName, value);
		}

		/// <summary>
		/// 按条件修改某一列
		/// </summary>
		public void UpdateQuantity(string columnName, string value, string where)
		{
			// Column name and condition text are passed through as given; the caller builds the
			// condition.
			dal.UpdateQuantity(columnName, value, where);
		}

		/// <summary>
		/// 修改一条的数量和金额
		/// </summary>
		public void UpdateQuantitySum(string columnNameValue, string id)
		{
			dal.UpdateQuantitySum(columnNameValue, id);
		}

		/// <summary>
		/// 按条件获取购物车明细
		/// </summary>
		public DataSet CardUser(string where)
		{
			return dal.CardUser(where);
		}

		/// <summary>
		/// 分页获取购物车明细（后台）
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
	}
}
