/*
 * Declares ProGifts reads by int id or as a paged list, deletion by string id and single-column
 * updates.
 */
namespace QuameLor.IDAL.Product
{
	/// <summary>
	/// 接口层ProGifts
	/// </summary>
	public interface IProGifts
	{
		QuameLor.Model.Product.ProGifts GetModelByID(int id);
		QuameLor.Common.DataBase.DataByPage GetList();
		void Delete(string id);
		int Amend(int id, string columnName, object value);
	}
}
