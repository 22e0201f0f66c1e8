using System;
using System.Data;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using QuameLor.Model.Order;
using System.Text;
namespace QuameLor.IDAL.Order
{
	/// <summary>
	/// 接口层CodeOrderStep
	/// </summary>
	public interface ICodeOrderStep
	{
	}
}
