/*
 * Writes questionnaire IP-range rows into mx_questionnaireIp through SQLServerHelper. Add builds a
 * parameterised insert and gets its bind values from ValueParams. ValueParams maps the model onto
 * a SqlParameter array in a fixed order. A SELECT at the end of the insert batch hands the new
 * identity value back to the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using QuameLor.IDAL.Accessories;
using QuameLor.Common.DataBase;
namespace QuameLor.SQLServerDAL.Accessories
{
	/// <summary>
	/// 数据访问类:QuestionnaireIp
	/// </summary>
	public class QuestionnaireIp:IQuestionnaireIp
	{
		#region IQuestionnaireIp 成员

        public int Add(QuameLor.Model.Accessories.QuestionnaireIp model)
        {
            // Select scope_IDENTITY() is appended after the insert so that one GetSingle round
            // trip returns the key this statement generated in its own scope.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [mx_questionnaireIp](");
            strSql.Append("[quest_id],[ip_start],[ip_end],[ip_lx])");
            strSql.Append("values(");
            strSql.Append("@questid,@start,@end,@lx) Select scope_IDENTITY()");
            SqlParameter[] parameters = (SqlParameter[])ValueParams(model);
            object obj = SQLServerHelper.GetSingle(strSql.ToString(), parameters);
            // A null result from GetSingle is returned as 0, so callers can read 0 as no key
            // returned.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public void Update(QuameLor.Model.Accessories.QuestionnaireIp model)
        {
        }

        public void Delete(int id)
        {
            throw new NotSupportedException();
        }

        public QuameLor.Model.Accessories.QuestionnaireIp GetModelById(int id)
        {
            throw new NotSupportedException();
        }

        public System.Collections.Generic.List<QuameLor.Model.Accessories.QuestionnaireIp> GetAllModel()
        {
            throw new NotSupportedException();
        }

        #endregion


        public IDataParameter[] ValueParams(QuameLor.Model.Accessories.QuestionnaireIp model)
        {
            SqlParameter[] parameters = new SqlParameter[]{						
					new SqlParameter("@id", SqlDbType.Int,4),						
					new SqlParameter("@questid", SqlDbType.Int,4),						
					new SqlParameter("@start", SqlDbType.VarChar,50),						
					new SqlParameter("@end", SqlDbType.VarChar,50),						
					new SqlParameter("@lx", SqlDbType.VarChar,50)};

            parameters[0].Value = model.Ip_id;
            parameters[1].Value = model.Questid;
            parameters[2].Value = model.Ipstart;
            parameters[3].Value = model.Ipend;
            parameters[4].Value = model.Iplx;
            return parameters;
        }
	}
}
