using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Accessories;
namespace QuameLor.BLL.Accessories
{
	/// <summary>
	/// 业务逻辑类:Question(问卷题目)
	/// </summary>
	public class Question
	{
		private readonly IQuestion dal = DataAccess.CreateQuestList();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Accessories.Question model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(QuameLor.Model.Accessories.Question model)
		{
			dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			dal.Delete(id);
		}

		/// <summary>
		/// 批量删除数据（编号以逗号分隔）
		/// </summary>
		public void DeleteAll(string ids)
		{
			dal.DeleteAll(ids);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public QuameLor.Model.Accessories.Question GetModelById(int id)
		{
			return dal.GetModelById(id);
		}

		/// <summary>
		/// 分页获取某问卷的题目
		/// </summary>
		public QuameLor.Common.DataBase.DataByPage GetList(int questID)
		{
			return dal.GetList(questID);
		}
	}
}
