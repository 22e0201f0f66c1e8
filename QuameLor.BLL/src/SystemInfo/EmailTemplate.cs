/*
 * Handles email templates: add, replace a whole template, change one column, read one by id, and a
 * paged list. Every method forwards to the data-access object created with the instance.
 */
using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.SystemInfo;
using QuameLor.Common.DataBase;
namespace QuameLor.BLL.SystemInfo
{
	/// <summary>
	/// 业务逻辑类:EmailTemplate(邮件模板)
	/// </summary>
	public class EmailTemplate
	{
		private readonly IEmailTemplate dal = DataAccess.CreateEmailTemplate();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.SystemInfo.EmailTemplate model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Amend(QuameLor.Model.SystemInfo.EmailTemplate model)
		{
			dal.Amend(model);
		}

		/// <summary>
		/// 修改一行中某一列的值
		/// </summary>
		public int Amend(int id, string columnName, object value)
		{
			// Changes just the named column of row id; the return value is whatever count the data
			// layer reports.
			return dal.Amend(id, columnName, value);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.SystemInfo.EmailTemplate GetModelByID(int id)
		{
			return dal.GetModelByID(id);
		}

		/// <summary>
		/// 分页列表
		/// </summary>
		public DataByPage GetList()
		{
			return dal.GetList();
		}
	}
}
