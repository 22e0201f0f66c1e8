 /*
  * Writes and reads order-operation log rows in mx_ordersoperation. Add inserts one row built from
  * the model and returns the new identity. Delete removes the rows for an order id. GetList hands
  * a paged query to DataByPage. Add and Delete bind their values as typed parameters through
  * SQLServerHelper, while GetList splices its caller's filter text directly into the query.
  */
 using  System;
 using QuameLor.Common;
using QuameLor.Common.DataBase;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Model.Order;
namespace QuameLor.SQLServerDAL.Order
{   
		
	 public  class OrdersOperation:QuameLor.IDAL.Order.IOrdersOperation
	{   
	
		
		
		
		
		
		public OrdersOperation()
		{}
		#region  成员方法

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Order.OrdersOperation model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into mx_ordersoperation(");
			strSql.Append("OrdersId,OperationMerber,OperationType,OperationTime,OperationIP)");
			strSql.Append(" values (");
			strSql.Append("@OrdersId,@OperationMerber,@OperationType,@OperationTime,@OperationIP)");
			// Reading @@IDENTITY after the insert yields the new row's id. If nothing comes back,
			// the method returns 0.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@OrdersId", SqlDbType.VarChar,50),
					new SqlParameter("@OperationMerber", SqlDbType.VarChar,20),
					new SqlParameter("@OperationType", SqlDbType.VarChar,20),
					new SqlParameter("@OperationTime", SqlDbType.DateTime),
					new SqlParameter("@OperationIP", SqlDbType.VarChar,30)};
			parameters[0].Value = model.OrdersId;
			parameters[1].Value = model.OperationMerber;
			parameters[2].Value = model.OperationType;
			parameters[3].Value = model.OperationTime;
			parameters[4].Value = model.OperationIP;

			object obj = SQLServerHelper.GetSingle(strSql.ToString(),parameters);
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(string OrdersId)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete mx_ordersoperation ");
			strSql.Append(" where OrdersId=@OrdersId ");
			SqlParameter[] parameters = {
					new SqlParameter("@OrdersId", SqlDbType.VarChar,50)			};
			parameters[0].Value = OrdersId;

			// Every row with this OrdersId is deleted, and ExecuteSql's result is returned
			// unchanged.
			return SQLServerHelper.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataByPage GetList(string strWhere)
		{
			DataByPage dataByPage = new DataByPage();
			// strWhere is placed directly after [where], so callers must pass a complete
			// condition, not one starting with "and". Rows come back newest first by
			// OperationTime.
			dataByPage.Sql=("[select] * [from] mx_ordersoperation [where] "+strWhere+" [order by] OperationTime desc");
			dataByPage.GetRecordSetByPage();
			return dataByPage;
		}


		#endregion  成员方法
	}
}
