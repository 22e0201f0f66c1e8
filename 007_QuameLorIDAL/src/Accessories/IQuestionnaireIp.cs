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
		int Add(QuameLor.Model.Accessories.QuestionnaireIp model);
		void Update(QuameLor.Model.Accessories.QuestionnaireIp model);
		void Delete(int id);
		QuameLor.Model.Accessories.QuestionnaireIp GetModelById(int id);
		System.Collections.Generic.List<QuameLor.Model.Accessories.QuestionnaireIp> GetAllModel();
		IDataParameter[] ValueParams(QuameLor.Model.Accessories.QuestionnaireIp model);
	}
}
