/*
 * Contract with a single operation, GetAllList, which takes no filter and returns a DataByPage.
 */
using System;
using System.Data;
using QuameLor.Common.DataBase;
using System.Data.SqlClient;
using QuameLor.Model.Accessories;
using System.Text;
using System.Collections.Generic;
namespace QuameLor.IDAL.Accessories
{
	/// <summary>
	/// 接口层Questionnaire
	/// </summary>
	public interface IQuestionnaire
	{
		DataByPage GetAllList();
	}
}
