using System;
using System.Data  ;
using QuameLor.Model.Templates;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Templates
{
	/// <summary>
	/// 接口层FreeLabel
	/// </summary>
	public interface IFreeLabel
	{
	}
}
