using System;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Collections.Generic;
using QuameLor.Model.Templates;
using QuameLor.Common.DataBase;
using QuameLor.Common;
namespace QuameLor.IDAL.Templates
{
	/// <summary>
	/// 接口层LabelType
	/// </summary>
	public interface ILabelType
	{
	}
}
