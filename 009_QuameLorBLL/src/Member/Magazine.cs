using System;
using QuameLor.DALFactory;
using QuameLor.IDAL.Member;
namespace QuameLor.BLL.Member
{
	/// <summary>
	/// 业务逻辑类:Magazine(目录索取)
	/// </summary>
	public class Magazine
	{
		private readonly IMagazine dal = DataAccess.CreateMagazine();

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(QuameLor.Model.Member.Magazine model)
		{
			return dal.Add(model);
		}
	}
}
