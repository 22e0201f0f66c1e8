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
		int Add(QuameLor.Model.Accessories.Questionnaire model);
		void Update(QuameLor.Model.Accessories.Questionnaire model);
		void Delete(int id);
		void DeleteAll(string ids);
		QuameLor.Model.Accessories.Questionnaire GetModelById(int id);
		List<QuameLor.Model.Accessories.Questionnaire> GetAll(string strWhere);
		DataByPage GetAllList();
		IDataParameter[] ValueParams(QuameLor.Model.Accessories.Questionnaire model);
	}
}
