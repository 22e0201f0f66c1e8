namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProductUnit
	/// </summary>
	public interface IProductUnit
	{
		int Update(QuameLor.Model.Product.ProductUnit model);
		void Delete(int id);
		QuameLor.Model.Product.ProductUnit GetModelID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
	}
}
