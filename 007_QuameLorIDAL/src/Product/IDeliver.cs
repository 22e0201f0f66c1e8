namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层Deliver
	/// </summary>
	public interface IDeliver
	{
		QuameLor.Model.Product.Deliver GetModelByID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
		void Delete(string id);
		int Amend(int id, string columnName, object value);
	}
}
