/*
 * Forwards the request for the paged questionnaire list to the data-access object the factory
 * creates with each instance.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Accessories;
namespace QuameLor.BLL.Accessories
{
	/// <summary>
	/// 业务逻辑类:Questionnaire(调查问卷)
	/// </summary>
	public class Questionnaire
	{
		private readonly IQuestionnaire dal = DataAccess.CreateQuestion();

		/// <summary>
		/// 分页获取全部问卷
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetAllList()
		{
			return dal.GetAllList();
		}
	}
}
