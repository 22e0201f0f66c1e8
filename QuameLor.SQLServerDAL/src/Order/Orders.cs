/*
 * Reads and writes rows of mx_orders through SQLServerHelper with typed parameters, and hands
 * filtered listings to DataByPage for paging. A new order is created in two steps: Add inserts
 * only OrderId to obtain the identity, stores it in model.Id, then calls Update, which rewrites
 * every column of that row from the model. The int GetModel looks up the OrderId for an Id and
 * then reuses the string overload's mapping. Amend changes one named column, while Update always
 * writes all of them, so a model given to Update should be fully loaded first, for example from
 * GetModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Order;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Order
{
	/// <summary>
	/// 数据访问类:Orders(订单)
	/// </summary>
	public class Orders:IOrders
	{
		#region IOrders 成员

		/// <summary>
		/// 按订单号得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Order.Orders GetModel(string OrderId)
		{
			// Stays null unless the reader returns a row, so callers get null for an unknown
			// OrderId.
			QuameLor.Model.Order.Orders model = null;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select  top 1 * from mx_orders ");
			strSql.Append(" where OrderId=@OrderId ");
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.VarChar,50)};
			// A null OrderId is sent as an empty string so the parameter always has a value.
			parameters[0].Value = OrderId ?? string.Empty;
			// The using block disposes the reader once the single row has been mapped.
			using (SqlDataReader dataReader = SQLServerHelper.ExecuteReader(strSql.ToString(), parameters))
			{
				// The null check covers a helper that returns no reader; top 1 means at most one
				// row is read.
				if (dataReader != null && dataReader.Read())
				{
					model = new QuameLor.Model.Order.Orders();
					// Convert.ToInt32, ToDecimal and ToDateTime throw on DBNull, so every numeric
					// and date column here must hold a value; Convert.ToString turns DBNull into
					// an empty string.
					model.Id = Convert.ToInt32(dataReader["Id"]);
					model.OrderId = Convert.ToString(dataReader["OrderId"]);
					model.UserId = Convert.ToString(dataReader["UserId"]);
					model.OrderDate = Convert.ToDateTime(dataReader["OrderDate"]);
					model.ShopDate = Convert.ToDateTime(dataReader["ShopDate"]);
					model.SuccessTime = Convert.ToDateTime(dataReader["SuccessTime"]);
					model.OrderStatus = Convert.ToInt32(dataReader["OrderStatus"]);
					model.PaymentStatus = Convert.ToInt32(dataReader["PaymentStatus"]);
					model.OgisticsStatus = Convert.ToInt32(dataReader["OgisticsStatus"]);
					model.OrderType = Convert.ToInt32(dataReader["OrderType"]);
					model.PaymentType = Convert.ToString(dataReader["PaymentType"]);
					model.Courier = Convert.ToString(dataReader["Courier"]);
					model.TotalPrice = Convert.ToDecimal(dataReader["TotalPrice"]);
					model.Carriage = Convert.ToDecimal(dataReader["Carriage"]);
					model.FactPrice = Convert.ToDecimal(dataReader["FactPrice"]);
					model.Payment = Convert.ToDecimal(dataReader["Payment"]);
					// FanlPrice is read as a float, matching the Float parameter Update writes for
					// it.
					model.FanlPrice = Convert.ToSingle(dataReader["FanlPrice"]);
					// ParvalueAndInte is an int here, while OrderProduct stores a column of the
					// same name as VarChar.
					model.ParvalueAndInte = Convert.ToInt32(dataReader["ParvalueAndInte"]);
					model.WhetherCouAndinte = Convert.ToString(dataReader["WhetherCouAndinte"]);
					model.Invoice = Convert.ToInt32(dataReader["Invoice"]);
					model.BusinessmanID = Convert.ToString(dataReader["BusinessmanID"]);
					model.ConsigneeName = Convert.ToString(dataReader["ConsigneeName"]);
					model.ConsigneeRealName = Convert.ToString(dataReader["ConsigneeRealName"]);
					model.ConsigneeProvince = Convert.ToString(dataReader["ConsigneeProvince"]);
					model.ConsigneeAddress = Convert.ToString(dataReader["ConsigneeAddress"]);
					model.ConsigneeZip = Convert.ToString(dataReader["ConsigneeZip"]);
					model.ConsigneeTel = Convert.ToString(dataReader["ConsigneeTel"]);
					model.ConsigneePhone = Convert.ToString(dataReader["ConsigneePhone"]);
					model.ConsigneeFax = Convert.ToString(dataReader["ConsigneeFax"]);
					model.ConsigneeEmail = Convert.ToString(dataReader["ConsigneeEmail"]);
					model.ReceiverId = Convert.ToString(dataReader["ReceiverId"]);
					model.SaleUserID = Convert.ToString(dataReader["SaleUserID"]);
					model.SaleUserType = Convert.ToString(dataReader["SaleUserType"]);
					model.Remark = Convert.ToString(dataReader["Remark"]);
					model.FromWhere = Convert.ToString(dataReader["FromWhere"]);
					model.RebateMoney = Convert.ToDecimal(dataReader["RebateMoney"]);
					model.RebateStatus = Convert.ToInt32(dataReader["RebateStatus"]);
					model.RebateTime = Convert.ToDateTime(dataReader["RebateTime"]);
					model.EarningsTime = Convert.ToInt32(dataReader["EarningsTime"]);
				}
			}
			return model;
		}

		/// <summary>
		/// 某商品的销售数量（订单商品数量之和）
		/// </summary>
		public int GetSumByProductId(int ProId)
		{
			StringBuilder strSql = new StringBuilder();
			// isnull turns the null sum over zero matching rows into 0, so the result is never
			// DBNull.
			strSql.Append("select isnull(sum(ProNum),0) from mx_orderproduct ");
			strSql.Append(" where ProId=@ProId ");
			SqlParameter[] parameters = {
					new SqlParameter("@ProId", SqlDbType.Int,4)};
			parameters[0].Value = ProId;
			// If the sum is a decimal such as 2.5, Convert.ToInt32 rounds it to 2, halves going to
			// the nearest even number, so 3.5 becomes 4.
			return Convert.ToInt32(SQLServerHelper.GetSingle(strSql.ToString(), parameters));
		}

		/// <summary>
		/// 按编号得到一个对象实体（没有时为 null）
		/// </summary>
		public QuameLor.Model.Order.Orders GetModel(int Id)
		{
			StringBuilder strSql = new StringBuilder();
			// Only OrderId is fetched here; the full row is loaded by the string overload in a
			// second query.
			strSql.Append("select  top 1 OrderId from mx_orders ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = Id;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// A null result is taken as no such Id and returns null without the second query.
			return obj == null ? null : GetModel(obj.ToString());
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.Order.Orders model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update mx_orders set ");
			strSql.Append("OrderId=@OrderId,UserId=@UserId,OrderDate=@OrderDate,ShopDate=@ShopDate,SuccessTime=@SuccessTime,");
			strSql.Append("OrderStatus=@OrderStatus,PaymentStatus=@PaymentStatus,OgisticsStatus=@OgisticsStatus,OrderType=@OrderType,");
			strSql.Append("PaymentType=@PaymentType,Courier=@Courier,TotalPrice=@TotalPrice,Carriage=@Carriage,FactPrice=@FactPrice,");
			strSql.Append("Payment=@Payment,FanlPrice=@FanlPrice,ParvalueAndInte=@ParvalueAndInte,WhetherCouAndinte=@WhetherCouAndinte,");
			strSql.Append("Invoice=@Invoice,BusinessmanID=@BusinessmanID,ConsigneeName=@ConsigneeName,ConsigneeRealName=@ConsigneeRealName,");
			strSql.Append("ConsigneeProvince=@ConsigneeProvince,ConsigneeAddress=@ConsigneeAddress,ConsigneeZip=@ConsigneeZip,");
			strSql.Append("ConsigneeTel=@ConsigneeTel,ConsigneePhone=@ConsigneePhone,ConsigneeFax=@ConsigneeFax,ConsigneeEmail=@ConsigneeEmail,");
			strSql.Append("ReceiverId=@ReceiverId,SaleUserID=@SaleUserID,SaleUserType=@SaleUserType,Remark=@Remark,FromWhere=@FromWhere,");
			strSql.Append("RebateMoney=@RebateMoney,RebateStatus=@RebateStatus,RebateTime=@RebateTime,EarningsTime=@EarningsTime");
			// Every column except Id is overwritten from the model, so fields left at their
			// defaults replace what the row held.
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.VarChar,50),
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderDate", SqlDbType.DateTime),
					new SqlParameter("@ShopDate", SqlDbType.DateTime),
					new SqlParameter("@SuccessTime", SqlDbType.DateTime),
					new SqlParameter("@OrderStatus", SqlDbType.Int,4),
					new SqlParameter("@PaymentStatus", SqlDbType.Int,4),
					new SqlParameter("@OgisticsStatus", SqlDbType.Int,4),
					new SqlParameter("@OrderType", SqlDbType.Int,4),
					new SqlParameter("@PaymentType", SqlDbType.VarChar,50),
					new SqlParameter("@Courier", SqlDbType.NVarChar,100),
					new SqlParameter("@TotalPrice", SqlDbType.Decimal),
					new SqlParameter("@Carriage", SqlDbType.Decimal),
					new SqlParameter("@FactPrice", SqlDbType.Decimal),
					new SqlParameter("@Payment", SqlDbType.Decimal),
					new SqlParameter("@FanlPrice", SqlDbType.Float),
					new SqlParameter("@ParvalueAndInte", SqlDbType.Int,4),
					new SqlParameter("@WhetherCouAndinte", SqlDbType.VarChar,50),
					new SqlParameter("@Invoice", SqlDbType.Int,4),
					new SqlParameter("@BusinessmanID", SqlDbType.NVarChar,100),
					new SqlParameter("@ConsigneeName", SqlDbType.NVarChar,50),
					new SqlParameter("@ConsigneeRealName", SqlDbType.NVarChar,50),
					new SqlParameter("@ConsigneeProvince", SqlDbType.NVarChar,100),
					new SqlParameter("@ConsigneeAddress", SqlDbType.NVarChar,200),
					new SqlParameter("@ConsigneeZip", SqlDbType.VarChar,20),
					new SqlParameter("@ConsigneeTel", SqlDbType.VarChar,50),
					new SqlParameter("@ConsigneePhone", SqlDbType.VarChar,50),
					new SqlParameter("@ConsigneeFax", SqlDbType.VarChar,50),
					new SqlParameter("@ConsigneeEmail", SqlDbType.VarChar,100),
					new SqlParameter("@ReceiverId", SqlDbType.VarChar,50),
					new SqlParameter("@SaleUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@SaleUserType", SqlDbType.NVarChar,100),
					new SqlParameter("@Remark", SqlDbType.NVarChar,1000),
					new SqlParameter("@FromWhere", SqlDbType.VarChar,50),
					new SqlParameter("@RebateMoney", SqlDbType.Decimal),
					new SqlParameter("@RebateStatus", SqlDbType.Int,4),
					new SqlParameter("@RebateTime", SqlDbType.DateTime),
					new SqlParameter("@EarningsTime", SqlDbType.Int,4),
					new SqlParameter("@Id", SqlDbType.Int,4)};
			// These indexes must follow the order of the array above; index 38 is the Id used in
			// the where clause.
			parameters[0].Value = model.OrderId;
			parameters[1].Value = model.UserId;
			parameters[2].Value = model.OrderDate;
			parameters[3].Value = model.ShopDate;
			parameters[4].Value = model.SuccessTime;
			parameters[5].Value = model.OrderStatus;
			parameters[6].Value = model.PaymentStatus;
			parameters[7].Value = model.OgisticsStatus;
			parameters[8].Value = model.OrderType;
			parameters[9].Value = model.PaymentType;
			parameters[10].Value = model.Courier;
			parameters[11].Value = model.TotalPrice;
			parameters[12].Value = model.Carriage;
			// Only FactPrice and Invoice are coalesced to 0 here; the other values are sent
			// exactly as the model holds them.
			parameters[13].Value = model.FactPrice ?? 0;
			parameters[14].Value = model.Payment;
			parameters[15].Value = model.FanlPrice;
			parameters[16].Value = model.ParvalueAndInte;
			parameters[17].Value = model.WhetherCouAndinte;
			parameters[18].Value = model.Invoice ?? 0;
			parameters[19].Value = model.BusinessmanID;
			parameters[20].Value = model.ConsigneeName;
			parameters[21].Value = model.ConsigneeRealName;
			parameters[22].Value = model.ConsigneeProvince;
			parameters[23].Value = model.ConsigneeAddress;
			parameters[24].Value = model.ConsigneeZip;
			parameters[25].Value = model.ConsigneeTel;
			parameters[26].Value = model.ConsigneePhone;
			parameters[27].Value = model.ConsigneeFax;
			parameters[28].Value = model.ConsigneeEmail;
			parameters[29].Value = model.ReceiverId;
			parameters[30].Value = model.SaleUserID;
			parameters[31].Value = model.SaleUserType;
			parameters[32].Value = model.Remark;
			parameters[33].Value = model.FromWhere;
			parameters[34].Value = model.RebateMoney;
			parameters[35].Value = model.RebateStatus;
			parameters[36].Value = model.RebateTime;
			parameters[37].Value = model.EarningsTime;
			parameters[38].Value = model.Id;
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 会员已消费的金额（已完成交易的订单实付金额之和）
		/// </summary>
		public decimal GetSumByUserId(string UserId)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select isnull(sum(FactPrice),0) from mx_orders ");
			strSql.Append(" where UserId=@UserId and OrderStatus=@OrderStatus ");
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderStatus", SqlDbType.Int,4)};
			parameters[0].Value = UserId ?? string.Empty;
			// Only orders whose OrderStatus equals 3 are summed; isnull makes a member with no
			// such orders return 0.
			parameters[1].Value = 3;
			return Convert.ToDecimal(SQLServerHelper.GetSingle(strSql.ToString(), parameters));
		}

		/// <summary>
		/// 会员某一状态的订单
		/// </summary>
		public DataTable OrderCount(string UserId, int OrderStatus)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select Id,OrderId from mx_orders ");
			strSql.Append(" where UserId=@UserId and OrderStatus=@OrderStatus ");
			SqlParameter[] parameters = {
					new SqlParameter("@UserId", SqlDbType.NVarChar,50),
					new SqlParameter("@OrderStatus", SqlDbType.Int,4)};
			parameters[0].Value = UserId ?? string.Empty;
			parameters[1].Value = OrderStatus;
			// Tables[0] is the first result set, holding Id and OrderId for each match; no match
			// gives an empty table.
			return SQLServerHelper.Query(strSql.ToString(), parameters).Tables[0];
		}

		/// <summary>
		/// 按条件和排序分页获取订单
		/// </summary>
		public DataByPage GetListByWhereAndOrder(string strWhere, int pageSize, string orderBy)
		{
			DataByPage list = new DataByPage();
			// Both strWhere and orderBy are spliced in as written, so orderBy must be a complete
			// order-by list such as Id desc; PageSize is set before GetRecordSetByPage so the page
			// is read at that size.
			list.Sql = "[select] * [from] mx_orders [where] " + strWhere + " [order by] " + orderBy;
			list.PageSize = pageSize;
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 分页获取订单（strWhere 是条件，或以 " and " 开头的附加条件）
		/// </summary>
		public DataByPage GetListByPage(string strWhere)
		{
			DataByPage list = new DataByPage();
			// A bare additional condition gets a 1=1 head so the where clause stays valid: ' and
			// UserId=5' becomes '1=1  and UserId=5', while 'UserId=5' is left alone. A null
			// strWhere throws here.
			if (strWhere.TrimStart().StartsWith("and ", StringComparison.OrdinalIgnoreCase))
				strWhere = "1=1 " + strWhere;
			list.Sql = "[select] * [from] mx_orders [where] " + strWhere + " [order by] Id desc";
			list.GetRecordSetByPage();
			return list;
		}

		/// <summary>
		/// 增加一条数据（先插入订单号，其余各列由 Update 写入），返回新编号
		/// </summary>
		public int Add(QuameLor.Model.Order.Orders model)
		{
			StringBuilder strSql = new StringBuilder();
			// Only OrderId is inserted first, and select @@IDENTITY in the same batch returns the
			// new Id.
			strSql.Append("insert into mx_orders(OrderId) values (@OrderId)");
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.VarChar,50)};
			parameters[0].Value = model.OrderId;
			object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
			// With no identity returned the method gives 0 and Update is never called.
			if (obj == null)
				return 0;
			// The new Id must be stored in the model before Update, whose where clause matches on
			// model.Id.
			model.Id = Convert.ToInt32(obj);
			// Update rewrites every column, OrderId included, from the model.
			Update(model);
			return model.Id;
		}

		/// <summary>
		/// 修改一行中某一列的值，返回受影响的行数
		/// </summary>
		public int Amend(int Id, string columnName, object value)
		{
			StringBuilder strSql = new StringBuilder();
			// The column name is wrapped in brackets with any closing bracket doubled, so 'Remark'
			// becomes [Remark] and 'a]b' becomes [a]]b]; a null name becomes [].
			strSql.Append("update mx_orders set [" + (columnName ?? string.Empty).Replace("]", "]]") + "]=@Value ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[1].Value = Id;
			// Returns the affected row count from the helper, which is 0 when no row has that Id.
			return SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int Id)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from mx_orders ");
			strSql.Append(" where Id=@Id ");
			SqlParameter[] parameters = {
					new SqlParameter("@Id", SqlDbType.Int,4)};
			parameters[0].Value = Id;
			// The count from ExecuteSql is discarded, so deleting an Id that does not exist is not
			// reported.
			SQLServerHelper.ExecuteSql(strSql.ToString(), parameters);
		}
		#endregion
	}
}
