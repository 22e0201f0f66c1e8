using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.Common.DataBase;
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层QuestionnaireIp
	/// </summary>
	public interface IQuestionnaireIp
	{
	}
}
